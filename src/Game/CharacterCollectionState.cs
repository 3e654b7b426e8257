/*
 * Puts a character into its gathering animation, and reports the state type through m_type set in
 * the constructor. A player from the OtherPlayer type that is already marked to die is sent to the
 * dead state instead.
 */
using UnityEngine;
using Util;

namespace Game
{
    /// <summary>
    /// 角色采集状态
    /// </summary>
    public class CharacterCollectionState : MessageCharacterStateBase
    {
        public CharacterCollectionState()
        {
            m_type = CharacterStateType.COLLECTION_STATE;
        }
        public override void Enter(MessageCharacter character, params object[] args)
        {
            // The redirect applies only to OtherPlayer characters; other types flagged to die
            // still play the gathering animation.
            if(character.m_bWillDead && character.GetCharacterType()==CharacterType.OtherPlayer)
            {
                character.ChangeState(CharacterStateType.DEAD_STATE);
                return;
            }
            if (character.meshControl != null)
            {
                character.meshControl.SetState(AnimatorStateEnum.Animator_Caiji);
            }
        }

        /// <summary>
        /// Unlike Enter, this does not check meshControl for null.
        /// </summary>
        public override void ResetAnimat(MessageCharacter data)
        {
            data.meshControl.SetState(AnimatorStateEnum.Animator_Caiji);
        }
    }
}
