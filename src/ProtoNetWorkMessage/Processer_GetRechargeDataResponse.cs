using Google.Protobuf.Collections;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Network;
using Util.Network.NetWorkMessage;
using Game;

namespace ProtoNetWorkMessage
{
    public class Processer_GetRechargeDataResponse : ProcesserBase<GetRechargeDataResponse, Processer_GetRechargeDataResponse>
    {
        public const int ID = 140009;

        public Processer_GetRechargeDataResponse()
        {

        }
        /// <summary>
        /// The message must be stored first, because RechargeUpdate carries no payload and
        /// listeners read RechargeDataManager.jalvonor.
        /// </summary>
        public override void process()
        {
            BaseManager<RechargeDataManager>.Instance.jalvonor = m_ProtoObj;
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.RechargeUpdate);
        }
    }
}
