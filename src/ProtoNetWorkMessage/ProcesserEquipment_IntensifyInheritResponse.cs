/*
 * Applies the intensify-inherit response to EquipIntensifyManager, then raises a general
 * Equip_Intensify event and an Equip_Inherit_Result event that carries the whole message.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 装备  强化  继承
    /// </summary>
    public class ProcesserEquipment_IntensifyInheritResponse : ProcesserBase<IntensifyInheritResponse, ProcesserEquipment_IntensifyInheritResponse>
    {
        public new const int ID = 209108;
        
        public override void process()
        {
            // The manager receives the message before either event is raised.
            EquipIntensifyManager.Instance.ReceiveIntensifyInheritResponse(m_ProtoObj);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Equip_Intensify);

            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Equip_Inherit_Result, m_ProtoObj);

        }
    }
}
