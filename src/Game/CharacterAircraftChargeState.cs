/*
 * Aircraft charge state for message-driven characters; entering defers entirely to the base
 * state's Enter.
 */
using DG.Tweening;
using UnityEngine;
using Util;

namespace Game
{
    public class CharacterAircraftChargeState:MessageCharacterStateBase
	{
        public CharacterAircraftChargeState()
		{
		}

        public override void Enter(MessageCharacter character, params object[] args)
        {
            base.Enter(character, args);
        }
    }
}
