/*
 * Receives the ids of the guides the player has finished and hands them to the wizard info
 * manager. Only the first list after s_newPlayerCheckPoint is cleared decides how play starts. If
 * the new-player guide is not among the ids and the start-with-guide switch is on, it loads the
 * guide map with the first-map trigger set. Otherwise it removes monsters made for that guide map,
 * clears the trigger and requests player data.
 */
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Network.NetWorkMessage;
using Util.Network;
using Game;
using SingleMode;
using UIFrameWork;
using UnityEngine;

namespace ProtoNetWorkMessage
{
    public class ProcesserGameGuide_NoviceGuideList : ProcesserBase<NoviceGuideListResponse, ProcesserGameGuide_NoviceGuideList>
    {
        public const int ID = 205112;

        /// <summary>
        /// Cleared by the player-info handler right after it sends the guide-step request, so the
        /// start decision runs once for each login.
        /// </summary>
        public static bool s_newPlayerCheckPoint = false;	//玩家在切换账号过程中，角色的检查状态需要重置
        /// <summary>
        /// Set when normal play starts; nothing in this file clears it.
        /// </summary>
        public static bool isFirstGame = false;

        public override void process()
        {
            BaseManager<WizardInfoManager>.Instance.ReceiveIdList(m_ProtoObj.guideIds);

            if (!s_newPlayerCheckPoint)
            {
                s_newPlayerCheckPoint = true;
                if (!m_ProtoObj.guideIds.Contains(GameDefine.NEW_PLAYER_GAME_GUIDE) && GameDefine.START_WITH_NEW_PLAYER_GUIDE)
                {
                    //开始执行新手引导
                    UIManager.Instance.ShowUI("ui_loading_panel");
                    GameDefine.FIRST_MAP_ENTER_TRIGGER = true;
                    SingleInstance<SingleModeDispatcher>.instance.EnterMap(GameDefine.FIRST_SCENE_POSITION, "113_yindaoditu");
                }
                else
                {
                    //隐藏开始页面
                    UIManager.Instance.EnableBackGround();

                    //开启普通游戏，删除先前逻辑通过场景切换和主角登录初始化怪物创建的简单假怪物
                    if (GameDefine.FIRST_MAP_ENTER_TRIGGER)
                    {
                        BaseManager<CharacterManager>.Instance.RemoveMonster();
                    }
                    GameDefine.FIRST_MAP_ENTER_TRIGGER = false;
                    isFirstGame = true;

                    ProcesserResPlayerInfoMessage.RequestPlayerData();
                    //开始进行服务器数据读取

                    InitPlayerData();
                }
            }
        }

        //主角进入游戏
        void InitPlayerData()
        {
        }
    }
}
