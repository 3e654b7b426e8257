/*
 * Passes only the intensifyInfo field of an IntensifyInfoResponse to EquipIntensifyManager, then
 * raises Equip_Intensify with no arguments.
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
    /// 获取铸魂信息
    /// </summary>
    public class ProcesserEquipment_IntensifyInfoResponse : ProcesserBase<IntensifyInfoResponse, ProcesserEquipment_IntensifyInfoResponse>
    {
        public const int ID = 209110;

        public ProcesserEquipment_IntensifyInfoResponse()
        {

        }

        public override void process()
        {
            BaseManager<EquipIntensifyManager>.Instance.ReceiveIntensifyInfo(m_ProtoObj.intensifyInfo);
            // Carries no payload, so a listener can get the info only from EquipIntensifyManager,
            // which the line above has already updated.
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Equip_Intensify);
        }

    }
}
