/*
 * Passes a whole DropItemListResponse straight to DropItemManager.ReceiveDropItemList; nothing
 * else happens here and no state is kept.
 */
using Google.Protobuf.Collections;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;
using Game;

namespace ProtoNetWorkMessage 
{
    public class ProcesserDropItem_DropItemListResponse : ProcesserBase<DropItemListResponse, ProcesserDropItem_DropItemListResponse>
    {
        public const int ID = 208101;

        public ProcesserDropItem_DropItemListResponse()
        {

        }

        public override void process()
        {
            BaseManager<DropItemManager>.Instance.ReceiveDropItemList(m_ProtoObj);
        }
    }
}
