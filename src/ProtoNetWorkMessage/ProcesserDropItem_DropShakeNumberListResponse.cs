/*
 * Forwards a DropShakeNumberListResponse unchanged to DropItemManager.ReceiveDropItemDemandList;
 * nothing is stored and no event is raised, so that manager call is the only action taken on the
 * message here.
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
    public class ProcesserDropItem_DropShakeNumberListResponse : ProcesserBase<DropShakeNumberListResponse, ProcesserDropItem_DropShakeNumberListResponse>
    {
        public const int ID = 208105;

        public ProcesserDropItem_DropShakeNumberListResponse()
        {

        }

        public override void process()
        {
            BaseManager<DropItemManager>.Instance.ReceiveDropItemDemandList(m_ProtoObj);
        }
    }
}
