/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 16:21:49
/// Description:家族BOSS信息响应
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// GuildBossInfoResponse
    /// 家族BOSS信息响应
    /// </summary>
    public class ProcesserGuildBoss_GuildBossInfoResponse : Util.Network.NetWorkMessage.ProcesserBase<GuildBossInfoResponse, ProcesserGuildBoss_GuildBossInfoResponse>
    {
        /// <summary>
        /// Message number for the guild boss info response.
        /// </summary>
        public const int ID = 230039;

        public ProcesserGuildBoss_GuildBossInfoResponse()
        {

        }

        public override void process()
        {
            // The whole response is handed to the manager. Storing it before the event means
            // handlers of GuildBoss_BossInfo_Update already find the new boss info there.
            GuildBossInfoManager.instance.ReceiveBossInfo(m_ProtoObj);
            // Raised with no payload, so listeners must read the data back from
            // GuildBossInfoManager.
            GameEventManager.instance.OnEvent(GameEventEnum.GuildBoss_BossInfo_Update);
        }
    }
}
