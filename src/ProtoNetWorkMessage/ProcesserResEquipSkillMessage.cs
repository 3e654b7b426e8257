/*
 * Passes the server's equipped-skill data straight to the main character skill manager. The
 * handler keeps no state and raises no event of its own.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Game;



/// <summary>
/// ResEquipSkillMessage
/// </summary>
namespace ProtoNetWorkMessage
{
    public class ProcesserResEquipSkillMessage : ProcesserBase<ResEquipSkillMessage, ProcesserResEquipSkillMessage>
    {
        public const int ID = 215008;

        public ProcesserResEquipSkillMessage() { }

		public override void process()
		{
            MainCharacterSkillManager.Instance.ReceiveSkillEquip(m_ProtoObj.equipSkill);
        }
    }
}
