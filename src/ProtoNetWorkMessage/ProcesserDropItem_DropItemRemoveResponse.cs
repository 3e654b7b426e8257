/*
 * Forwards a DropItemRemoveResponse unchanged to DropItemManager.ReceiveDropItemRemove, with no
 * event raised and no state kept here, so any reaction to the removal comes from that manager.
 */
using Google.Protobuf.Collections;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;
using Game;
using UIFrameWork;

namespace ProtoNetWorkMessage 
{
    public class ProcesserDropItem_DropItemRemoveResponse : ProcesserBase<DropItemRemoveResponse, ProcesserDropItem_DropItemRemoveResponse>
    {
        public const int ID = 208102;

        public ProcesserDropItem_DropItemRemoveResponse()
        {

        }
        public override void process()
        {
            BaseManager<DropItemManager>.Instance.ReceiveDropItemRemove(m_ProtoObj);
        }
    }
}
