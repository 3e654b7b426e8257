/*
 * Combat idle pose for message-driven characters. Entering redirects a character flagged with
 * m_bWillDead to the dead state; otherwise it plays the fight-idle animation. Update does nothing,
 * so the state lasts until something else changes it.
 */
using UnityEngine;
using Util;

namespace Game
{
    /// <summary>
    /// 角色战斗空闲状态
    /// </summary>
    internal class CharacterFightIdleState : MessageCharacterStateBase
    {
        public CharacterFightIdleState()
        {
            m_type = CharacterStateType.FIGHTIDLE_STATE;
        }

        public override void Enter(MessageCharacter character, params object[] args)
        {
            // This state is where hit and hit-back end, so a death flag set during a hit takes
            // effect here.
            if(character.m_bWillDead)
            {
                character.ChangeState(CharacterStateType.DEAD_STATE);
            }
            else
            {
                if (character.meshControl != null)
                {
                    character.meshControl.SetState(AnimatorStateEnum.Animator_FIGHTIDLE);
                }
            }
        }

        public override void Update(MessageCharacter character)
        {
        }

        /// <summary>
        /// Replays the fight-idle animation, for example after the character model has reloaded.
        /// </summary>
        public override void ResetAnimat(MessageCharacter character)
        {
            if (character.meshControl != null)
            {
                character.meshControl.SetState(AnimatorStateEnum.Animator_FIGHTIDLE);
            }
        }
    }
}
