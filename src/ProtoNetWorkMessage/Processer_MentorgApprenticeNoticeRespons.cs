/*
 * Passes the apprentice notice message to MentorManager.OnShowMentorTips for handling. This
 * processer itself stores nothing and raises no event.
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
    /// 收徒通告应答
    /// </summary>
    public class Processer_MentorgApprenticeNoticeRespons : ProcesserBase<MentorgApprenticeNoticeRespons, Processer_MentorgApprenticeNoticeRespons>
    {
        public const Int32 ID = 130008;

        public override void process()
        {
            BaseManager<MentorManager>.Instance.OnShowMentorTips(m_ProtoObj);
        }
    }

}
