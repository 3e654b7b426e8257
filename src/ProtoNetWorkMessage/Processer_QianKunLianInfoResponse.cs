/*
 * Forwards the QianKunLian info message unchanged as the payload of its update event; nothing is
 * stored here, so listeners must keep what they need.
 */
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Network.NetWorkMessage;
using Util.Network;
using Game;
using SingleMode;
using UIFrameWork;

namespace ProtoNetWorkMessage
{
    public class Processer_QianKunLianInfoResponse : ProcesserBase<QianKunLianInfoResponse, Processer_QianKunLianInfoResponse>
    {
        public const int ID = 2041168;

        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_QianKunLianInfo, m_ProtoObj);
        }
    }
}
