/*
 * Hands the default point settings to PetManager.ReceiveAttributePointDefault and then raises
 * Pet_AddPoint_Get with the whole message attached for listeners.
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
    /// 获取赋点默认设置返回
    /// </summary>
    public class Processer_PetAttributePointDefaultResponse : ProcesserBase<PetAttributePointDefaultResponse, Processer_PetAttributePointDefaultResponse>
    {
        public const Int32 ID = 235128;
        public override void process()
        {
            BaseManager<PetManager>.instance.ReceiveAttributePointDefault(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_AddPoint_Get, m_ProtoObj);
        }
    }
}
