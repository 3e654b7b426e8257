/*
 * Passes the polish-save response to EquipSlotManager.ReceivePolishSave, then raises
 * Equip_Polish_Save with the whole message; unlike the polish handler, it plays no sound.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 请求装备  打磨保存
    /// </summary>
    public class Processer_EquipmentNirvanaSaveResponse : ProcesserBase<EquipmentNirvanaSaveResponse, Processer_EquipmentNirvanaSaveResponse>
    {
        public new const int ID = 207119;
        
        public override void process()
        {
            EquipSlotManager.Instance.ReceivePolishSave(m_ProtoObj);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Equip_Polish_Save, m_ProtoObj);

        }
    }
}
