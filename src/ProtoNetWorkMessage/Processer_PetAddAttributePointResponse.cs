/*
 * Passes the pet attribute point reply to PetManager.ReceiveAttrPoint, then raises
 * Pet_AttrPoint_Update with the pet id so listeners can target that one pet.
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
    /// 宝宝加点返回
    /// </summary>
    public class Processer_PetAddAttributePointResponse : ProcesserBase<PetAddAttributePointResponse, Processer_PetAddAttributePointResponse>
    {
        public const Int32 ID = 235104;
        public override void process()
        {
            BaseManager<PetManager>.instance.ReceiveAttrPoint(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_AttrPoint_Update, m_ProtoObj.petId);
        }
    }
}
