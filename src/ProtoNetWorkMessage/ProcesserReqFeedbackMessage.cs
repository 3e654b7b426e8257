/*
 * Declares the processer for the feedback message. Its process body is empty, so receiving this
 * message changes no client state and raises no event.
 */
using System;
using Game;
using UIFrameWork;
using ProtoMessage;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 反馈消息
    /// </summary>
    public class ProcesserReqFeedbackMessage : ProcesserBase<ReqFeedbackMessage, ProcesserReqFeedbackMessage>
    {
        public const Int32 ID = 205126;
        public override void process()
        {
           
        }
    }
}
