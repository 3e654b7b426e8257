/*
 * Delegates the mentor summary reply to MentorManager.OnMentorACK and does nothing else with the
 * message.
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
    /// 师徒粗略应答
    /// </summary>
    public class Processer_MentorgRespons : ProcesserBase<MentorgRespons, Processer_MentorgRespons>
    {
        public const Int32 ID = 130002;

        public override void process()
        {
            BaseManager<MentorManager>.Instance.OnMentorACK(m_ProtoObj);
        }
    }

}
