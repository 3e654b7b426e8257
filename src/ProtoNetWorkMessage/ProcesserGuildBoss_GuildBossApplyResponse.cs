/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 16:21:49
/// Description:家族BOSS开启申请
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// *家族BOSS开启申请
    /// </summary>
    public class ProcesserGuildBoss_GuildBossApplyResponse : Util.Network.NetWorkMessage.ProcesserBase<global::ProtoMessage.GuildBossApplyResponse, ProcesserGuildBoss_GuildBossApplyResponse>
    {
        /// <summary>
        /// Message number for the guild boss apply response; the guild and guild boss responses
        /// here all use numbers in the 2300xx range.
        /// </summary>
        public const int ID = 230060;

        /// <summary>
        /// Empty parameterless constructor; the message this class works on is the m_ProtoObj field
        /// held by ProcesserBase.
        /// </summary>
        public ProcesserGuildBoss_GuildBossApplyResponse()
        {

        }

        public override void process()
        {
            // Nothing is stored on the client; the whole response goes out as the payload, so
            // GuildBossApply_Update listeners read what they need from it.
            GameEventManager.instance.OnEvent(GameEventEnum.GuildBossApply_Update, this.m_ProtoObj);
        }
    }
}
