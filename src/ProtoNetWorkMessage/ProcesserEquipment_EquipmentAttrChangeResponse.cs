/*
 * Gives an EquipmentAttrChangeResponse unchanged to EquipSlotManager.UpdateEquipmentAttr and does
 * nothing more; unlike the equipment-change reply, no GameEventManager event is raised here.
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
    /// <summary>
    /// 属性变更
    /// </summary>
    public class ProcesserEquipment_EquipmentAttrChangeResponse : ProcesserBase<EquipmentAttrChangeResponse, ProcesserEquipment_EquipmentAttrChangeResponse>
    {
        public const int ID = 207002;

        public ProcesserEquipment_EquipmentAttrChangeResponse()
        {

        }
        public override void process()
        {
            BaseManager<EquipSlotManager>.Instance.UpdateEquipmentAttr(m_ProtoObj);
        }

    }
}
