/*
 * Falling state for message-driven characters, which reports its type by overriding GetType
 * instead of setting m_type. Only an OtherPlayer gets the fall animation; for every character,
 * each update advances the movement controller that carries the fall.
 */
using DG.Tweening;
using UnityEngine;
using Util;

namespace Game
{
    public class CharacterFallingState:MessageCharacterStateBase
	{
        public CharacterFallingState()
		{
		}

        /// <summary>
        /// Supplies the state type by override, so the constructor leaves m_type unset.
        /// </summary>
        public override CharacterStateType GetType()
        {
            return CharacterStateType.FALLING_STATE;
        }

        public override void Enter(MessageCharacter character, params object[] args)
        {
            base.Enter(character,args);
            if(character.GetCharacterType() == CharacterType.OtherPlayer)
            {
                OtherPlayer player = character as OtherPlayer;
                // The cast cannot fail here because the character type was checked just above.
                player.meshControl.SetState(AnimatorStateEnum.Animator_Fall);
            }
            
        }

        public override void Update(MessageCharacter character)
        {
            // Moves the falling body each frame; there is no exit test here, so another call must
            // change the state.
            character.moveControl.Update();
        }
    }
}
