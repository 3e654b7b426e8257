/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 16:21:49
/// Description:家族BOSS伤害列表响应
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// GuildBossDamageResponse
    /// 家族BOSS伤害列表响应
    /// </summary>
    public class ProcesserGuildBoss_GuildBossDamageResponse : Util.Network.NetWorkMessage.ProcesserBase<GuildBossDamageResponse, ProcesserGuildBoss_GuildBossDamageResponse>
    {
        /// <summary>
        /// Message number for the guild boss damage list response, which carries a type selector
        /// plus a records list.
        /// </summary>
        public const int ID = 230041;

        public ProcesserGuildBoss_GuildBossDamageResponse()
        {

        }

        /// <summary>
        /// Routes the same records field to one of three GuildBossInfoManager lists by type, and
        /// raises a separate update event for each.
        /// </summary>
        public override void process()
        {
            // With type 0 the records go to the local guild list. The store runs before the event,
            // so handlers see the new data.
            if (this.m_ProtoObj.type == 0)
            {
                GuildBossInfoManager.instance.ReceiveLocalGuildList(this.m_ProtoObj.records);
                GameEventManager.instance.OnEvent(GameEventEnum.GuildBoss_Local_Damage_Update);
            }
            else if (this.m_ProtoObj.type == 1)
            {
                // With type 1 the same records field is stored as the world guild percent list
                // instead.
                GuildBossInfoManager.instance.ReceiveWorldGuildPercentList(this.m_ProtoObj.records);
                GameEventManager.instance.OnEvent(GameEventEnum.GuildBoss_World_Guild_Percent_Update);
            }
            else if (this.m_ProtoObj.type == 2)
            {
                // With type 2 the records go to the runtime damage list. Any other type value
                // matches no branch, so nothing is stored and no event fires.
                GuildBossInfoManager.instance.ReceiveLocalGuildRuntimeDamageList(this.m_ProtoObj.records);
                GameEventManager.instance.OnEvent(GameEventEnum.GuildBoss_Local_Damage_Runtime_Update);
            }
        }
    }
}
