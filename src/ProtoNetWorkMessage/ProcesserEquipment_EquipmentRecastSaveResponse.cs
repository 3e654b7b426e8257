/*
 * Passes an EquipmentRecastSaveResponse to EquipIntensifyManager.ReceiveRecastSave, then raises
 * Equip_RecastSave with the same message; no sound plays.
 */
using Google.Protobuf.Collections;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Network;
using Util.Network.NetWorkMessage;
using Game;
using UIFrameWork;

namespace ProtoNetWorkMessage 
{
    /// <summary>
    /// 重铸替换保存
    /// </summary>
    public class ProcesserEquipment_EquipmentRecastSaveResponse : ProcesserBase<EquipmentRecastSaveResponse, ProcesserEquipment_EquipmentRecastSaveResponse>
    {
        public const int ID = 207110;

        public ProcesserEquipment_EquipmentRecastSaveResponse()
        {

        }
        public override void process()
        {
            // Runs before the event so an Equip_RecastSave listener reading the manager sees the
            // saved recast rather than the old one.
            BaseManager<EquipIntensifyManager>.Instance.ReceiveRecastSave(m_ProtoObj);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Equip_RecastSave, m_ProtoObj);
        }

    }
}
