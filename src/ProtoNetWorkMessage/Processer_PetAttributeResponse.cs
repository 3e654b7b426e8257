/*
 * Applies the pet's new abilities through PetManager.ReceiveAttribute. It then raises
 * Pet_Attr_Update with the pet id, followed by Pet_List_Change, so both the single-pet and list
 * views refresh.
 */
using System;
using Game;
using Util;
using Util.Network.NetWorkMessage;
using ProtoMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 宝宝属性变更返回
    /// </summary>
    public class Processer_PetAttributeResponse : ProcesserBase<PetAttributeResponse,Processer_PetAttributeResponse>
    {
        public const Int32 ID = 235103;
        public override void process()
        {
            BaseManager<PetManager>.instance.ReceiveAttribute(m_ProtoObj.petId,m_ProtoObj.ability);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_Attr_Update,m_ProtoObj.petId);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_List_Change);
        }
    }
}
