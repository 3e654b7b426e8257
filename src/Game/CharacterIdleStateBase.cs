/*
 * Default idle state registered for every message-driven character. Entering checks the
 * character's condition and forwards it to the dead state or to the mount idle state. Only when
 * neither applies does it play the idle animation.
 */
using System;
using UnityEngine;
using Util;
using Game;

namespace Game
{
    /// <summary>
    /// 角色空闲状态.
    /// </summary>
    public class CharacterIdleStateBase : MessageCharacterStateBase
    {
        public CharacterIdleStateBase()
        {
            m_type = CharacterStateType.IDLE_STATE;
        }

        public override void Enter(MessageCharacter character, params object[] args)
        {
            // The checks run inside a local action called at once, so each early return leaves
            // only the action and not Enter.
            System.Action act = () =>
            {
                if (character.m_bWillDead)
                {
                    character.ChangeState(CharacterStateType.DEAD_STATE);
                    return;
                }
                // This check is reached only when m_bWillDead is false, so it never redirects.
                if (character.m_bWillDead && character.GetCharacterType() == CharacterType.OtherPlayer)
                {
                    character.ChangeState(CharacterStateType.DEAD_STATE);
                    return;
                }

                if (character.GetCharacterType() == CharacterType.OtherPlayer)
                {
                    OtherPlayer player = character as OtherPlayer;

                    // A player in either land-mount action state idles on the mount instead.
                    if (player.m_info.ActionState == CharacterMountStateType.Land_Move ||
                    player.m_info.ActionState == CharacterMountStateType.Land_Idle)
                    {
                        character.ChangeState(CharacterStateType.MOUNT_IDLE_STATE);
                        return;
                    }
                }

                // meshControl is tested with its implicit bool conversion rather than a null
                // comparison.
                if (character.meshControl)
                {
                    character.meshControl.SetState(AnimatorStateEnum.Animator_IDLE);
                }
            };

            act();
        }

        /// <summary>
        /// 重置角色动画.
        /// </summary>
        /// <param name="character"></param>
        public override void ResetAnimat(MessageCharacter data)
        {
            // Does not check meshControl for null.
            data.meshControl.SetState(AnimatorStateEnum.Animator_IDLE);
        }
    }
}
