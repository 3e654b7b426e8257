/*
 * Records a breakthrough by id in PlayerManager, shows a MoveTips text looked up with
 * Helper.GetLanguage, then raises Boundary_BreakThrough with the id.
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
    public class Processer_BoundaryBreakThroughResponse : ProcesserBase<BoundaryBreakThroughResponse, Processer_BoundaryBreakThroughResponse>
    {
        public const int ID = 234101;

        public Processer_BoundaryBreakThroughResponse()
        {

        }
        public override void process()
        {
            // Only m_ProtoObj.id is passed on; the manager update comes before both events so
            // their listeners read the new state.
            BaseManager<PlayerManager>.Instance.ReceiveBoundaryBreakThrough(m_ProtoObj.id);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001265));
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Boundary_BreakThrough, m_ProtoObj.id);
        }
    }
}
