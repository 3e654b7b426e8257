/*
 * Reacts to the intensify-awaken change response by raising an event and, for positive values
 * only, opening the awaken panel.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 装备  强化  觉醒状态变化 结果
    /// </summary>
    public class ProcesserEquipment_IntensifyAwakenChangeResponse : ProcesserBase<IntensifyAwakenChangeResponse, ProcesserEquipment_IntensifyAwakenChangeResponse>
    {
        public new const int ID = 209109;

        public override void process()
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Equip_Intensify_Awaken, m_ProtoObj.intensifyAwaken);

            // A value of 0 raises only the event. A value of 3 also opens ui_equip_awake_panel,
            // passing 3.
            if (m_ProtoObj.intensifyAwaken > 0)
            {
                UIManager.Instance.ShowUI("ui_equip_awake_panel", m_ProtoObj.intensifyAwaken);
            }

        }
    }
}
