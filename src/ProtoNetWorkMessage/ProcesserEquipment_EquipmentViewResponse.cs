/*
 * Raises Equip_Preview with the whole EquipmentViewResponse and stores nothing, so the preview
 * data exists only in the event arguments and a listener that needs it later must keep its own
 * reference.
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
    /// 装备预览
    /// </summary>
    public class ProcesserEquipment_EquipmentViewResponse : ProcesserBase<EquipmentViewResponse, ProcesserEquipment_EquipmentViewResponse>
    {
        public const int ID = 207111;

        public ProcesserEquipment_EquipmentViewResponse()
        {

        }
        public override void process()
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Equip_Preview, m_ProtoObj);
        }
    }
}
