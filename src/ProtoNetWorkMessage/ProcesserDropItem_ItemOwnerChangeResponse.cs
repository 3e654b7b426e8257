/*
 * Forwards a DropItemOwnerChangeResponse unchanged to DropItemManager.ReceiveOwnerChangeResponse;
 * no event is raised and no state is kept here, so the owner switch takes effect only through that
 * manager.
 */
using Google.Protobuf.Collections;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;
using Game;

namespace ProtoNetWorkMessage 
{
    /// <summary>
    /// 掉落物归属者切换
    /// </summary>
    public class ProcesserDropItem_ItemOwnerChangeResponse : ProcesserBase<DropItemOwnerChangeResponse, ProcesserDropItem_ItemOwnerChangeResponse>
    {
        public const int ID = 208103;

        public ProcesserDropItem_ItemOwnerChangeResponse()
        {

        }
        public override void process()
        {
            BaseManager<DropItemManager>.Instance.ReceiveOwnerChangeResponse(m_ProtoObj);
        }


     }
}
