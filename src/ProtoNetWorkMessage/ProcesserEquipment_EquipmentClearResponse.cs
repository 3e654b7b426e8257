/*
 * Handles an equipment clear reply: plays the 成功 sound, hands the message to
 * EquipIntensifyManager.ReceiveClear, and raises Equip_PosClear with the same message.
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
    /// 装备属性清洗
    /// </summary>
    public class ProcesserEquipment_EquipmentClearResponse : ProcesserBase<EquipmentClearResponse, ProcesserEquipment_EquipmentClearResponse>
    {
        public const int ID = 207107;

        public ProcesserEquipment_EquipmentClearResponse()
        {

        }
        public override void process()
        {
            AudioHelper.PlaySFXOneShot(AudioOneShotEvent.成功);
            // The manager is updated before the event, so Equip_PosClear listeners that read
            // EquipIntensifyManager see the new state.
            BaseManager<EquipIntensifyManager>.Instance.ReceiveClear(m_ProtoObj);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Equip_PosClear, m_ProtoObj);
        }

    }
}
