/// <summary>
/// 动态红点类型
/// </summary>
public enum RedType
{
    /// <summary>
    /// NONE is 1, so a default 0 is not a valid type.
    /// </summary>
    NONE = 1,//不显示红点
    DYNAMIC = 2,// 动态红点
    #region 幻神
    /// <summary>
    /// Each system owns a hundreds block, 101 for the first, 201 for achievements and so on; new
    /// entries go in their system's block.
    /// </summary>
    FZY_WK_LEVEL = 101,
    FZY_DY_LEVEL = 102,
    FZY_DL_LEVEL = 103,
    FZY_CZ_LEVEL = 104,
    FZY_LQ_LEVEL = 105,
    FZY_LY_LEVEL = 106,
    FZY_LJ_LEVEL = 107,
    FZY_LQ_MATERAIL = 108,
    FZY_LY_MATERAIL = 109,
    FZY_LJ_MATERAIL = 110,
    #endregion
    #region 成就
    /// <summary>
    /// 成就红点
    /// </summary>
    ACHIEVEMENT_REWARD = 201,
    #endregion


    #region 境界
    /// <summary>
    /// 突破境界
    /// </summary>
     Realm_Breakthrough = 301,

    /// <summary>
    /// 培养境界
    /// </summary>
    Realm_Entry = 302,
    #endregion

    #region 称号
    /// <summary>
    /// 称号可以领奖，
    /// </summary>
    RewardTitle = 401,
    #endregion

    #region 导师任务
    /// <summary>
    /// 导师任务(可以提交任亏)
    /// </summary>
    Mentor = 501,
    #endregion

    #region 装备系统
    /// <summary>
    /// 装备的强化
    /// </summary>
    Equip_Intensify = 601,
    /// <summary>
    /// 装备洗炼
    /// </summary>
    Equip_Wash = 602,
    /// <summary>
    /// 装备重铸
    /// </summary>
    Equip_Recast = 603,
    /// <summary>
    /// 装备镶嵌
    /// </summary>
    Equip_Stone_Pos = 604,
    /// <summary>
    /// 装备精炼
    /// </summary>
    Equip_Refine = 605,
    /// <summary>
    /// 装备精磨
    /// </summary>
    Equip_Polish = 606,
    /// <summary>
    /// 装备宝石背包(宝石库)
    /// </summary>
    Equip_Stone_Item = 607,
    /// <summary>
    /// 装备宝石合成
    /// </summary>
    Equip_Stone_Compound = 608,
    #endregion

    #region 修真
    /// <summary>
    /// 修真是否可接任务
    /// </summary>
    Xiuzhen = 701,
    #endregion

    #region 邮件
    /// <summary>
    /// 未读邮件
    /// </summary>
    Email_UnRead = 801,
    /// <summary>
    /// 未领取附件
    /// </summary>
    Email_UnRecieve = 802,
    #endregion

    /// <summary>
    /// 好友申请
    /// </summary>
    ApplyFriend = 901,


    #region 日常活动
    /// <summary>
    /// 签到礼包
    /// </summary>
    Sign = 1001,
    /// <summary>
    /// 登陆礼包
    /// </summary>
    LoginGift = 1002,
    /// <summary>
    /// 运营活动
    /// </summary>
    OperatorActivity = 1003,
    /// <summary>
    /// 七日好礼
    /// </summary>
    FirstGift = 1004,
    /// <summary>
    /// 八封玄格
    /// </summary>
    EightDiagrams = 1005,
    /// <summary>
    /// 全民福利
    /// </summary>
    WelfareActivity = 1006,
    /// <summary>
    /// 冲服活动
    /// </summary>
    RushServerActivity = 1007,
    /// <summary>
    /// 冲服 等级中心 
    /// </summary>
    RushServerLevel1 = 1008,
    /// <summary>
    /// 冲服 装备
    /// </summary>
    RushServerEquip2 = 1009,
    /// <summary>
    /// 冲服 宠物
    /// </summary>
    RushServerPet3 = 1010,
    /// <summary>
    /// 冲服 对战
    /// </summary>
    RushServerBattle4 = 1011,
    /// <summary>
    /// 冲服 宝石
    /// </summary>
    RushServerGem5 = 1012,
    /// <summary>
    /// 冲服 成就
    /// </summary>
    RushServerAchievement6 = 1013,
    /// <summary>
    /// 冲服 战力
    /// </summary>
    RushServerCombatRanking7 = 1014,
    /// <summary>
    /// Bases the growth course adds a day (SevenDaysPractice) or a reward id (SevenDaysPointAward) to.
    /// </summary>
    SevenDaysPractice = 1100,
    SevenDaysPointAward = 1107,
    /// <summary>
    /// 天天好礼 第N天
    /// </summary>
    SevenDays_Score_Day1 = 1101,
    /// <summary>
    /// Day N maps to 1100 plus N, so day 7 is 1107.
    /// </summary>
    SevenDays_Score_Day2 = 1102,
    SevenDays_Score_Day3 = 1103,
    SevenDays_Score_Day4 = 1104,
    SevenDays_Score_Day5 = 1105,
    SevenDays_Score_Day6 = 1106,
    SevenDays_Score_Day7 = 1107,
    /// <summary>
    /// 天天好礼 领取奖励N
    /// </summary>
    SevenDays_Reward1 = 1108,
    /// <summary>
    /// Reward N maps to 1107 plus N, so reward 6 is 1113.
    /// </summary>
    SevenDays_Reward2 = 1109,
    SevenDays_Reward3 = 1110,
    SevenDays_Reward4 = 1111,
    SevenDays_Reward5 = 1112,
    SevenDays_Reward6 = 1113,
    #endregion

    #region 宠物
    /// <summary>
    /// 宠物主界面
    /// </summary>
    Pet_Main = 1201,
    /// <summary>
    /// 宠物升级
    /// </summary>
    Pet_LevelUp = 1202,
    /// <summary>
    /// 宠物洗练
    /// </summary>
    Pet_Wash = 1203,
    /// <summary>
    /// 宠物招募
    /// </summary>
    Pet_Recruit = 1204,
    /// <summary>
    /// 宠物探险
    /// </summary>
    Pet_Explore = 1205,
    /// <summary>
    /// 宠物法宝
    /// </summary>
    Pet_Artifact = 1206,
    /// <summary>
    /// 宠物合成
    /// </summary>
    Pet_Compound = 1207,
    #endregion

    #region 活跃度
    /// <summary>
    /// 活跃日常
    /// </summary> 
    Activity_Daily = 1301,
    /// <summary>
    /// 限时活动
    /// </summary>
    Activity_Limit = 1302,
    /// <summary>
    /// 日常活动面板领取奖励
    /// </summary>
    Activity_Daily_ActiveReward = 1303,
    /// <summary>
    /// 日常活动单次参与次数领取奖励
    /// </summary>
    Activity_Daily_SingleReward = 1304,
    /// <summary>
    /// 限时活动面板领取奖励
    /// </summary>
    Activity_Limit_SingleReward = 1305,
    /// <summary>
    /// 福利活动面板下 活跃度第一次宝箱
    /// </summary>
    Activity_Active_Reward1 = 1306,
    /// <summary>
    /// Box N maps to 1305 plus N, so box 4 is 1309.
    /// </summary>
    Activity_Active_Reward2 = 1307,
    Activity_Active_Reward3 = 1308,
    Activity_Active_Reward4 = 1309,
    #endregion

    #region 技能
    /// <summary>
    /// 技能
    /// </summary>
    Skill = 1401,

    /// <summary>
    /// 天赋
    /// </summary>
    Talent = 1402,
    #endregion

    #region 秀元
    /// <summary>
    /// 获得可领取
    /// </summary>
    XiuYuan_Get = 1501,
    /// <summary>
    /// 予以升级
    /// </summary>
    XiuYuan_Up = 1502,
    /// <summary>
    /// 予以融合
    /// </summary>
    XiuYuan_Melt = 1503,
    /// <summary>
    /// 予以注入
    /// </summary>
    XiuYuan_Inject = 1504,
    #endregion
    #region 队伍
    /// <summary>
    /// 队伍收到入队申请
    /// </summary>
    Team_Apply =1601,
    #endregion

    #region 公会
    /// <summary>
    /// 入会申请
    /// </summary>
    Guild_Apply = 1701,

    #endregion

    #region 幻化
    /// <summary>
    /// 幻化坐骑
    /// </summary>
    Mount = 1801,
    /// <summary>
    /// 幻化背饰
    /// </summary>
    Wing = 1802,
    /// <summary>
    /// 幻化时装
    /// </summary>
    Fashion = 1803,
    /// <summary>
    /// 幻化法宝
    /// </summary>
    Treasure = 1804,
    /// <summary>
    /// 幻化坐骑幻器
    /// </summary>
    FashionPhantom_Mount = 1805,
    /// <summary>
    /// 幻化背饰幻器
    /// </summary>
    FashionPhantom_Wing = 1806,
    /// <summary>
    /// 幻化时装幻器
    /// </summary>
    FashionPhantom_Clothes = 1807,
    #endregion

    #region 连线路
    /// <summary>
    /// 连线路全部奖励
    /// </summary>
    LX_AllReward = 1901,
    /// <summary>
    /// 任意难度的详细奖励
    /// </summary>
    LX_DetailAny = 1902,
    /// <summary>
    /// 当前难度的一个奖励
    /// </summary>
    LX_SingleReward = 1903,
    /// <summary>
    /// 当前难度的全部奖励
    /// </summary>
    LX_SingleAllReward = 1904,
    /// <summary>
    /// 可领取任意奖励
    /// </summary>
    LX_ItemAny = 1905,
    #endregion
    /// <summary>
    /// 人物装备
    /// </summary>
    Player_Equip = 2001,
    /// <summary>
    /// 挂机任务
    /// </summary>
    Auto_Play =2101,
    /// <summary>
    /// 仙武装备
    /// </summary>
    XianWu = 2200,

    /// <summary>
    /// 头像框
    /// </summary>
    Head_Border = 2300,
    /// <summary>
     /// 双倍充值
     /// </summary>
    DoubleWafare = 2400,
    /// <summary>
    /// 月卡
    /// </summary>
    MonthCard = 2500,
    /// <summary>
    /// 每日充值
    /// </summary>
    DailyRecharge = 2600,
    /// <summary>
    /// 法宝转化 
    /// </summary>
    FaBaoTransform = 2700,
    /// <summary>
    /// 法宝强化
    /// </summary>
    FaBaoLevelUp = 2701,
    /// <summary>
    /// 法宝升阶
    /// </summary>
    FaBaoStarUp = 2702,
    /// <summary>
    /// 天界在线奖励
    /// </summary>
    OnlineAward = 2800,
    /// <summary>
    /// From here blocks are whole hundreds, with FaBao entries at 2700 to 2702.
    /// </summary>
    EncounterGift = 2900,
    /// <summary>
    /// 找回奖励红点
    /// </summary>
    AwardBack = 3000,

}
