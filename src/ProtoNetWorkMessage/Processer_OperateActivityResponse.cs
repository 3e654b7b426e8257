/*
 * Handles the full operating-activity list reply: VipManager.ReceiveOperateActivityList takes the
 * message, then OperateActivity_List is raised, which is the same event the removal and share
 * replies use.
 */
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Game;
using Util;

namespace ProtoNetWorkMessage
{
    public class Processer_OperateActivityResponse : ProcesserBase<ProtoMessage.OperateActivityResponse, Processer_OperateActivityResponse>
    {
        public const int ID = 150014;

        public Processer_OperateActivityResponse() { }

        public override void process()
        {
            VipManager.Instance.ReceiveOperateActivityList(m_ProtoObj);
            GameEventManager.Instance.OnEvent(GameEventEnum.OperateActivity_List);
        }
    }
}
