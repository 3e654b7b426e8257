/*
 * Delegates the contact-check reply to MentorManager.OnCheckACK, where all handling of the result
 * happens. This processer raises no event.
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
    /// 师徒联系结果检查应答
    /// </summary>
    public class Processer_MentorgContactCheckRespons : ProcesserBase<MentorgContactCheckRespons, Processer_MentorgContactCheckRespons>
    {
        public const Int32 ID = 130005;

        public override void process()
        {
            BaseManager<MentorManager>.Instance.OnCheckACK(m_ProtoObj);
        }
    }

}
