/*
 * Gives a BillingsrResponse to GamePay.ReceiveCreateOrder, then raises CreateOrder with the same
 * message.
 */
using Google.Protobuf.Collections;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Network;
using Util.Network.NetWorkMessage;
using Game;
namespace ProtoNetWorkMessage
{
    public class Processer_BillingsrResponse : ProcesserBase<BillingsrResponse, Processer_BillingsrResponse>
    {
        public const int ID = 140002;

        public Processer_BillingsrResponse()
        {

        }
        public override void process()
        {
            // GamePay takes the order before CreateOrder listeners run, so anything they read from
            // GamePay already reflects this reply.
            SingleInstance<GamePay>.instance.ReceiveCreateOrder(m_ProtoObj);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.CreateOrder, m_ProtoObj);
        }
    }
}
