/*
 * Keeps the server line list and the current line number for the current map, as stored through
 * the two Receive methods and read back by the getters. The two Request methods send a line-list
 * query or a line-switch request over TCP. Before a switch request is sent, it passes a chain of
 * local checks, and any failing check shows a tip and stops the request.
 */
using AI;
using ProtoMessage;
using System.Collections.Generic;
using Util;
using Util.Network;
//地图分线信息管理
namespace Game
{
    public class NetWorkInfoManager : BaseManager<NetWorkInfoManager>
    {
        #region 初始化及释放
        public NetWorkInfoManager()
        {
        }

        public override void Init()
        {

        }
        public override void Dispose()
        {

        }
        public override void Free()
        {

        }
        #endregion

        //当前分线序号
        int curLine=0;

        //当前地图分线数据
        List<LineInfo> curMaplines=new List<LineInfo>();

        //返回当前分线序号
        public string GetCurrentLineName()
        {
            // Passes the line number as the only format argument to the localized text with id
            // 1350202.
            return string.Format(Helper.GetLanguage(1350202), curLine.ToString());
        }

          //返回当前分线
        public int GetCurrentLine()
        {
            // Stays 0 until ReceiveMaplineChange sets it; ReceiveMapLineList does not touch it.
            return curLine;
        }

        //返回当前序列数据
        public List<LineInfo> GetLineInfoList()
        {
            // Returns the stored list instance itself, so callers share it with this manager.
            return curMaplines;
        }

        /// <summary>
        /// 接收当前地图的分线数据
        /// </summary>
        /// <param name="list"></param>
        public void ReceiveMapLineList(List<LineInfo> list)
        {
            // Keeps the caller's list reference rather than a copy, and leaves curLine as it was.
            curMaplines = list;
        }

        /// <summary>
        /// 接收切换分线的数据
        /// </summary>
        /// <param name="list"></param>
        /// <param name="line"></param>
        public void ReceiveMaplineChange(List<LineInfo> list,int line)
        {
            curMaplines = list;
            curLine = line;
        }


        /// <summary>
        /// 地图分线数据请求
        /// </summary>
        public void RequestLineInfoList()
        {
            MapLineInfoRequest request = new MapLineInfoRequest();
            TCPConnection.instance.Send(request.msgID, request);
        }

        /// <summary>
        /// 切换分线请求
        /// </summary>
        /// <param name="targetLine"></param>
        public void RequestChangeLineRequest(int targetLine)
        {
            //战斗状态屏蔽
            if (MainCharacterBase.instance.mInfo.FightState)
            {
                // The checks run in this fixed order and only the first failing one shows its
                // MoveTips text before returning, so a player who is both fighting and dead sees
                // only the fight message.
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(1350204));
                return;
            }
            //pk状态屏蔽
            if (PKInfoManager.instance.IsInDuelState || PKInfoManager.instance.currentPkMode != PK_Model.PEACE_MODEL)
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(1350205));
                return;
            }
            //当前场景模式屏蔽
            if (SceneManager.instance.CurScene != null && SceneManager.instance.CurSceneType != ProtoMessage.Map_Type.Normal_Map)
            {
                // The map-type check is skipped while CurScene is null, so having no scene does
                // not block the switch.
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(1350207));
                return;
            }
            //角色死亡状态
            if (MainCharacterBase.instance.mInfo.isDead == true)
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(1350208));
                return;
            }
            //附近BOSS存在
            var nearestBoss = CharacterManager.instance.GetNearestBoss();
            if (nearestBoss!=null)
            {
                // The boss's name fills the format argument, so the tip names the boss that blocks
                // the switch.
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, string.Format(Helper.GetLanguage(1350209),  nearestBoss.m_info.Name));
                return;
            }
            //未组队或是队长时，非空闲状态（如挂机）请求切换分线会报错
            if (!TeamInfoManager.instance.HasJoinedTeam() || TeamInfoManager.instance.IsCaptain())
            {
                // Team members who are not captain skip this check; for a solo player or the
                // captain, any state other than the three idle variants blocks the request.
                CharacterStateType type = MainCharacterBase.instance.GetState();
                if (type != CharacterStateType.IDLE_STATE && type != CharacterStateType.MOUNT_IDLE_STATE && type != CharacterStateType.WING_IDLE_STATE)
                {
                    GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(1350206));
                    //切换回自动挂机
                    MainCharacterAIHelper.instance.AIRecoverNone(1);
                    return;
                }
            }

            // Reaching here means every check passed; targetLine is sent as given.
            ChangeLineRequest request = new ChangeLineRequest();
            request.line = targetLine;
            TCPConnection.instance.Send(request.msgID, request);
        }

    }
}
