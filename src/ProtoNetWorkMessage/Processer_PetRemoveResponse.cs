/*
 * Removes the pet through PetManager.ReceivePetRemove, then raises Pet_Remove followed by
 * Pet_List_Change, both after the removal has been passed on.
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
    /// 宝宝删除返回
    /// </summary>
    public class Processer_PetRemoveResponse : ProcesserBase<PetRemoveResponse, Processer_PetRemoveResponse>
    {
        public const Int32 ID = 235109;
        public override void process()
        {
            BaseManager<PetManager>.instance.ReceivePetRemove(m_ProtoObj.petId);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_Remove);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_List_Change);
        }
    }
}
