/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:我的公会信息响应
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResMyGuildMessage
    /// 我的公会信息响应
    /// </summary>
    public class ProcesserGuild_ResMyGuildMessage : Util.Network.NetWorkMessage.ProcesserBase<ResMyGuildMessage, ProcesserGuild_ResMyGuildMessage>
    {
        /// <summary>
        /// Message number for the own guild info response.
        /// </summary>
        public const int ID = 230006;

        public ProcesserGuild_ResMyGuildMessage()
        {

        }

        public override void process()
        {
            // The whole message goes to the manager first, so the event raised next finds the
            // updated own-guild data, including the entity that other handlers read.
            GuildInfoManager.instance.ReceiveMyGuildInfo(this.m_ProtoObj);
            // 数据变化，刷新界面
            GameEventManager.instance.OnEvent(GameEventEnum.Guild_Self_Update);
        }
    }
}
