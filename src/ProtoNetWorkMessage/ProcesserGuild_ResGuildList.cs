/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:公会列表响应
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResGuildListMessage
    /// 公会列表响应
    /// </summary>
    public class ProcesserGuild_ResGuildList : Util.Network.NetWorkMessage.ProcesserBase<ResGuildListMessage, ProcesserGuild_ResGuildList>
    {
        /// <summary>
        /// Message number for the guild list response.
        /// </summary>
        public const int ID = 230002;

        public ProcesserGuild_ResGuildList()
        {

        }

        public override void process()
        {
            // Only guildEntitys is passed. Storing it first means the list is in the manager when
            // Guild_List_Update handlers run.
            GuildInfoManager.instance.ReceiveGuildList(this.m_ProtoObj.guildEntitys);
            // Raised with no payload; the list is read back from GuildInfoManager.
            GameEventManager.instance.OnEvent(GameEventEnum.Guild_List_Update);
        }
    }
}
