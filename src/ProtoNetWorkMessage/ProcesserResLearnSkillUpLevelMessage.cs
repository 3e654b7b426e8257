/*
 * Applies a skill level-up for the given person id through the skill manager. It then raises the
 * level-up event carrying the same skill info, so the manager call comes before any listener runs.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Game;

/// <summary>
/// ResLearnSkillUpLevelMessage 技能升级通知处理
/// </summary>
namespace ProtoNetWorkMessage
{
    public class ProcesserResLearnSkillUpLevelMessage : ProcesserBase<ResLearnSkillUpLevelMessage, ProcesserResLearnSkillUpLevelMessage>
    {
        public const int ID = 215016;

        public ProcesserResLearnSkillUpLevelMessage() { }

		public override void process()
		{
            MainCharacterSkillManager.Instance.ReceiveSkillUpLevel(m_ProtoObj.personId, m_ProtoObj.skillInfo);
            GameEventManager.Instance.OnEvent(GameEventEnum.Skill_LevelUp, m_ProtoObj.skillInfo);
        }
    }
}
