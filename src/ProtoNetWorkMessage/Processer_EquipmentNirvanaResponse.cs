/*
 * Handles the equipment polish result. It plays a success sound for status 1 or a failure sound
 * for status 2, then always updates EquipSlotManager and raises Equip_Polish with the whole
 * message.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 请求装备  打磨
    /// </summary>
    public class Processer_EquipmentNirvanaResponse : ProcesserBase<EquipmentNirvanaResponse, Processer_EquipmentNirvanaResponse>
    {
        public new const int ID = 207118;

        public override void process()
        {
            // Any other status plays no sound but still reaches the manager and the event.
            if (m_ProtoObj.status == 1)
            {
                AudioHelper.PlaySFXOneShot(AudioOneShotEvent.成功);
            }
            else if (m_ProtoObj.status == 2)
            {
                AudioHelper.PlaySFXOneShot(AudioOneShotEvent.失败);
            }

            EquipSlotManager.Instance.ReceivePolish(m_ProtoObj);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Equip_Polish, m_ProtoObj);

        }
    }
}
