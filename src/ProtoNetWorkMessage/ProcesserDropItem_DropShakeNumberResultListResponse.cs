/*
 * Logs receipt of a DropShakeNumberResultListResponse, then gives it unchanged to
 * DropItemManager.ReceiveDropItemDemandResultList; no event is raised here.
 */
using Google.Protobuf.Collections;
using ProtoMessage;
using UnityEngine;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;
using Game;

namespace ProtoNetWorkMessage 
{
    /// <summary>
    /// 摇摇乐掉落
    /// </summary>
    public class ProcesserDropItem_DropShakeNumberResultListResponse : ProcesserBase<DropShakeNumberResultListResponse, ProcesserDropItem_DropShakeNumberResultListResponse>
    {
        public const int ID = 208107;

        public ProcesserDropItem_DropShakeNumberResultListResponse()
        {

        }
        public override void process()
        {
            // The log runs before the manager call, so it appears even if that call throws.
            Debug.Log("收到DropShakeNumberResultListResponse消息");
            BaseManager<DropItemManager>.Instance.ReceiveDropItemDemandResultList(m_ProtoObj);
        }
    }
}
