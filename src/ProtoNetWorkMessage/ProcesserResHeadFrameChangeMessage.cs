/*
 * Hands the head frame change to PlayerManager.ReceiveHeadFrameChange and then raises
 * Head_Border_Update.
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
    /// 切换头像
    /// </summary>
    public class ProcesserResHeadFrameChangeMessage : ProcesserBase<ResHeadFrameChangeMessage, ProcesserResHeadFrameChangeMessage>
    {
        public const Int32 ID = 205125;
        public override void process()
        {
            BaseManager<PlayerManager>.Instance.ReceiveHeadFrameChange(m_ProtoObj);
            // Raised after the manager call, so border listeners run once the change has been
            // passed on.
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Head_Border_Update);
        }
    }
}
