/*
 * Handles the share list reply: shareList goes to the same VipManager call the open-service reply
 * uses, followed by the general OperateActivity_List event.
 */
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Game;
using Util;

namespace ProtoNetWorkMessage
{
    public class Processer_ResShareMessage : ProcesserBase<ProtoMessage.ResShareMessage, Processer_ResShareMessage>
    {
        public const int ID = 150021;

        public Processer_ResShareMessage() { }

        public override void process()
        {
            VipManager.Instance.ReceiveNoClearOperateActivityList(m_ProtoObj.shareList);
            GameEventManager.Instance.OnEvent(GameEventEnum.OperateActivity_List);
        }
    }
}
