/*
 * Handles one updated operating activity: its list is sorted, then it is passed to VipManager and
 * to event listeners.
 */
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Game;
using Util;
using System;

namespace ProtoNetWorkMessage
{
    public class Processer_OperateActivityOneResponse : ProcesserBase<ProtoMessage.OperateActivityOneResponse, Processer_OperateActivityOneResponse>
    {
        public const int ID = 150016;

        public Processer_OperateActivityOneResponse() { }

        public override void process()
        {
            // The list is sorted in place by ascending modelID, so 30, 10, 20 becomes 10, 20, 30
            // for both VipManager and the event payload.
            m_ProtoObj.operateActivity.activityList.Sort((x, y) => x.modelID.CompareTo(y.modelID));
            VipManager.Instance.ReceiveOperateActivityOne(m_ProtoObj.operateActivity);
            GameEventManager.Instance.OnEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, m_ProtoObj.operateActivity);

        }
    }
}
