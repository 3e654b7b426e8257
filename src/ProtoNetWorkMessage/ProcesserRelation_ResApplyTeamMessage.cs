/*
 * Passes applyId and captainId from the received ResApplyTeamMessage to
 * TeamInfoManager.ReceiveBecomeCaptainRequest, which does all the handling.
 */
using ProtoMessage;
using Game;
using Util.Network.NetWorkMessage;
using Util;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// [服务器-> 客户端] 申请成为队长
    /// </summary>
    public class ProcesserRelation_ResApplyTeamMessage : ProcesserBase<ResApplyTeamMessage, ProcesserRelation_ResApplyTeamMessage>
    {
        public const int ID = 217119;

        public override void process()
        {
            TeamInfoManager.instance.ReceiveBecomeCaptainRequest(m_ProtoObj.applyId, m_ProtoObj.captainId);
        }
    }
}
