/*
 * Holds game-wide tuning values, enums and small lookup helpers. Plain static fields carry
 * built-in defaults that any code may overwrite at run time. Most properties instead read a field
 * of a GameDefineObject asset that LoadByGame loads through ResourceManager and keeps across scene
 * loads. Every asset-backed getter goes through the private gameDefineObject property, which
 * starts a load while the cache is empty, so the asset must have arrived before those getters are
 * read. The helper methods turn career, sex, quality, rank and item ids into sprite and mesh
 * names, build character models, format attribute values and check cost strings against owned
 * currency and items.
 */
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using System;
using Util;
using Util.Resources;
using ProtoMessage;
using Game;
using Util.SingleInstance;
using Util.DebugTools;

public static class GameDefine {
	/// <summary>
	/// Cached configuration asset. It stays null until the LoadAsset callback in LoadByGame assigns
	/// it, and it is never cleared afterwards.
	/// </summary>
	private static GameDefineObject s_gameDefineObject = null;

	#region 自动挂机
	/// <summary>
	/// The values in this region are public mutable statics, not constants, so a write anywhere
	/// changes them for every later reader.
	/// </summary>
	public static float AUTO_FLY_HEIGHT = 5.0f;
	public static float HUD_OFFSET_Y = 0.8f;
	public static float CLOSE_TO_TARGET_DIST = 0.3f;
	public static float CLOSE_TO_TARGET_DIST_BY_FLY = 4.0f;
	public static float AI_THINK_INTERVALE = 0.5f;
	public static float COMPO_INTERVAL_MAX = 1.1f;
	#endregion

	/// <summary>
	/// Public mutable flag; nothing in this class reads or writes it after initialisation.
	/// </summary>
	public static bool GAME_PAUSE = false;
	public static int ACTIVITY_CHEST_PRICE = 30;
	// Weapon awakening effect bands (CharacterMeshContrll.ChangeWeaponAwaken); each band's lower bound is the FX_juexing_ suffix it shows.
	public static int WeaponAwakenShowLimitLV = 10, WeaponAwakenShow_01Limit = 10, WeaponAwakenShow_02Limit = 15, WeaponAwakenShow_03Limit = 20, WeaponAwakenShow_04Limit = 100;
	public static float MAINCHARACTER_ROTATE_SPEED = 7.5f;
	public static float AUTO_MEDICINE_MIN = 0.3f;
	public static float AUTO_MEDICINE_MAX = 0.9f;
	public static float MONSTER_DEAD_MOVE_SPEED_X = 3.0f;
	public static float MONSTER_DEAD_MOVE_SPEED_Y = 4.0f;
	public static float MAINCHARACTER_FLY_SLOPE_THRESHOLD = 0.4f;

	#region 测试数据

	public static bool IsRobot = false;
	/// <summary>
	/// Fixed start position used as test data, next to the IsRobot switch.
	/// </summary>
	public static Vector3 FIRST_SCENE_POSITION = new Vector3(11, 5.3961f, 48);
	#endregion

	#region 关键地图ID
	/// <summary>
	/// Members are Unity layer indices, so they must stay within Unity's 0–31 layer range and agree
	/// with the project's layer settings. Cast a member to int before passing it where a layer
	/// number is expected.
	/// </summary>
	public enum LayerDefine {
		Default = 0,
		UILayer = 5,
		MainCharacterLayer = 8,   //角色自身
		OtherPlayerLayer = 9,     //其他玩家

		LifePlateLayer = 10,      //血条
		FashionStageLayer = 11,   //时光展台角色(不处理攻防,比较亮)
		SpecialCulling = 12,      //身体障碍层(只有boss出现,会处理攻防)

		UIEffect = 16,            //头顶特效
		HUDLayer = 22,            //HUD层
		BigBoss = 26,
		Collection = 27,          //拾取物
		DropItem = 28,            //掉落物
		UIModelLayer = 29,        //UI虚拟角色
		TalkCharacterLayer = 30,  //对话时角色
		HideLayer = 31,           //被隐藏时所属layer
	}

	/// <summary>
	/// Base numbers kept as enum members; nothing in this class reads them.
	/// </summary>
	public enum TextAreaDefine {
		Default = 1000, 
		AttributeType = 10010000,
		AttributeTypePet = 10011000, 
		SlotType = 10030000,
	}
	#endregion

	#region 从Resource直接读取配置
	//第一个剧情副本 默认开启
	public static int NEW_PLAYER_GAME_GUIDE = 9901;
	/// <summary>
	/// Mutable flags read from elsewhere; they are plain fields, not values read from the
	/// GameDefineObject asset.
	/// </summary>
	public static bool START_WITH_NEW_PLAYER_GUIDE = false;
	public static bool GAME_WITHOUT_WIZARD = false; //没有任务箭头

	public static bool FIRST_MAP_ENTER_TRIGGER = false;

	public static int FIRST_TALK_ID = 90001301;
	public static string MAT_NAME_HIDING = "FX_scene_wenli_01_15";

	/// <summary>
	/// Function ids are not contiguous. Values such as 1016, 1021–1026 and 1029 are absent, and
	/// JiNeng (1102) sits out of numeric order. Code must name members explicitly and cannot loop
	/// over a numeric range.
	/// </summary>
	public enum FunctionOpen
	{
        [Header("功能开启")]
        [Tooltip("坐骑")]
		ZUOQI = 1001,
        [Tooltip("副本")]
		FUBEN = 1002,
        [Tooltip("强化")]
        QIANGHUA = 1003,
        [Tooltip("洗炼")]
        XILIAN = 1004,
        [Tooltip("好友")]
        HAOYOU = 1005,
        [Tooltip("重铸")]
        CHONGZHU = 1006,
        [Tooltip("邮件")]
        YOUJIAN = 1007,
        [Tooltip("组队")]
        ZUDUI = 1008,
        [Tooltip("时装")]
        SHIZHUANG = 1009,
        [Tooltip("排行榜")]
        PAIHANGBANG = 1010,
        [Tooltip("活动")]
        HUODONG = 1011,
        [Tooltip("翅膀")]
        CHIBANG = 1012,
        [Tooltip("帮派")]
        BANGPAI = 1013,
        [Tooltip("宝石")]
        BaoShi = 1014,
        [Tooltip("称号")]
        ChengHao=1015,
        [Tooltip("师徒")]
        ShiTu=1017,
        [Tooltip("皇榜任务")]
        HUANGBANGRENWU=1018,
		[Tooltip("集市")]
        JiShi = 1019,
        [Tooltip("妖王")]
        YaoWang = 1020,
        [Tooltip("副职业")]
        FUZHIYE = 1027,
        [Tooltip("变强")]
        BIANQIANG = 1028,
        [Tooltip("无尽试炼")]
        WuJinShiLian = 1030,
        [Tooltip("技能")]
        JiNeng=1102,
        [Tooltip("精炼")]
        Refine = 1031,
        [Tooltip("仙魔劫")]
        XIANMOJIE = 1033,
		[Tooltip("修元")]
		Xiuyuan = 1034,
        [Tooltip("宠物")]
        ChongWu = 1035,
        [Tooltip("战场")]
        ZhanChang = 1036,
        [Tooltip("八阵图")]
        BaZhenTu = 1037,
        [Tooltip("成长历程")]
        ChengZhangLiCheng = 1038,
        [Tooltip("成就")]
        ChengJiu = 1040,
        [Tooltip("七日修炼")]
        QiriXiuLian = 1041,
        [Tooltip("商城")]
        ShangCheng = 1042,
        [Tooltip("炼仙录")]
        LianXianLv = 1043,
        [Tooltip("藏宝图")]
        CangBaoTu = 1044,
        [Tooltip("科举考试")]
        KeJuKaoShi = 1045,
        [Tooltip("命运战场")]
        MingYunZhanChang = 1046,
        [Tooltip("探索")]
        TanSuo = 1047,
        [Tooltip("天赋")]
        TianFu = 1048,
        [Tooltip("夺旗战场")]
        DuoQiZhanChang = 1049,
        [Tooltip("神器")]
        ShenQi = 1050,
        [Tooltip("帮战")]
        BangZhan = 1051,
        [Tooltip("乾坤炼")]
        QianKunLian = 1052,
        [Tooltip("雕琢")]
        DiaoZhuo = 1053,
        [Tooltip("世界发言")]
        ShiJieFaYan = 1056,
        [Tooltip("宠物升星")]
        PetStar = 1060,
        [Tooltip("法宝")]
		FaBao = 1061,
        [Tooltip("小飞鞋")]
        FlyBoot = 1070,
        [Tooltip("竞技场")]
        Arena = 1071,
	}

	#endregion

	#region UI功能跳转返回的功能枚举

	/// <summary>
	/// Ids are static ints rather than const, so they cannot be used as case labels in a switch
	/// statement. Compare them with if/else instead.
	/// </summary>
	public static class INTERACTIVE_FILTER
	{
		public static int Chat = 1001;   //世界界面发言
		public static int Guild = 1002;  //帮派界面发言
		public static int Team = 1003;   //组队界面发言
		public static int Friend = 1004;   //好友界面分享界面发言
		public static int Scene = 1005;  //场景中弹幕界面发言
		public static int Mentor = 1006;
	}
	#endregion

	/// <summary>
	/// Calls LoadByGame on every access and then returns the cache. If the asset has not arrived
	/// yet, this returns null, and each property below that reads a field through it throws a
	/// NullReferenceException.
	/// </summary>
	private static GameDefineObject gameDefineObject {
		get {
			LoadByGame();
			return s_gameDefineObject;
		}
	}

	/// <summary>
	/// Loads only while the cache is null. The callback stores the asset and marks it
	/// DontDestroyOnLoad so that later scene changes keep it. A second call made before the
	/// callback has run finds the cache still null and issues another LoadAsset request.
	/// </summary>
	public static void LoadByGame() {
		if(s_gameDefineObject == null) {
			// The final false argument is passed straight to ResourceManager. The cache is set
			// only inside the callback, not by this call itself.
			ResourceManager.instance.LoadAsset<GameDefineObject>("GameDefineObject", "asset", asset => {
				s_gameDefineObject = asset;
				UnityEngine.Object.DontDestroyOnLoad(s_gameDefineObject);
			}, false);
		}
	}

	public static float CAMERA_ROTATE_RIGHT_WHEN_INIT {
		get { return gameDefineObject.游戏初始相机仰角; }
	}

	public static float PRESKILL_MOVE_BREAK_DURATION {
		get { return gameDefineObject.PRESKILL_MOVE_BREAK_DURATION; }
	}

	public static float PRESKILL_COMMON_COOLDOWN {
		get { return gameDefineObject.PRESKILL_COMMON_COOLDOWN; }
	}

	public static float SELECT_UNIT_DISTANCE_MAX {
		get { return gameDefineObject.SELECT_UNIT_DISTANCE_MAX; }
	}

	public static float CLOSE_TO_MONSTER_DIST_MIN {
		get { return gameDefineObject.CLOSE_TO_MONSTER_DIST_MIN; }
	}

	public static float CLOSE_TO_PLAYER_SIZE {
		get { return gameDefineObject.CLOSE_TO_PLAYER_SIZE; }
	}

	public static float WORSHIP_SIZE {
		get { return gameDefineObject.WORSHIP_SIZE; }
	}

	public static float AUTO_FIGHT_NOCONTROL_SEC_LATER {
		get { return gameDefineObject.自动挂机操作后恢复时间; }
	}

	public static float VOICE_TIME_LIMIT {
		get { return gameDefineObject.VOICE_TIME_LIMIT; }
	}

	/// <summary>
	/// Reads the same asset field as VOICE_TIME_LIMIT, so the two properties always return the same
	/// number.
	/// </summary>
	public static float VOICE_TIME_COUNTER {
		get { return gameDefineObject.VOICE_TIME_LIMIT; }
	}

	public static int GUILD_MAP_ID_COMMON {
		get { return gameDefineObject.GUILD_MAP_ID_COMMON; }
	}

	/// <summary>
	/// Not taken from the asset. Each read calls GetMaxLevel, which looks up and parses a global
	/// table entry again.
	/// </summary>
	public static int LEVEL_MAX {
		get { return GetMaxLevel(); }
	}

	public static int MAX_PLAYER_SHOW {
		get { return gameDefineObject.MAX_PLAYER_SHOW; }
	}

	public static float PICK_UP_RANGE {
		get { return gameDefineObject.拾取物品半径; }
	}

	public static float FOLLOW_FIGHT_RANGE {
		get { return gameDefineObject.fightingFollowRange; }
	}

	public static float FOLLOW_RANGE {
		get { return gameDefineObject.followRange; }
	}

	public static int ACTIVITY_OFFER_TASK_ID {
		get { return gameDefineObject.悬赏任务活动Id; }
	}

	public static int ACTIVITY_HUANGBANG_TASK_ID {
		get { return gameDefineObject.皇榜任务活动Id; }
	}

	public static int ACTIVITY_SHIMEN_TASK_ID {
		get { return gameDefineObject.打探任务活动Id; }
	}

	public static int SHIMEN_TASK_NPC_ID {
		get { return gameDefineObject.打探任务NpcId; }
	}

	public static int HUANGBANG_TASK_NPC_ID {
		get { return gameDefineObject.皇榜任务NpcId; }
	}

	public static int XIANMOJIE_TASK_NPC_ID {
		get { return gameDefineObject.仙魔劫NpcId; }
	}

	public static int JULING_TASK_NPC_ID {
		get { return gameDefineObject.聚灵任务NpcId; }
	}

	public static int Guild_Practice_Level_Max {
		get { return gameDefineObject.Guild_Practice_Level_Max; }
	}

	public static int CHAT_WORLD_INPUT_LIMIT {
		get { return gameDefineObject.CHAT_WORLD_INPUT_LIMIT; }
	}

	public static int CHAT_OTHER_INPUT_LIMIT {
		get { return gameDefineObject.CHAT_OTHER_INPUT_LIMIT; }
	}

	public static int CHAT_FRIEND_COLUMN_MAX {
		get { return gameDefineObject.CHAT_FRIEND_COLUMN_MAX; }
	}

	public static int CHAT_FRIEND_SUGGEST_MAX {
		get { return gameDefineObject.CHAT_FRIEND_SUGGEST_MAX; }
	}

	public static float FRIEND_SEARCH_INTERVAL {
		get { return gameDefineObject.搜索好友间隔时间; }
	}

	public static float TEAM_REQUEST_INVITE_INTERVAL {
		get { return gameDefineObject.邀请组队间隔时间; }
	}

	public static float TEAM_REQUEST_FOLLOW_INTERVAL {
		get { return gameDefineObject.邀请组队跟随间隔时间; }
	}

	public static float TEAM_REQUEST_CAPTAIN_INTERVAL {
		get { return gameDefineObject.申请队长间隔时间; }
	}

	public static int offerTaskCostIngot {
		get { return gameDefineObject.offerTaskCostIngot; }
	}

	public static int offerTaskCostBindIngot {
		get { return gameDefineObject.offerTaskCostBindIngot; }
	}

	public static int mapinstanceInitID {
		get { return gameDefineObject.mapinstanceInitID; }
	}

	public static float OpenExistenceTime {
		get { return gameDefineObject.OpenExistenceTime; }
	}

	/// <summary>
	/// The three name colours map to three separate asset fields. The Color[] properties that
	/// follow return the asset's arrays per HUD category.
	/// </summary>
	public static Color COLOR_HUDNAME00 {
		get { return gameDefineObject.角色白名; }
	}

	public static Color COLOR_HUDNAME01 {
		get { return gameDefineObject.角色粉名; }
	}

	public static Color COLOR_HUDNAME02 {
		get { return gameDefineObject.角色红名; }
	}

	public static Color[] COLOR_HUDTITLE {
		get { return gameDefineObject.colorHUDTitle; }
	}

	public static Color[] COLOR_HUDGUILD {
		get { return gameDefineObject.colorHUDGuild; }
	}

	public static Color[] COLOR_HUDNPC {
		get { return gameDefineObject.colorHUDNPC; }
	}

	/// <summary>
	/// L1 to L4 are four separate monster-name colour arrays in the asset, one per difficulty tier.
	/// </summary>
	public static Color[] COLOR_HUDMONSTER_L1 {
		get { return gameDefineObject.怪物名字_安全; }
	}

	public static Color[] COLOR_HUDMONSTER_L2 {
		get { return gameDefineObject.怪物名字_普通; }
	}

	public static Color[] COLOR_HUDMONSTER_L3 {
		get { return gameDefineObject.怪物名字_困难; }
	}

	public static Color[] COLOR_HUDMONSTER_L4 {
		get { return gameDefineObject.怪物名字_危险; }
	}

	public static float POPTALK_DURATION_BY_PLAYER {
		get { return gameDefineObject.角色气泡对话显示时长; }
	}

	public static float POPTALK_HEIGHT_BY_PLAYER {
		get { return gameDefineObject.角色气泡对话显示高度; }
	}

	public static float PET_AUTO_INTERVAL {
		get { return gameDefineObject.宠物自动技能使用间隔; }
	}

	public static float BOSS_TRANSLATE_SPEED {
		get { return gameDefineObject.BOSS位移冲刺速度; }
	}

	public static float FLY_BOOT_DISTANCE {
		get { return gameDefineObject.FlyBootDistance; }
	}

	#region 技能特殊处理配置

	public static float SKILL_QINSHI_DRIFT_INTERVAL {
		get { return gameDefineObject.琴师漂移技能检测间隔; }
	}

	public static float SKILL_QINSHI_DRIFT_RADIUS {
		get { return gameDefineObject.琴师漂移技能检测半径; }
	}

	#endregion

	public static float TASK_RUNNING_SPEED_ADD {
		get { return gameDefineObject.无坐骑跑任务加速值; }
	}

	public static float TASK_RUNNING_STARTUP_DURATION {
		get { return gameDefineObject.无坐骑跑任务加速启动时间; }
	}

	public static string TASK_RUNNING_EFFECT_NAME {
		get { return gameDefineObject.无坐骑跑任务特效; }
	}

	public static float MAINCHARACTER_FLY_SLOPE_DEGREE {
		get { return gameDefineObject.MAINCHARACTER_FLY_SLOPE_DEGREE; }
	}

	public static float MAINCHARACTER_FLY_SLOPE_SPEED {
		get { return gameDefineObject.MAINCHARACTER_FLY_SLOPE_SPEED; }
	}

	public static float MAINCHARACTER_FLY_ROTATE_SPEED {
		get { return gameDefineObject.MAINCHARACTER_FLY_ROTATE_SPEED; }
	}

	public static float COMMON_CHARACTER_ROTATE_DURATION {
		get { return gameDefineObject.COMMON_CHARACTER_ROTATE_DURATION; }
	}

	public static float MESSAGE_CHARACTER_PATH_MOVE_FIXED {
		get { return gameDefineObject.MESSAGE_CHARACTER_PATH_MOVE_FIXED; }
	}

	public static float MOVE_SENDMESSAGE_INTERVAL {
		get { return gameDefineObject.MOVE_SENDMESSAGE_INTERVAL; }
	}

	public static float PERSON_VOICE_SKILL_CAST_RATE {
		get { return gameDefineObject.主角技能播放气声概率; }
	}

	public static float PERSON_VOICE_SKILL_CAST_COOLDOWN {
		get { return gameDefineObject.主角技能播放气声最小间隔时间; }
	}

	public static int LOADING_TIPS_LANGUAGE_ID_START {
		get { return gameDefineObject.Loading界面语开始Id; }
	}

	public static int LOADING_TIPS_LANGUAGE_ID_END {
		get { return gameDefineObject.Loading界面语结束Id; }
	}

	/// <summary>
	/// Returns the material held by the asset, so its availability depends on the asset load like
	/// every other getter here.
	/// </summary>
	public static Material Material_Glow_03_2_UI {
		get { return gameDefineObject.material_Glow_03_2_UI; }
	}

	#region 静态逻辑抽出

	#region 职业图片

	/// <summary>
	/// 127x64 职业图片
	/// </summary>
	public static string GetCareerVerIconName(Career_Type type) {
		// Any career without a case, including ALl_Career, leaves the result as string.Empty.
		// Callers should treat an empty name as "no icon".
		var res = string.Empty;
		switch(type) {
			case Career_Type.Warrior:
				res = "text_zy_lishi";
				break;
			case Career_Type.Assassin:
				res = "text_zy_yinhun";
				break;
			case Career_Type.Assist:
				res = "text_zy_taixu";
				break;
			case Career_Type.Archer:
				res = "text_zy_shenyu";
				break;
			case Career_Type.Controler:
				res = "text_zy_tianji";
				break;
			case Career_Type.Saber:
				res = "text_zy_jianshi";
				break;
		}

		return res;
	}

	/// <summary>
	/// 42x42 职业图片
	/// </summary>
	public static string GetCareerIconName(Career_Type type) {
		// Same career-to-sprite pattern as GetCareerVerIconName, but with a different name set.
		// ALl_Career and unlisted careers return string.Empty.
		var res = string.Empty;
		switch(type) {
			case Career_Type.Warrior:
				res = "icon_lishi";
				break;
			case Career_Type.Assassin:
				res = "icon_yinhun";
				break;
			case Career_Type.Assist:
				res = "icon_tianxu";
				break;
			case Career_Type.Archer:
				res = "icon_shenyu";
				break;
			case Career_Type.Controler:
				res = "icon_tianji";
				break;
			case Career_Type.Saber:
				res = "icon_jianshi";
				break;
			case Career_Type.ALl_Career:
				break;
		}

		return res;
	}

	/// <summary>
	/// 37x49 职业图片
	/// </summary>
	public static string GetCareerIconName2(Career_Type type) {
		// Sprite names here are the GetCareerIconName names with a "02" suffix. Unlisted careers
		// return string.Empty.
		var res = string.Empty;
		switch(type) {
			case Career_Type.Warrior:
				res = "icon_lishi02";
				break;
			case Career_Type.Assassin:
				res = "icon_yinhun02";
				break;
			case Career_Type.Assist:
				res = "icon_tianxu02";
				break;
			case Career_Type.Archer:
				res = "icon_shenyu02";
				break;
			case Career_Type.Controler:
				res = "icon_tianji02";
				break;
			case Career_Type.Saber:
				res = "icon_jianshi02";
				break;
			case Career_Type.ALl_Career:
				break;
		}

		return res;
	}

	/// <summary>
	/// 63x74 职业图片
	/// </summary>
	public static string GetCareerIconName02(Career_Type type) {
		// Same career coverage as the other icon lookups, but with a separate name prefix.
		// ALl_Career and unlisted careers give string.Empty.
		var res = string.Empty;
		switch(type) {
			case Career_Type.Warrior:
				res = "zytb_lishi";
				break;
			case Career_Type.Assassin:
				res = "zytb_yinhun";
				break;
			case Career_Type.Assist:
				res = "zytb_tianxu";
				break;
			case Career_Type.Archer:
				res = "zytb_shenyu";
				break;
			case Career_Type.Controler:
				res = "zytb_tianji";
				break;
			case Career_Type.Saber:
				res = "zytb_jianshi";
				break;
			case Career_Type.ALl_Career:
				break;
		}

		return res;
	}

	/// <summary>
	/// Sex is consulted only for Assassin and Assist. Warrior and Controler return one head for
	/// either sex. Archer, Saber and ALl_Career return string.Empty.
	/// </summary>
	public static string GetCareerHeadName(Career_Type type, Sex_Type sex) {
		var res = string.Empty;
		switch(type) {
			case Career_Type.Warrior:
				res = "tx_yuan_qiangnan";
				break;
			case Career_Type.Assassin:
				// Any sex value other than Man, not only Woman, takes the else branch.
				if(sex == Sex_Type.Man) {
					res = "tx_yuan_cikenan";
				} else {
					res = "tx_yuan_cikenv";
				}
				break;
			case Career_Type.Assist:
				if(sex == Sex_Type.Man) {
					res = "tx_yuan_qinshinan";
				} else {
					res = "tx_yuan_qinshinv";
				}
				break;
			case Career_Type.Archer:
				break;
			case Career_Type.Controler:
				res = "tx_yuan_fashi";
				break;
			case Career_Type.Saber:
				break;
			case Career_Type.ALl_Career:
				break;
		}

		return res;
	}

	/// <summary>
	/// Archer and Saber reuse the Warrior button sprite. Only ALl_Career and unlisted careers
	/// produce string.Empty.
	/// </summary>
	public static string GetNormalAttackIcon(Career_Type type) {
		var res = string.Empty;
		switch(type) {
			case Career_Type.Warrior:
				res = "button_zdjn_lishi";
				break;
			case Career_Type.Assassin:
				res = "button_zdjn_cike";
				break;
			case Career_Type.Assist:
				res = "button_zdjn_qinshi";
				break;
			case Career_Type.Archer:
				res = "button_zdjn_lishi";
				break;
			case Career_Type.Controler:
				res = "button_zdjn_fashi";
				break;
			case Career_Type.Saber:
				res = "button_zdjn_lishi";
				break;
			case Career_Type.ALl_Career:
				break;
		}

		return res;
	}

	/// <summary>
	/// Assist has a portrait only for Man. For Woman, the inner switch leaves the result empty, as
	/// it does for Archer, Saber and ALl_Career. For Assassin, every non-Man value gets the female
	/// portrait.
	/// </summary>
	public static string GetCareerPainting(Career_Type type, Sex_Type sex) {
		var res = string.Empty;
		switch(type) {
			case Career_Type.Warrior:
				res = "banshenxiang_qn";
				break;
			case Career_Type.Assassin:
				if(sex == Sex_Type.Man) {
					res = "banshenxiang_yh";
				} else {
					res = "banshenxiang_yhnv";
				}
				break;
			case Career_Type.Assist:
				switch(sex) {
					case Sex_Type.Man:
						res = "banshenxiang_qsnan";
						break;
					case Sex_Type.Woman:
						break;
				}
				break;
			case Career_Type.Archer:
				break;
			case Career_Type.Controler:
				res = "banshenxiang_fs";
				break;
			case Career_Type.Saber:
				break;
			case Career_Type.ALl_Career:
				break;
		}

		return res;
	}

	/// <summary>
	/// Quality 1–4 map to sprite suffixes in a non-sequential order: 1→04, 2→02, 3→01, 4→03. Any
	/// other quality returns string.Empty.
	/// </summary>
	public static string GetActivityChestIcon(int quality) {
		var res = string.Empty;
		switch(quality) {
			case 1:
				res = "icon_baoxiang04";
				break;
			case 2:
				res = "icon_baoxiang02";
				break;
			case 3:
				res = "icon_baoxiang01";
				break;
			case 4:
				res = "icon_baoxiang03";
				break;
			default:
				break;
		}

		return res;
	}
	#endregion

	#region 通用的方法

	/// <summary>
	/// Five ids have dedicated sprite names. Every other id is looked up in GoodsDefManager and
	/// uses that item's m_icon. If the id is unknown there too, string.Empty is returned.
	/// </summary>
	public static string GetCurrencyIcon(int type) {
		var res = string.Empty;
		switch(type) {
			case 2000001:
				res = "icon_jinbi";
				break;
			case 2000002:
				res = "icon_yinbi_da";
				break;
			case 2000003:
				res = "icon_yuanbao_da";
				break;
			case 2000009:
				res = "icon_banggong";
				break;
			case 2000006:
				res = "icon_bdyuanbao";
				break;
			default:
				var data = GoodsDefManager.instance.GetDataByID(type);
				if(data != null) {
					res = data.m_icon;
				}
				break;
		}

		return res;
	}

	/// <summary>
	/// Only ranks 1–3 have a medal sprite. Rank 4 and above, 0, and negative ranks all return
	/// string.Empty, so callers show text or nothing instead.
	/// </summary>
	public static string GetRankIcon(int rank) {
		var res = string.Empty;
		switch(rank) {
			case 1:
				res = "mingci_1";
				break;
			case 2:
				res = "mingci_2";
				break;
			case 3:
				res = "mingci_3";
				break;
			default:
				break;
		}

		return res;
	}

	/// <summary>
	/// Unlike GetCurrencyIcon, there are no hard-coded ids. The name always comes from the goods
	/// table, and an unknown id gives string.Empty.
	/// </summary>
	public static string GetCurrencyName(int type) {
		var res = string.Empty;
		var data = GoodsDefManager.instance.GetDataByID(type);
		if(data != null) {
			res = data.m_name;
		}

		return res;
	}

	/// <summary>
	/// Maps four server states to sprite names: 1, 2 and 3, plus -1 for the extra case. Any other
	/// state, including 0, returns string.Empty.
	/// </summary>
	public static string GetServerStateName(int state) {
		var res = string.Empty;
		switch(state) {
			case 1:
				res = "deng_lv";
				break;
			case 2:
				res = "deng_huang";
				break;
			case 3:
				res = "deng_hong";
				break;
			case -1:
				res = "deng_hui";
				break;
			default:
				break;
		}

		return res;
	}

	/// <summary>
	/// Maps quality 1–5 to an increasing fraction: 1→0.2, 3→0.55, 5→1. Quality 0, 6 and negative
	/// values return 0.
	/// </summary>
	public static float GetQualityRate(int quality) {
		var res = 0f;
		switch(quality) {
			case 1:
				res = 0.2f;
				break;
			case 2:
				res = 0.35f;
				break;
			case 3:
				res = 0.55f;
				break;
			case 4:
				res = 0.8f;
				break;
			case 5:
				res = 1f;
				break;
			default:
				break;
		}

		return res;
	}

	/// <summary>
	/// Always returns true as soon as the load is requested, so the return value says nothing about
	/// success. The built model, or null when the mesh fails to load, reaches the caller only
	/// through action. On success, the code instantiates the mesh, then applies weapon, awakening
	/// effect and wings in that order on its CharacterMeshContrll. Shadows are off for both weapon
	/// and wings. The double-weapon flag is true only for Assassin.
	/// </summary>
	public static bool GetCharacterMesh(Career_Type career, Sex_Type sex, int effectLevel, int weaponAwake, int layer, int fashionID, int weaponId = 0, int wingId = 0, Action<GameObject> action = null) {
		// The mesh name depends on fashionID, and an unknown non-zero fashion id yields an empty
		// name. The final true argument is passed through to ResourceManager unchanged.
		ResourceManager.instance.LoadGameObject(GetCharacterMeshName(career, sex, fashionID), delegate(GameObject go) {
			if(go != null) {
				var obj = UnityEngine.Object.Instantiate(go);
				var template = obj.GetComponent<CharacterMeshContrll>();

				if(template != null) {
					template.ChangeWeapon(
						GetWeaponMeshName(career, sex, weaponId),
						effectLevel,
						UnityEngine.Rendering.ShadowCastingMode.Off,
						layer,
						career == Career_Type.Assassin
					);
				}

				if(template != null) {
					template.ChangeWeaponAwaken(GetWeaponAwakeMeshName(career, sex, weaponId), weaponAwake);
				}

				if(template != null) {
					// A wingId of 0 gives an empty wing mesh name from GetWingsMeshName.
					template.ChangeWings(GetWingsMeshName(wingId), UnityEngine.Rendering.ShadowCastingMode.Off, layer);
				}
				if(action != null) action(obj);
			} else {
				if(action != null) action(null);
			}
		}, true);
		return true;
	}

	/// <summary>
	/// Id 0 means "no wings" and returns string.Empty without a table lookup. Any other id is
	/// resolved through FashionDefManager, and a missing entry also yields string.Empty.
	/// </summary>
	public static string GetWingsMeshName(int wingId) {
		if(wingId == 0) {
			return string.Empty;
		}

		var config = FashionDefManager.instance.GetDataByID(wingId);

		if(config != null) {
			return config.m_meshName;
		}
		return string.Empty;
	}

	/// <summary>
	/// Same rule as GetWingsMeshName, also reading FashionDefManager: id 0 or a missing entry gives
	/// string.Empty.
	/// </summary>
	public static string GetMountMeshName(int mountId) {
		if(mountId == 0) {
			return string.Empty;
		}

		var config = FashionDefManager.instance.GetDataByID(mountId);

		if(config != null) {
			return config.m_meshName;
		}
		return string.Empty;
	}

	/// <summary>
	/// WeaponId 0 selects the career's default weapon mesh. Archer, Saber and other careers have no
	/// default and return string.Empty. A non-zero id reads m_meshname from the goods table. If
	/// that id is missing, an error is logged and string.Empty is returned. The sex parameter is
	/// not used.
	/// </summary>
	public static string GetWeaponMeshName(Career_Type career, Sex_Type sex, int weaponId) {
		if(weaponId == 0) {
			switch(career) {
				case Career_Type.Warrior:
					return "zhujue_lishi_wuqi_01";
				case Career_Type.Assassin:
					return "zhujue_cike_wuqi_01";
				case Career_Type.Assist:
					return "zhujue_qinshi_wuqi_01";
				case Career_Type.Controler:
					return "zhujue_fashi_wuqi_01";
				default:
					break;
			}
		} else {
			var data = GoodsDefManager.instance.GetDataByID(weaponId);
			if(data != null) {
				return data.m_meshname;
			} else {
				DebugHelper.LogError(string.Format("没有找到ID是{0}的武器物品配置", weaponId), DebugTypeEnum.Base);
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// The result depends only on career. Sex and weaponId are ignored, so every weapon of one
	/// career shares the same awakening effect base name. Careers without a case get string.Empty.
	/// </summary>
	public static string GetWeaponAwakeMeshName(Career_Type career, Sex_Type sex, int weaponId) {
		switch(career) {
			case Career_Type.Warrior:
				return "FX_juexing_lishi";
			case Career_Type.Assassin:
				return "FX_juexing_cike";
			case Career_Type.Assist:
				return "FX_juexing_qinshi";
			case Career_Type.Controler:
				return "FX_juexing_fashi";
			default:
				return string.Empty;
		}
	}

	/// <summary>
	/// FashionId 0 picks the career's default body. Warrior and Controler have one body regardless
	/// of sex. Assassin and Assist choose the female mesh only for Woman. Archer, Saber and other
	/// careers get string.Empty. A non-zero id uses the fashion table's m_meshName, and an unknown
	/// id returns string.Empty.
	/// </summary>
	public static string GetCharacterMeshName(Career_Type career, Sex_Type sex, int fashionId) {
		var meshName = string.Empty;
		if(fashionId == 0) {
			switch(career) {
				case Career_Type.Warrior:
					meshName = "zhujue_lishi_nan_01";
					break;
				case Career_Type.Assassin:
					if(sex == Sex_Type.Woman) {
						meshName = "zhujue_cike_nv_01";
					} else {
						meshName = "zhujue_cike_nan_01";
					}
					break;
				case Career_Type.Assist:
					if(sex == Sex_Type.Woman) {
						meshName = "zhujue_qinshi_nv_01";
					} else {
						meshName = "zhujue_qinshi_nan_01";
					}
					break;
				case Career_Type.Controler:
					meshName = "zhujue_fashi_nv_01";
					break;
			}
		} else {
			var data = FashionDefManager.instance.GetDataByID(fashionId);
			if(data != null) {
				meshName = data.m_meshName;
			} else {
				return string.Empty;
			}
		}
		return meshName;
	}

	/// <summary>
	/// The result is read from the main character's info, and obj is assigned only inside the load
	/// callback. The method returns whatever obj holds when LoadGameObject returns: if the callback
	/// has not run by then, or the mesh failed to load, the caller gets null. Unlike
	/// GetCharacterMesh, shadows are on, no wings are added, and the layer is looked up by the name
	/// "otherplayer".
	/// </summary>
	public static GameObject GetMainCharacterMesh() {
		GameObject obj = null;
		var info = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
		ResourceManager.instance.LoadGameObject(GetCharacterMeshName(info.m_career, info.m_sex, info.Fashion), delegate(GameObject go) {
			if(go != null) {
				obj = UnityEngine.Object.Instantiate(go);
				var template = obj.GetComponent<CharacterMeshContrll>();

				// The template is used without a null check, so the loaded prefab must carry a
				// CharacterMeshContrll.
				template.ChangeWeapon(
					GetWeaponMeshName(info.m_career, info.m_sex, info.WeaponID),
					info.WeaponUpLevel,
					UnityEngine.Rendering.ShadowCastingMode.On,
					LayerMask.NameToLayer("otherplayer"),
					info.DoubleWeapon
				);

				template.ChangeWeaponAwaken(
					GetWeaponAwakeMeshName(info.m_career, info.m_sex, info.WeaponID),
					info.IntensifyAwaken
				);
			}
		}, false);

		return obj;
	}

	/// <summary>
	/// Colours content only when the career's entry in the asset's key-property list contains the
	/// decimal text of propType. For example, career index 2 and propType 5 test whether entry 2
	/// contains "5". A matching string first loses its existing colour markup, then gets wrapped in
	/// a rich-text color tag. Otherwise the input is returned unchanged. The bounds check keeps
	/// careers outside the list from throwing.
	/// </summary>
	public static string GetCareerProperty(string content, Career_Type career, int propType) {
		var index = (int)career;
		if(index >= 0 && index < gameDefineObject.职业关键属性列表.Length && gameDefineObject.职业关键属性列表[index].Contains(propType.ToString())) {
			content = Helper.GetLanguageWithoutColor(content);
			var color = UITools.ColorToInt(gameDefineObject.职业关键属性颜色);
			content = string.Format("<color=#{0}>{1}</color>", color, content);
		}
		return content;
	}

	/// <summary>
	/// Stored values are scaled integers. Hit rate is in tenths: 155 → 15.5 → "15.5%", and 150 →
	/// "15%" because "0.#" drops the trailing zero. The five elemental bonuses are in hundredths:
	/// 1234 → "12.34%", and 1200 → "12%". Every other attribute prints as its raw integer.
	/// </summary>
	public static string GetShowAttrStr(int attrType, int attrValue) {
		switch(attrType) {
			case AttributeConstants.PRO_CIR_HITRATE:
				return string.Format("{0:0.#}%", attrValue / 10.0f);
			case AttributeConstants.ADD_INC_FIRE:
			case AttributeConstants.ADD_INC_WATER:
			case AttributeConstants.ADD_INC_THUNDER:
			case AttributeConstants.ADD_INC_SOIL:
			case AttributeConstants.ADD_INC_POISON:
				return string.Format("{0:0.##}%", attrValue / 100.0f);
			default:
				return attrValue.ToString();
		}
	}

	/// <summary>
	/// The cost string is a list of "id,amount" pairs separated by ';'. For example, "5,100;7,2"
	/// needs 100 of id 5 and 2 of id 7. Null or empty means free and returns true. Each id is first
	/// checked as a currency; otherwise the item count in Bag_Type.Bag is used. The first shortfall
	/// stops the loop with false.
	/// </summary>
	public static bool CheckCost(string costStrConfig) {
		var result = true;
		if(string.IsNullOrEmpty(costStrConfig)) {
			result = true;
		} else {
			foreach(var single in costStrConfig.Split(';')) {
				var item = single.Split(',');
				//货币或物品，需判断哪种消耗可以使用
				if(item.Length == 2) {
					int type;
					// TryParse leaves 0 on failure, so a non-numeric amount requires 0 and the
					// check passes.
					int.TryParse(item[0], out type);
					int value;
					int.TryParse(item[1], out value);

					long hasCount = 0;
					if(CurrencyManager.instance.IsExist(type)) {
						hasCount = CurrencyManager.instance.GetCurrencyByType(type);
					} else {
						hasCount = ItemBagPack.instance.GetItemNumber(type, Bag_Type.Bag);
					}
					if(hasCount < value) {
						result = false;
						break;
					}
				} else {
					// A segment without exactly two parts, such as the empty segment after a
					// trailing ';', makes the result false. Unlike a shortfall, it does not break,
					// so the remaining pairs are still checked.
					Debug.Log("配置不正确 " + costStrConfig);
					result = false;
				}
			}
		}

		return result;
	}
	#endregion

	#region 基础表缓存获得方式

	/// <summary>
	/// Reads global table entry 110 and parses its m_value as an integer. If the text is not a
	/// valid integer, the method falls back to 100. The entry must exist, because a null result
	/// from GetDataByID would throw when m_value is read.
	/// </summary>
	public static int GetMaxLevel() {
		var data = GlobalDefManager.instance.GetDataByID(110);
		var value = data.m_value;
		int level;
		if(int.TryParse(value, out level)) {
			return level;
		}
		return 100;
	}

	#endregion

	#endregion
}
