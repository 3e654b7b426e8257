/*
 * Records a reward-buy reply by id in PlayerManager, shows a MoveTips text looked up with
 * Helper.GetLanguage, and raises Boundary_GetRewardBuy with the id.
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
    public class Processer_BoundaryGetRewardBuyResponse : ProcesserBase<BoundaryGetRewardBuyResponse, Processer_BoundaryGetRewardBuyResponse>
    {
        public const int ID = 234103;

        public Processer_BoundaryGetRewardBuyResponse()
        {

        }
        public override void process()
        {
            // Same three-step order as the plain reward reply; only the language key and the event
            // differ.
            BaseManager<PlayerManager>.Instance.ReceiveBoundaryGetRewardBuy(m_ProtoObj.id);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(8180354));
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Boundary_GetRewardBuy, m_ProtoObj.id);
        }
    }
}
