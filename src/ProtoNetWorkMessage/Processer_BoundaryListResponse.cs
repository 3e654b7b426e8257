/*
 * Passes the boundary collection of a BoundaryListResponse to PlayerManager.ReceiveBoundaryList,
 * then raises Boundary_List with no payload.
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
    public class Processer_BoundaryListResponse : ProcesserBase<BoundaryListResponse, Processer_BoundaryListResponse>
    {
        public const int ID = 234104;

        public Processer_BoundaryListResponse()
        {

        }
        public override void process()
        {
            BaseManager<PlayerManager>.Instance.ReceiveBoundaryList(m_ProtoObj.boundary);
            // With no arguments, listeners must read the list from PlayerManager, which the line
            // above has filled.
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Boundary_List);
        }
    }
}
