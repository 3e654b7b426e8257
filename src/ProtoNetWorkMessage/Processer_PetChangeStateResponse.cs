/*
 * Applies state changes through PetManager.ReceivePetChangeState, raises one Pet_List_Change, and
 * then raises one Pet_ChangeState event per entry in changeState.
 */
using System;
using Game;
using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 宝宝状态变更返回
    /// </summary>
    public class Processer_PetChangeStateResponse : ProcesserBase<PetChangeStateResponse, Processer_PetChangeStateResponse>
    {
        public const Int32 ID = 235108;
        public override void process()
        {
            BaseManager<PetManager>.instance.ReceivePetChangeState(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_List_Change);
            // Per-pet events come after the list event; an empty changeState list raises only the
            // list event.
            foreach (var item in m_ProtoObj.changeState)
            {
                SingleInstance<GameEventManager>.instance.OnEvent<long>(GameEventEnum.Pet_ChangeState, item.petId);
            }
        }
    }
}
