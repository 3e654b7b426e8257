/*
 * Declares the shared types of the Game namespace. These are enums for work mode, minimap markers,
 * skills and their indicators, triggers, tasks, HUD modes, guide triggers and item filters, along
 * with two interfaces for a character's config data and skill control, a finish-check delegate and
 * a chat-history struct. Most enums count up from 0, so a default-initialized field holds their
 * first member. Several start at 1 or higher, so their default value names no member. Among these
 * are SkillAttackTargetType, InstanceRefreshType, TaskTargetType and most of the one-line enums at
 * the end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public enum GameWorkMode
    {
        Game,
        Editor,
        Offline,
    }

    public enum MiniMapPosType
    {
        None,
        Boss,
        Npc,
        Portal,
        TeamMember,
        MainCharacter,
    }
    public enum State
    {
        None,
        Start,
        Prepared,
        End,
    }

    public enum MiniTaskState
    {
        Hint,
        Running,
        Done,
    }

    /// <summary>
    /// Callers get a yes or no with no arguments, so any state the check reads must be captured by
    /// the method or closure behind the delegate.
    /// </summary>
    public delegate bool IsFinishDelegate();

    public enum Sign_State
    {
        First_Push,
        Shaked,
        Unsign,
        Sign,
        Sign_Over,
        Sign_All_Over,
        Return,
    }

    /// <summary>
    /// This is a value type, so assigning or passing it copies all three string references, and a
    /// default instance has each of them null.
    /// </summary>
    public struct HistoryPrivateChat
    {
        public string chat;
        public string content;
        public string boardContent;
    }
    public enum SceneColliderType
    {
        None,
        Grass,
        Entrance,
    }
    public enum SkillType
    {
        None,
        Single_Skill,
        Combo_Skill,
    }
    public enum SkillInputType
    {
        None,
        Player_Control,
    }
    public enum SkillIndicatorState
    {
        Idle,
        Using,
    }
    public enum SkillIndicatorType
    {
        None,
        Circle,
        Direction,
        Sector,
        TargetCircle,
        HaveIndicator,
    }
    public enum SkillAttackRangeType
    {
        Single,           //单体
        Sector_Area,      //扇形范围
        Rect_Area,        //矩形范围
        Circular_Area,    //圆形范围
        Caster_Circular_Area,
    }
    /// <summary>
    /// No member is 0, so a default-initialized field of this type names no target and matches none
    /// of Self, Enemy, Team or EnemyAndTeam until it is set.
    /// </summary>
    public enum SkillAttackTargetType
    {
        Self = 1,       //自己，不做判定
        Enemy = 2,      //敌人
        Team = 3,       //队友
        EnemyAndTeam = 4,  //敌人与队友
    }

    //自发buff 仇恨优先目标 敌方技能 区域技能
    public enum MonsterSkillAttackRangeType
    {
        /// <summary>
        /// Numbering starts at 1 here as well, so 0 is not a named range.
        /// </summary>
        Self = 1,       //只给自己
        Target = 2,     //指定目标
    }

    public enum Trigger_Type
    {
        None,
        Light_Wall,//挡墙
        Show_Monster,//刷怪
        Show_Npc,//刷npc
        Area,//区域AOE
        Cg,//表现
        Talk,//npc表现
        Gear,//机关
        Way_Guide,
        Effect,//特效触发
        Show_Collect,//采集
    }

    public enum Trigger_Flag_Area
    {
        Self_Area,//包含阴阳值的触发器
        Common_Area,//不包含阴阳值的触发器
        Enemy_Area,//敌对的触发区域，只产生伤害，Buff不生效
    }

    /// <summary>
    /// Numbering starts at 2, which leaves 0 and 1 unnamed.
    /// </summary>
    public enum InstanceRefreshType
    {
        Monster = 2,//刷怪
        Npc = 3,//刷npc
        Collect = 4,//采集
    }

    /// <summary>
    /// ChangeInfo receives a batch of ProtoMessage.AttributeChanged entries. HP, MaxHP, Speed and
    /// the other values are settable, while MeshName is read-only through this interface.
    /// </summary>
    public interface ICharacterBaseConfigInfo
    {
        string Name { get; set; }

        float Speed { get; set; }

        int HP { get; set; }
        int MaxHP { get; set; }
        int ConfigID { get; set; }

        string MeshName { get; }

        Vector3 Dir { get; set; }

        /// <summary>
        /// ID is 64-bit, while ConfigID is a 32-bit int, so the two cannot be swapped without a
        /// narrowing cast.
        /// </summary>
        Int64 ID { get; set; }

        void ChangeInfo(List<ProtoMessage.AttributeChanged> infos);


        float Size { get; set; }
    }

    public enum Team
    {
        None,
        TeamA,
        TeamB,
    }

    public interface ICharacterSkillControl
    {
        SkillDef GetNextSkill();
        SkillDef GetCurSkill();

        void StartSkill();
        void EndSkill();

        void UseSkill(int ID, SkillIndicatorType type, Vector3 v);
        void Update();
    }


    /// <summary>
    /// 聊天类型
    /// </summary>
    public enum MessageCharacterType
    {
        /// <summary>
        /// 玩家
        /// </summary>
        Player,
        /// <summary>
        /// 怪物
        /// </summary>
        Monster,
        NPC,
        Pet,
    }

    public enum HeadTitleType
    {
        Name,
        NameWithHp,
    }

    public enum HUDShowMode
    {
        NoChange, //保留当前状态
        EnterBattle, //进入战斗模式
        OutBattle, //退出战斗模式
        Select,//选中血条
        UnSelect,//取消选中血条
    }

    /// <summary>
    /// 主角技能类型
    /// </summary>
    public enum MainCharacterSkillType
    {
        AreaWithControl,
        AreaWithoutControl,
        BuffSelf,
        TargetLock,
        Moving,
    }
    /// <summary>
    /// 注册用户类型
    /// </summary>
    public enum RegUserType
    {
        None,
        FastReg,
        PhoneReg
    }

    /// <summary>
    /// 发送验证码类型
    /// </summary>
    public enum SendVerificationCodeType
    {
        None,
        Regist,
        FindPwd
    }


    /// <summary>
    /// Every value is explicit. The run goes from 1 to 9, then SkipByLevel jumps to 99, so an
    /// unvalued member added after it would become 100, and default(TaskTargetType) is the unnamed
    /// 0.
    /// </summary>
    public enum TaskTargetType
    {
        //npc对话
        Talk = 1,
        //杀死怪物
        Kill = 2,
        //打开
        OpenNpc = 3,
        //采集
        Collect = 4,
        //打开功能
        OpenFunction = 5,
        Others = 6,

        UseItem = 7,

        OpenFunctionImmediaty = 8,
        //进入副本
        EnterMapinstance=9,

        SkipByLevel = 99,
    }

    public enum JewInlayType
    {
        CLick_Null,
        Click_Jew,
        Click_Groove,
        Remove_Jew,
        Replace_Jew,
    }

    public enum ItemFilterType
    {
        All,
        Equip,
        Prop,
        Material,
    }

    // Kinds of config and message values the Game classes compare against; the numbers follow what their readers
    // imply (a UI literal, a table comment or a switch order), else they run on from the last one.
    public enum BeginnerGuideTriggerType { 等级 = 1, 任务, 对话, 进入地图, 页面打开, 任务结束, 特殊 }
    /// <summary>
    /// Ban is 1 and the five members after it take 2 to 6 in order, so reordering them changes
    /// their numbers.
    /// </summary>
    public enum TransformType { Ban = 1, Liuzhubajie, Monkey_jsws, Monkey_sdss, Monkey_xfe, Monkey_Yellow_Super }
    /// <summary>
    /// MainCharHUD takes its number from GameDefine.LayerDefine.HUDLayer, which therefore has to be
    /// a compile-time integral constant.
    /// </summary>
    public enum UIRenderLayerDefine { WeaponEffect = 13, MainCharHUD = GameDefine.LayerDefine.HUDLayer }
    public enum LogicPriority { cat1 = 1, cat2, cat3, cat4, cat5 }
    public enum HeadFrameChangeType { HeadPic = 1, SelfPic = 2 }
    public enum GuildBuildType { BUIL_VILLAGE, BUIL_ASTALTER, BUIL_TOWER, BUIL_GAIN, BUIL_SMITHY }
    public enum GrwothItemStatus { UNDONE = 0, COMPLETE = 1, RECEIVED = 2 }
    /// <summary>
    /// No member is 1, so casting 1 gives an unnamed value rather than Allow or AlwaysForbidden.
    /// </summary>
    public enum MountUseType { Allow = 0, AlwaysForbidden = 2 }
    public enum MonsterCasterSkillType { Self_Common_Skill = 1, Self_Hidden_Skill, Friend_Common_Skill }
    public enum BuffOpType { Add = 1, Change = 2, Remove = 3 }
    public enum AttackType { FaBao = 1 }
    /// <summary>
    /// NO is 0, so a default-initialized field reads as NO.
    /// </summary>
    public enum YESORNO { NO = 0, YES = 1 }
    public enum PickUpItemType { ALL = 1 }
    public enum MonsterType { Boss = 2 }
    public enum FriendListEnumType { HATE = 3 }
    public enum EFashionLockType { FashionOpen = 4 }
    public enum AutoUsePill { USE = 1 }
    /// <summary>
    /// This is a const rather than an enum member, so comparisons use a plain int and the value is
    /// compiled into each place that reads it.
    /// </summary>
    public static class TeamSideEnum { public const int Team_Side_None = 0; }
    /// <summary>
    /// The enum is nested, so callers name it as AddFriendOp.Type1.
    /// </summary>
    public static class AddFriendOp { public enum Type1 { v1 = 1 } }
}
