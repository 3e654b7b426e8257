/*
 * Passes the five-spirit equip response to FiveElementManager, then raises
 * FiveElement_SpiritArray_Equip with the same message object, so listeners get the full response
 * rather than a single field.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 五行精灵阵营装备
    /// </summary>
    public class ProcesserFiveElement_FiveSpiritEquipResponse : ProcesserBase<FiveSpiritEquipResponse, ProcesserFiveElement_FiveSpiritEquipResponse>
    {
        public new const int ID = 227106;
        public override void process()
        {
            FiveElementManager.instance.ReceiveFiveSpiritEquip(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FiveElement_SpiritArray_Equip, m_ProtoObj);
        }
    }
}
