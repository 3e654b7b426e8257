/*
 * Passes the refine response to EquipSlotManager.ReceiveEquipRefine, then raises Equip_Refine
 * carrying the whole message, so listeners can read its fields directly.
 */
using Game;
using ProtoMessage;
using UnityEngine;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 请求装备  炼金返回
    /// </summary>
    public class Processer_EquipmentRefineResponse : ProcesserBase<EquipmentRefineResponse, Processer_EquipmentRefineResponse>
    {
        public new const int ID = 207117;
        
        public override void process()
        {
            EquipSlotManager.Instance.ReceiveEquipRefine(m_ProtoObj);

            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Equip_Refine, m_ProtoObj);

        }
    }
}
