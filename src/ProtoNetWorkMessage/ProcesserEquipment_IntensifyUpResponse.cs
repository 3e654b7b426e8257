/*
 * Handles an IntensifyUpResponse: EquipIntensifyManager takes it, Equip_Intensify is raised bare,
 * Equip_Intensify_Result is raised with status, and status then picks the sound.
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
    /// 铸魂返回消息
    /// </summary>
    public class ProcesserEquipment_IntensifyUpResponse : ProcesserBase<IntensifyUpResponse, ProcesserEquipment_IntensifyUpResponse>
    {
        public const int ID = 209104;

        public ProcesserEquipment_IntensifyUpResponse()
        {

        }

        public override void process()
        {
            // Stored first so that listeners of the bare Equip_Intensify read fresh data from the
            // manager.
            BaseManager<EquipIntensifyManager>.Instance.ReceiveIntensifyUpResponse(m_ProtoObj);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Equip_Intensify);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Equip_Intensify_Result, m_ProtoObj.status);
            // status 1 plays 成功 and 2 plays 失败; any other value, such as 0, plays nothing, though
            // both events above have still fired.
            if (m_ProtoObj.status == 1)
            {
                AudioHelper.PlaySFXOneShot(AudioOneShotEvent.成功);
            }
            else if (m_ProtoObj.status == 2)
            {
                AudioHelper.PlaySFXOneShot(AudioOneShotEvent.失败);
            }

        }

    }
}
