/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:修改公会权限返回
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResUpdateGuildJurisdictionMessage
    /// 修改公会权限返回
    /// </summary>
    public class ProcesserGuild_ResUpdateGuildJurisdictionMessage : Util.Network.NetWorkMessage.ProcesserBase<ResUpdateGuildJurisdictionMessage, ProcesserGuild_ResUpdateGuildJurisdictionMessage>
    {
        /// <summary>
        /// Message number for the result of changing guild permissions.
        /// </summary>
        public const int ID = 230016;

        public ProcesserGuild_ResUpdateGuildJurisdictionMessage()
        {

        }

        public override void process()
        {
            // Only status is sent, as an int. The stored permissions are not touched here; they
            // change through the permission response that GuildInfoManager stores.
            GameEventManager.Instance.OnEvent<int>(GameEventEnum.Guild_Permission_Update_Result, this.m_ProtoObj.status);
        }
    }
}
