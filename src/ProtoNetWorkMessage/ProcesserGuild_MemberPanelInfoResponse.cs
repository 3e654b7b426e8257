/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:公会成员列表-指定玩家信息回复
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// MemberPanelInfoResponse
    /// 公会成员列表-指定玩家信息回复
    /// </summary>
    public class ProcesserGuild_MemberPanelInfoResponse : Util.Network.NetWorkMessage.ProcesserBase<MemberPanelInfoResponse, ProcesserGuild_MemberPanelInfoResponse>
    {
        /// <summary>
        /// Message number for the reply that carries one chosen member's panel info.
        /// </summary>
        public const int ID = 230062;

        public ProcesserGuild_MemberPanelInfoResponse()
        {

        }

        public override void process()
        {
            // No client state is written. The response itself is the payload, typed explicitly as
            // MemberPanelInfoResponse, so handlers of Guild_Members_PanelInfo get the full
            // message.
            GameEventManager.Instance.OnEvent<MemberPanelInfoResponse>(GameEventEnum.Guild_Members_PanelInfo, this.m_ProtoObj);
        }
    }
}
