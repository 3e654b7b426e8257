/*
 * Handles a skill pre-cast notice from the server for characters other than the local player. It
 * drops the message when the caster is the main character and looks up the caster by id. Only
 * characters typed as other players are switched into the pre-skill state.
 */
using Util.Network.NetWorkMessage;
using Util;
using Game;
using ProtoMessage;

/// <summary>
/// 收到别人的技能预处理通知
/// </summary>
namespace ProtoNetWorkMessage
{
    public class ProcesserResBeforeHandUseSkillMessage : ProcesserBase<ResBeforeHandUseSkillMessage, ProcesserResBeforeHandUseSkillMessage>
    {
        public const int ID = 215014;

        public ProcesserResBeforeHandUseSkillMessage() { }

		public override void process()
		{
            // Messages whose caster id equals the main character's id end here without any state
            // change.
            if (Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id == m_ProtoObj.CasterID)
            {
                return;
            }
            MessageCharacter pCharacter = Util.BaseManager<CharacterManager>.instance.GetCharacter(m_ProtoObj.CasterID);
            if (pCharacter != null && pCharacter.GetCharacterType() == CharacterType.OtherPlayer)
            {
                // The state gets an object array with the skill id first, then the network fire
                // position converted to a Unity vector.
                pCharacter.ChangeState(CharacterStateType.PRE_SKILL_STATE, new object[] { m_ProtoObj.skillID, Helper.NetV3ToV3(m_ProtoObj.fire) });
            }
        }
    }
}
