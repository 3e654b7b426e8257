/*
 * Forwards the interaction status-check response unchanged to GameEventManager as an
 * InteractiveCheck event. Listeners receive the message object itself and do all interpretation.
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
    /// 人物状态校验通知，放弃或拒绝喊他做另外的操作
    /// </summary>
    public class ProcesserPersonButtonTypeClickResponse : ProcesserBase<PersonButtonTypeClickResponse, ProcesserPersonButtonTypeClickResponse>
    {
        public const Int32 ID = 205117;
        public override void process()
        {
           SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.InteractiveCheck, this.m_ProtoObj);
        }
    }
}
