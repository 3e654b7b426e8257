/*
 * Replaces the whole mentor record list for the message's type and then raises UpdateMentorList.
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
    /// 师徒数据更新应答
    /// </summary>
    public class Processer_MentorgUpdateRespons : ProcesserBase<MentorgUpdateRespons, Processer_MentorgUpdateRespons>
    {
        public const Int32 ID = 130012;
        public override void process()
        {
            var mentorDic = BaseManager<MentorManager>.Instance.mentorList;
            // A missing type gets a new key first, so every type the server sends ends up stored,
            // unlike the single-record reply, which only logs unknown types.
            if (!mentorDic.ContainsKey(m_ProtoObj.type))
            {
                BaseManager<MentorManager>.Instance.mentorList.Add(m_ProtoObj.type, null);
            }
            BaseManager<MentorManager>.Instance.mentorList[m_ProtoObj.type] = m_ProtoObj.mentorRecordList;
           // 师徒数据更新
           SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.UpdateMentorList);
        }
    }
}
