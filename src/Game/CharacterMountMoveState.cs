/*
 * Riding movement for message-driven characters. Enter plays the riding move animation with a
 * mount-specific index from MainCharacterMountHelper, and Update advances the movement controller
 * each frame. Release stops that controller only when leaving for a different state, so
 * re-entering riding move keeps the character moving.
 */
using DG.Tweening;
using UnityEngine;
using Util;

namespace Game
{
    public class CharacterMountMoveState : MessageCharacterStateBase
	{
        public CharacterMountMoveState()
		{
            m_type = CharacterStateType.MOUNT_MOVE_STATE;
        }

        public override void Enter(MessageCharacter character, params object[] args)
        {
            if (character.meshControl)
            {
                character.meshControl.SetState(AnimatorStateEnum.Animator_RidingMove);
                character.meshControl.SetSkill(MainCharacterMountHelper.instance.GetMountAnimationIndex(character as OtherPlayer));
            }
        }

        public override void Release(MessageCharacter data, params object[] args)
        {
            // Re-entering the same state keeps the current movement; any other target stops it.
            if (data.GetNextState() != CharacterStateType.MOUNT_MOVE_STATE)
            {
                if (data.meshControl != null)
                {
                    // Resets the animator to riding move on the way out; the next state's Enter
                    // then sets its own animation.
                    data.meshControl.SetState(AnimatorStateEnum.Animator_RidingMove);
                }
                // Putting the movement controller in None ends any path still running.
                data.moveControl.ChangeState(MoveStateEnum.None);
            }
        }

        /// <summary>
        /// 重置角色动画.
        /// </summary>
        /// <param name="character"></param>
        public override void ResetAnimat(MessageCharacter data)
        {
            if (data.meshControl != null)
            {
                data.meshControl.SetState(AnimatorStateEnum.Animator_RidingMove);
            }
        }

        public override void Update(MessageCharacter data)
        {
            // Movement comes from the movement controller, so without this call a riding character
            // would stop in place.
            data.moveControl.Update();
        }
    }
}
