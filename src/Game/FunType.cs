using UnityEngine;

namespace  Game
{
    public enum FunType
    {
        /// <summary>
        /// None is -1 so 0 can mean entering an instance.
        /// </summary>
        None = -1,
        Mapinstance = 0,     //进入副本
        Shop = 1,            //商店购买
        Royal_Task = 2,      //皇城任务
        Cultivate = 3,       //修炼副本
        Open_Panel = 4,      //打开面板
        Guild_Boss = 5,      //帮会BOSS
        Team_EnterMap = 6,   //进入组队副本
        AnswerQuestion = 7,  //回答是非
        Guild_Task = 8,     //帮会任务
        Mentor = 9,         //拜师
        Arena = 10,          //多人竞技
        LianXianLu = 11,    //连线路
        ShiMen = 12,        //师门
        JuLing = 13,        //剧灵活动
        Treasure_Task = 14, //夺宝任务
        MoZu = 15,           //魔族
        Reward = 16,         //领取奖励
    }
}
