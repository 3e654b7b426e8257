/*
 * Passes the person-click response straight to listeners as an InteractiveStatus event, carrying
 * the whole message object. Nothing is stored by this processer.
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
    /// 人物点击后返回,1没交易，2已申请，3同意交易
    /// </summary>
    public class ProcesserPersonButtonTypeResponse : ProcesserBase<PersonButtonTypeResponse, ProcesserPersonButtonTypeResponse>
    {
        public const Int32 ID = 205111;
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.InteractiveStatus,this.m_ProtoObj);
        }
    }
}
