/*
 * Loads the full talent node list. The reset count is set on the talent manager before the list
 * and the equal order string are passed in. The list update event is raised last, after both
 * values are set.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Game;

/// <summary>
/// Processer_Talent_ResTalentNodeListMessage
/// </summary>
namespace ProtoNetWorkMessage
{
    public class ProcesserTalent_ResTalentNodeListMessage : ProcesserBase<ResTalentNodeListMessage, ProcesserTalent_ResTalentNodeListMessage>
    {
        public const int ID = 223002;

        public ProcesserTalent_ResTalentNodeListMessage() { }

		public override void process()
		{
            Util.BaseManager<SkillTalentInfoManager>.instance.SkillTalentResetCount = m_ProtoObj.skillTalentReset;
            Util.BaseManager<SkillTalentInfoManager>.instance.ReceiveTalentList(m_ProtoObj.node_list, m_ProtoObj.equalOrderStr);
            Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Talent_List_Update);
        }
    }
}
