/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:建筑列表响应
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResArchitectureListMessage
    /// 建筑列表响应 
    /// </summary>
    public class ProcesserGuild_ResArchitectureListMessage : Util.Network.NetWorkMessage.ProcesserBase<ResArchitectureListMessage, ProcesserGuild_ResArchitectureListMessage>
    {
        /// <summary>
        /// Message number for the guild building list response.
        /// </summary>
        public const int ID = 230010;

        public ProcesserGuild_ResArchitectureListMessage()
        {

        }

        public override void process()
        {
            // Only the architectures field is passed on. The manager is filled before the event is
            // raised, so the update that follows reads the current list.
            GuildInfoManager.Instance.ReceiveBuildingList(this.m_ProtoObj.architectures);
            // No payload is sent; listeners read the buildings back from GuildInfoManager.
            GameEventManager.Instance.OnEvent(GameEventEnum.Guild_Buildings_Update);
        }
    }
}
