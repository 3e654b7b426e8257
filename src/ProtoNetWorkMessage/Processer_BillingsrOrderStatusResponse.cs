/*
 * Raises QueryOrder with the whole BillingsrOrderStatusResponse; no manager is updated here, so
 * the order status reaches other code only through that event's arguments.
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
    public class Processer_BillingsrOrderStatusResponse : ProcesserBase<BillingsrOrderStatusResponse, Processer_BillingsrOrderStatusResponse>
    {
        public const int ID = 140007;

        public Processer_BillingsrOrderStatusResponse()
        {

        }
        public override void process()
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.QueryOrder, m_ProtoObj);
        }
    }
}
