/*
 * Updates EquipSlotManager from an EquipmentChangeResponse, then raises Equip_Item with the same
 * message.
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
    /// 装备信息变化
    /// </summary>
    public class ProcesserEquipment_EquipmentChangeResponse : ProcesserBase<EquipmentChangeResponse, ProcesserEquipment_EquipmentChangeResponse>
    {
        public const int ID = 207101;

        public ProcesserEquipment_EquipmentChangeResponse()
        {

        }

        public override void process()
        {
            // The update runs before the event, so an Equip_Item listener that queries
            // EquipSlotManager sees the changed slot rather than the old one.
            BaseManager<EquipSlotManager>.Instance.UpdateEquipment(m_ProtoObj);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Equip_Item, m_ProtoObj);
        }
    }
}
