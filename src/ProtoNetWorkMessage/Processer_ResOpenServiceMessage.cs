/*
 * Handles the open-service list reply in two ways. An empty openList removes a fixed set of
 * activity types and raises the rush-clear event. Otherwise the list goes to
 * ReceiveNoClearOperateActivityList and the general list event is raised.
 */
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Game;
using Util;
using System.Collections.Generic;

namespace ProtoNetWorkMessage
{
    public class Processer_ResOpenServiceMessage : ProcesserBase<ProtoMessage.ResOpenServiceMessage, Processer_ResOpenServiceMessage>
    {
        public const int ID = 150022;

        public Processer_ResOpenServiceMessage() { }

        public override void process()
        {
            if (m_ProtoObj.openList.Count == 0)//七日狂欢结束时
            {
                // The eight small types 15 through 22 are each passed to ReceiveRemove, the same
                // call the removal reply uses.
                List<int> sevenDayList = new List<int>() { 15, 16, 17, 18, 19, 20, 21, 22 };
                for (int i = 0; i < sevenDayList.Count; i++)
                {
                    VipManager.Instance.ReceiveRemove(sevenDayList[i]);
                }

                GameEventManager.Instance.OnEvent(GameEventEnum.OperateActivity_Rush_Clear);
            }
            else
            {
                VipManager.Instance.ReceiveNoClearOperateActivityList(m_ProtoObj.openList);
                GameEventManager.Instance.OnEvent(GameEventEnum.OperateActivity_List);
            }
        }
    }
}
