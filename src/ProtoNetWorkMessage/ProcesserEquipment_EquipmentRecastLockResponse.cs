/*
 * Passes an EquipmentRecastLockResponse to EquipIntensifyManager.ReceiveRecastLock, then raises
 * Equip_RecastLock carrying the same message, with no sound.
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
    /// <summary>
    /// 装备重铸属性锁定
    /// </summary>
    public class ProcesserEquipment_EquipmentRecastLockResponse : ProcesserBase<EquipmentRecastLockResponse, ProcesserEquipment_EquipmentRecastLockResponse>
    {
        public const int ID = 207112;

        public ProcesserEquipment_EquipmentRecastLockResponse()
        {

        }
        public override void process()
        {
            // The manager holds the new lock state before any Equip_RecastLock listener runs.
            BaseManager<EquipIntensifyManager>.Instance.ReceiveRecastLock(m_ProtoObj);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Equip_RecastLock, m_ProtoObj);
        }
    }
}
