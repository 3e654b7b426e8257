/*
 * Turns followState into a bool, where 1 is true and any other value is false. It broadcasts that
 * bool through Team_Follow, and listeners do the actual work.
 */
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// [服务器-> 客户端] 跟随状态改变
    /// </summary>
    public class ProcesserRelation_ResCancelFollowMessage : ProcesserBase<ResCancelFollowMessage, ProcesserRelation_ResCancelFollowMessage>
    {
        public const int ID = 217123;
        public override void process()
        {
            bool _followstate = m_ProtoObj.followState == 1;
            GameEventManager.Instance.OnEvent<bool>(GameEventEnum.Team_Follow, _followstate);
        }
    }
}
