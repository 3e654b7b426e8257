/*
 * Raises Mentor_MottoCommit when the motto commit reply reports success. A false result raises no
 * event and stores nothing.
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
    /// 提交格言应答
    /// </summary>
    public class Processer_MentorgCommitMottoRespons : ProcesserBase<MentorgCommitMottoRespons, Processer_MentorgCommitMottoRespons>
    {
        public const Int32 ID = 130016;

        public override void process()
        {
            if (m_ProtoObj.result)
            {
                // 提交格言...
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Mentor_MottoCommit);
            }
        }
    }
}
