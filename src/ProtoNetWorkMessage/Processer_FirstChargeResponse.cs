/*
 * Handles the first-charge reply: the message is stored through VipManager first, then
 * Recharge_First is raised so listeners see the stored state.
 */
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Game;
using Util;

namespace ProtoNetWorkMessage
{
    public class Processer_FirstChargeResponse : ProcesserBase<ProtoMessage.FirstChargeResponse, Processer_FirstChargeResponse>
    {
        public const int ID = 150005;

        public Processer_FirstChargeResponse() { }

        public override void process()
        {
            VipManager.Instance.ReceiveFirstCharge(m_ProtoObj);
            GameEventManager.Instance.OnEvent(GameEventEnum.Recharge_First);
        }
    }
}
