/// <summary>
/// 副本类型
/// </summary>
public enum MapInstanceType
{
	/// <summary>
	/// Value 14 is skipped, so casting 14 gives no named type.
	/// </summary>
	None 					= 0,
	Common 					= 1,		//普通玩法
	XianMoJie 				= 2,		//仙魔界 （3个区域，20分钟） 进度测试
	DiSha_Star				= 3,		//地煞星 瓦舍勾当 （一个区域，20分钟）
	Gold					= 4,		//元宝 瓦舍勾当  东来地（3个区域，3个任务，40分钟），后驿站（4个区域，4个怪）， 紫禁城（3个区域，3个任务，1个BOSS，40分钟）
	MoZu_Chief				= 5,		//魔族  潜入魔窟（6个区域,5个任务，1个BOSS,60分钟）修改为1个区域，12个怪，1个BOSS
	Guild_Boss				= 6,		//帮会BOSS
	DuJie					= 7,		//渡劫
	Arena_5v5				= 8,		//竞技场
	Main_Task				= 9,		//主线
	Exp						= 10,		//经验小岛
	Coin					= 11,		//金银岛
	Sky_Tower				= 12,		//通天塔
	LianXianLu				= 13,		//连线路
	JuLing					= 15,		//剧灵
	QianKunLian				= 16,		//乾坤炼道
	TianMo					= 17,        //天魔幻境
	LimitTeam				= 18,       //团队魔兽
}
