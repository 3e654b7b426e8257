/*
 * Hands the whole ResInviteTeamMessage to TeamInfoManager.ReceiveInviteTeam without reading any
 * field.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;
using UI;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// [服务器-> 客户端] 返回邀请入队 
    /// </summary>
    public class ProcesserRelation_ResInviteTeam : ProcesserBase<ResInviteTeamMessage, ProcesserRelation_ResInviteTeam>
    {
        public const int ID = 217909;
        public override void process()
        {
            TeamInfoManager.instance.ReceiveInviteTeam(m_ProtoObj);
        }
    }
}
