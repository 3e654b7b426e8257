/*
 * Adds the pet carried in the reply through PetManager.ReceivePetAdd, then raises Pet_List_Change
 * so list views refresh after the addition.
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
    /// 宝宝添加返回
    /// </summary>
    public class Processer_PetAddResponse : ProcesserBase<PetAddResponse, Processer_PetAddResponse>
    {
        public const Int32 ID = 235117;
        public override void process()
        {
            BaseManager<PetManager>.instance.ReceivePetAdd(m_ProtoObj.petInfo);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_List_Change);
        }
    }
}
