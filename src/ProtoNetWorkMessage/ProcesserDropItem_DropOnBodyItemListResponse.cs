/*
 * Forwards a DropOnBodyItemListResponse unchanged to DropItemManager.ReceiveDropItemLocalList; no
 * event is raised here, so anything that must react to the list depends on that manager.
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
    /// 角色掉落物列表 3点
    /// </summary>
    public class ProcesserDropItem_DropOnBodyItemListResponse : ProcesserBase<DropOnBodyItemListResponse, ProcesserDropItem_DropOnBodyItemListResponse>
    {
        public const int ID = 208104;

        public ProcesserDropItem_DropOnBodyItemListResponse()
        {

        }
        public override void process()
        {
            BaseManager<DropItemManager>.Instance.ReceiveDropItemLocalList(m_ProtoObj);
        }
    }
}
