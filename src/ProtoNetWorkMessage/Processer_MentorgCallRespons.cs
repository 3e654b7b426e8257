/*
 * Replaces one mentor record inside the stored list for the message's type, matching by pid, and
 * raises UpdateMentorList after the replacement.
 */
using System;
using System.Collections.Generic;
using Game;
using Util;
using Util.Network.NetWorkMessage;
using ProtoMessage;
using Util.SingleInstance;
using UnityEngine;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 师徒消息回复应答
    /// </summary>
    public class Processer_MentorgCallRespons : ProcesserBase<MentorgCallRespons, Processer_MentorgCallRespons>
    {
        public const Int32 ID = 130014;

        public override void process()
        {
            var mentorDic = BaseManager<MentorManager>.Instance.mentorList;
            // An unknown type is only logged; no entry is created for it.
            if (mentorDic.ContainsKey(m_ProtoObj.type))
            {
                List<ProtoMessage.Mentor> mentorList = mentorDic[m_ProtoObj.type];
                for (int i = 0; i < mentorList.Count; i++)
                {
                    if (mentorList[i].pid == m_ProtoObj.modifyMentor.pid)
                    {
                        // Swaps in the message's object. The loop returns at the first match, so
                        // only one record with that pid is replaced, and no event is raised when
                        // none matches.
                        mentorList[i] = m_ProtoObj.modifyMentor;
                        // 师徒数据更新
                        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.UpdateMentorList);
                        return;
                    }
                }
            }
            else
            {
                Debug.Log(String.Format("师徒列表不存在服务器发来的type:{0},严重不合法", m_ProtoObj.type));
            }

        }
    }
}
