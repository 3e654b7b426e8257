/*
 * Passes an EquipmentClearSaveResponse to EquipIntensifyManager.ReceiveClearSave, then raises
 * Equip_PosClear_Save with it; unlike the clear reply, no sound is played.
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
    /// 装备属性清洗替换
    /// </summary>
    public class ProcesserEquipment_EquipmentClearSaveResponse : ProcesserBase<EquipmentClearSaveResponse, ProcesserEquipment_EquipmentClearSaveResponse>
    {
        public const int ID = 207108;

        public ProcesserEquipment_EquipmentClearSaveResponse()
        {

        }

        public override void process()
        {
            // Kept ahead of the event so that listeners reading the manager see the saved result.
            BaseManager<EquipIntensifyManager>.Instance.ReceiveClearSave(m_ProtoObj);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Equip_PosClear_Save, m_ProtoObj);
        }

    }
}
