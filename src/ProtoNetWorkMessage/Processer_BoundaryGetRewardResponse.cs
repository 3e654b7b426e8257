/*
 * Records a reward claim by id in PlayerManager, shows a MoveTips text from Helper.GetLanguage,
 * then raises Boundary_GetReward with the id.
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
    public class Processer_BoundaryGetRewardResponse : ProcesserBase<BoundaryGetRewardResponse, Processer_BoundaryGetRewardResponse>
    {
        public const int ID = 234102;

        public Processer_BoundaryGetRewardResponse()
        {

        }
        public override void process()
        {
            // The manager is updated first, so the tip and the Boundary_GetReward listeners see
            // the claimed state.
            BaseManager<PlayerManager>.Instance.ReceiveBoundaryGetReward(m_ProtoObj.id);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(8180142));
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Boundary_GetReward, m_ProtoObj.id);
        }
    }
}
