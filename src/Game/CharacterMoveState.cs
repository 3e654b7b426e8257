/*
 * Walking state for message-driven characters, and the point where a player's movement is routed
 * by action state. Enter first sends characters flagged with m_bWillDead to death. It then sends
 * an OtherPlayer in a mount, wing, wing-charge or falling action state to the matching movement
 * state, and only otherwise plays the walk animation. Update advances the movement controller each
 * frame. Release stops it unless the next state is walking again.
 */
using UnityEngine;

using Game;
using DG.Tweening;
using Util;
using ProtoMessage;

namespace Game
{
    /// <summary>
    /// 角色移动状态
    /// </summary>
    internal class CharacterMoveState : MessageCharacterStateBase
    {
        public CharacterMoveState()
        {
            m_type = CharacterStateType.MOVE_STATE;
        }

        public override void Enter(MessageCharacter character, params object[] args)
        {
            System.Action act = () =>
            {
                // The death check comes first, so a dying player is never routed to a mount or
                // wing state.
                if (character.m_bWillDead)
                {
                    character.ChangeState(CharacterStateType.DEAD_STATE);
                    return;
                }
                if (character.GetCharacterType() == CharacterType.OtherPlayer)
                {
                    OtherPlayer player = character as OtherPlayer;

                    // Both land-mount action states use riding movement, even the idle one,
                    // because the character is moving.
                    if (player.m_info.ActionState == CharacterMountStateType.Land_Move ||
                    player.m_info.ActionState == CharacterMountStateType.Land_Idle)
                    {
                        character.ChangeState(CharacterStateType.MOUNT_MOVE_STATE);
                        return;
                    }
                    // Both wing action states map to wing movement for the same reason.
                    if (player.m_info.ActionState == CharacterMountStateType.Wing_Idle || player.m_info.ActionState == CharacterMountStateType.Wing_Move)
                    {
                        character.ChangeState(CharacterStateType.WING_MOVE_STATE);
                        return;
                    }

                    if (player.m_info.ActionState == CharacterMountStateType.Wing_Charge)
                    {
                        character.ChangeState(CharacterStateType.WING_CHARGE_STATE);
                        return;
                    }

                    if (player.m_info.ActionState == CharacterMountStateType.Falling)
                    {
                        character.ChangeState(CharacterStateType.FALLING_STATE);
                        return;
                    }
                }

                // Reached only by characters that were not redirected above.
                if (character.meshControl)
                {
                    character.meshControl.SetState(AnimatorStateEnum.Animator_MOVE);
                }
            };
            act();
        }

        public override void Release(MessageCharacter data, params object[] args)
        {
            // 切换到非常规移动状态时 移动控制停止
            if (data.GetNextState() != CharacterStateType.MOVE_STATE)
            {
                // Idle is set here because the next state may set no animation of its own.
                if (data.meshControl != null)
                {
                    data.meshControl.SetState(AnimatorStateEnum.Animator_IDLE);
                }
                // Unlike Update, this checks moveControl for null before use.
                if (data.moveControl != null)
                {
                    data.moveControl.ChangeState(MoveStateEnum.None);
                }
            }
        }

        /// <summary>
        /// 重置角色动画.
        /// </summary>
        /// <param name="character"></param>
        public override void ResetAnimat(MessageCharacter data)
        {
            data.meshControl.SetState(AnimatorStateEnum.Animator_MOVE);
        }

        /// <summary>
        /// Advances the path or skill movement held by moveControl; a null controller throws here.
        /// </summary>
        public override void Update(MessageCharacter data)
        {
            data.moveControl.Update();
        }
    }
}
