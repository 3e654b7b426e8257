/*
 * Handles a recast reply in three steps: the 成功 sound plays, EquipIntensifyManager.ReceiveRecast
 * takes the message, and Equip_Recast is raised with it.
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
    /// 装备重铸
    /// </summary>
    public class ProcesserEquipment_EquipmentRecastResponse : ProcesserBase<EquipmentRecastResponse, ProcesserEquipment_EquipmentRecastResponse>
    {
        public const int ID = 207109;

        public ProcesserEquipment_EquipmentRecastResponse()
        {

        }

        public override void process()
        {
            // The sound plays before the manager call with no status field checked, unlike the
            // IntensifyUpResponse handler, which picks its sound from status.
            AudioHelper.PlaySFXOneShot(AudioOneShotEvent.成功);
            BaseManager<EquipIntensifyManager>.Instance.ReceiveRecast(m_ProtoObj);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Equip_Recast, m_ProtoObj);
        }

    }
}
