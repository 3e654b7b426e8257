/*
 * A Unity ScriptableObject asset that holds game-wide tuning values: HUD name colors, the starting
 * camera angle, combat and follow distances, movement timings, chat limits, team and guild
 * cooldowns, task and NPC IDs, sound odds and loading-text IDs. It has no methods, so nothing in
 * it depends on call order. Every value is a public serialized field edited in the Inspector, and
 * the initializers only give the defaults for a newly created asset, because values saved in the
 * asset override them when it loads.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

[ExecuteInEditMode]
public class GameDefineObject : ScriptableObject
{
    public string[] 职业关键属性列表;

    /// <summary>
    /// Data saved under the old field name colorHUDName00 is loaded into 角色白名, so existing assets
    /// keep their white-name color; removing this attribute would reset that color in assets that
    /// still use the old name.
    /// </summary>
    [FormerlySerializedAs("colorHUDName00")]
    [Header("角色名字颜色")]
    [Tooltip("角色白名")]
    public Color 角色白名;

    [Tooltip("角色粉名")]
    public Color 角色粉名;

    [Tooltip("角色红名")]
    public Color 角色红名;

    [Tooltip("角色标题颜色")]
    public Color[] colorHUDTitle;

    [Tooltip("角色帮派颜色")]
    public Color[] colorHUDGuild;

    [Header("HUD名字颜色")]
    [Tooltip("NPC角色颜色")]
    public Color[] colorHUDNPC;

    [Tooltip("怪物名字颜色")]
    public Color[] 怪物名字_安全;

    [Tooltip("怪物名字颜色")]
    public Color[] 怪物名字_普通;
    [Tooltip("怪物名字颜色")]
    public Color[] 怪物名字_困难;

    [Tooltip("怪物名字颜色")]
    public Color[] 怪物名字_危险;

    public float 宠物自动技能使用间隔;

    [Tooltip("UI面板材质替换")]
    public Material material_Glow_03_2_UI;

    [Tooltip("游戏初始相机仰角")]
    [Range(6f,45f)]
    public float 游戏初始相机仰角 = 10f;

    [Tooltip("游戏最大同屏玩家数")]
    public int MAX_PLAYER_SHOW = 200;

    [Header("AI战斗相关")]
    [Tooltip("自动挂机操作后恢复时间")]
    public float 自动挂机操作后恢复时间 = 3f;

    [Tooltip("前摇移动打断时间")]
    public float PRESKILL_MOVE_BREAK_DURATION = 0.20f;

    [Tooltip("前摇冷却")]
    public float PRESKILL_COMMON_COOLDOWN = 1.0f;

    [Tooltip("最大选怪距离")]
    [Range(8,40)]
    public float SELECT_UNIT_DISTANCE_MAX = 25f;

    public float CLOSE_TO_MONSTER_DIST_MIN = 1f;

    [Tooltip("玩家体积")]
    public float CLOSE_TO_PLAYER_SIZE = 1f;

    [Tooltip("膜拜体积")]
    public float WORSHIP_SIZE = 2.0f;

    [Tooltip("拾取物品半径")]
    public float 拾取物品半径 = 5f;

    [Header("跟随时自动攻击范围")]
    public float fightingFollowRange = 8.0f;

    [Header("跟随范围")]
    public float followRange = 5.5f;

    [Header("特殊技能相关")]
    [Tooltip("琴师6技能检测间隔")]
    public float 琴师漂移技能检测间隔 = 1;

    [Tooltip("琴师6技能检测半径")]
    public float 琴师漂移技能检测半径 = 5f;

    public float 无坐骑跑任务加速值 = 3f;

    public float 无坐骑跑任务加速启动时间 = 2f;

    public string 无坐骑跑任务特效 = "FX_buff_jiasu";

    [Tooltip("旋转消耗的时间")]
    [Range(0.03f, 1f)]
    public float COMMON_CHARACTER_ROTATE_DURATION = 0.33f;

    [Tooltip("PathMove修正")]
    [Range(0.03f, 1f)]
    public float MESSAGE_CHARACTER_PATH_MOVE_FIXED = 0.150f;

    [Tooltip("陆地移动消息发送间隔")]
    [Range(0.03f, 2f)]
    public float MOVE_SENDMESSAGE_INTERVAL = 0.3f;

    [Tooltip("主角飞行旋转速度")]
    public float MAINCHARACTER_FLY_ROTATE_SPEED = 2.7f;

    [Tooltip("主角飞行倾斜角度")]
    public float MAINCHARACTER_FLY_SLOPE_DEGREE = 40f;

    [Tooltip("主角飞行倾斜速度")]
    public float MAINCHARACTER_FLY_SLOPE_SPEED = 80f;

    [Header("聊天相关")]
    [Tooltip("语音长度最大限制")]
    public float VOICE_TIME_LIMIT = 20f;

    [Tooltip("语音时长？")]
    public float VOICE_TIME_COUNTER = 10;

    [Tooltip("世界和喇叭聊天字符限制")]
    public int CHAT_WORLD_INPUT_LIMIT = 60;

    [Tooltip("其他频道字符限制")]
    public int CHAT_OTHER_INPUT_LIMIT = 30;

    [Tooltip("好友消息字数限制")]
    public int CHAT_FRIEND_COLUMN_MAX = 30;

    [Tooltip("陌生人好友推荐")]
    public int CHAT_FRIEND_SUGGEST_MAX = 15;

    [Header("组队好友相关")]
    public float 搜索好友间隔时间 = 10f;

    public float 邀请组队间隔时间 = 30f;

    public float 邀请组队跟随间隔时间 = 5f;

    public float 申请队长间隔时间 = 20f;

    [Header("帮会相关")]
    [Tooltip("帮会地图ID")]
    public int GUILD_MAP_ID_COMMON = 107;

    [Tooltip("帮会入侵地图ID")]
    public int GUILD_MAP_ID_INSTANCE = 1071;

    [Tooltip("帮会修炼最大等级")]
    public int Guild_Practice_Level_Max = 100;

    [Header("任务相关")]
    public int 皇榜任务活动Id = 1001;

    public int 悬赏任务活动Id = 1005;

    public int 帮会任务活动Id = 1009;

    public int 打探任务活动Id = 1012;

    public int 打探任务NpcId = 1;

    public int 皇榜任务NpcId = 103013;

    public int 仙魔劫NpcId = 103009;

    public int 聚灵任务NpcId = 103043;

    /// <summary>
    /// Unlike the name colors above, this color has a code default, so a new asset shows black
    /// rather than the all-zero color.
    /// </summary>
    public Color 职业关键属性颜色 = Color.black;

    [Header("悬赏")]
    [Tooltip("悬赏任务消耗元宝")]
    public int offerTaskCostIngot = 10;

    [Tooltip("悬赏任务消耗绑定元宝")]
    public int offerTaskCostBindIngot = 10;

    [Tooltip("副本初始ID")]
    public int mapinstanceInitID = 1000;

    [Header("功能开启动画存在时间")]
    public float OpenExistenceTime = 2f;

    public float 角色气泡对话显示时长 = 5;

    public float 角色气泡对话显示高度 = 3;
    
    #region 音效相关
    [Header("音效相关")]
    [Range(0, 1)]
    public float 主角技能播放气声概率 = 0.2f;

    public float 主角技能播放气声最小间隔时间 = 3.0f;
    #endregion

    [Header("系统")]
    public int Loading界面语开始Id = 99800101;
    public int Loading界面语结束Id = 99800120;


    public float BOSS位移冲刺速度 = 0.015f;

    [Header("小飞鞋使用的合法距离")]
    [Range(3f, 20f)]
    public float FlyBootDistance = 10f;
}
