using UnityEngine;

namespace UI
{
    /// <summary>
    /// Values start at 1 and there is no 0, so default(OpenUIEnum) names no panel. Values run from
    /// 1 to 24 with no gaps, so a new panel takes 25.
    /// </summary>
    public enum OpenUIEnum
    {
        Activity_UIPanel = 1,      //活动
        WorldChat_UIPanel = 2,     //世界聊天
        Friend_UIPanel = 3,        //好友
        Guild_Join_UIPanel = 4,    //门派
        Guild_Technology_UIPanel = 5,//门派科技
        Guild_Practice_UIPanel = 6,     //门派修行

        Strong_UIPanel = 7,       //强化
        GEM_UIPanel = 8,          //宝石
        Wash_UIPanel = 9,        // 洗炼
        Recast_Panel =10,         //重铸
        Remake_Panel = 11,        //熔炼
        MapInstance_Detail_Panel = 12,   // 副本尊享
        Shop_Panel = 13,                  //商店
        Secondary_Panel= 14,              // 二级
        Mail_Panel=15,                    //邮件
        Rank_Panel=16,                    //排行榜
        Mount_Panel=17,                   // 坐骑
        Wing_Panel=18,                    //翅膀
        Fashion_Panel=19,                 // 时装
        Team_Panel=20,                    //组队
        Market_Panel=21,                  // 集市个人
        Mini_BattleField_Panel=22,        // 小战场
        PET_Panel = 23, // 宠物
        PET_Wash_Panel = 24, // 宠物洗练
    }
}
