/*
 * Hands the head check result to PlayerManager.ReceiveCheckHeadMessage and then raises
 * Head_Check_Update.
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
    /// 更具头像ID返回服务器头像信息
    /// </summary>
    public class ProcesserResCheakHeadSucceedMessage : ProcesserBase<ResCheakHeadSucceedMessage, ProcesserResCheakHeadSucceedMessage>
    {

        public const Int32 ID = 205123;

        public override void process()
        {
            BaseManager<PlayerManager>.Instance.ReceiveCheckHeadMessage(m_ProtoObj);
            // Raised after the manager call, so listeners run only once the manager has handled
            // the message.
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Head_Check_Update);
        }

    }
}
