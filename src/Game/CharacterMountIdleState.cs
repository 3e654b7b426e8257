/*
 * Riding idle for message-driven characters, with the type supplied by overriding GetType. Enter
 * picks the riding idle animation and lets MainCharacterMountHelper choose the mount-specific
 * animation index. The cast to OtherPlayer is made for any character.
 */
using UnityEngine;
using Util;

namespace Game
{
    /// <summary>
    /// 角色骑乘空闲状态
    /// </summary>
    public class CharacterMountIdleState : MessageCharacterStateBase
    {
        public CharacterMountIdleState()
        {
        }

        public override CharacterStateType GetType()
        {
            return CharacterStateType.MOUNT_IDLE_STATE;
        }

        public override void Enter(MessageCharacter character, params object[] args)
        {
            // 播放角色骑乘空闲动画
            if (character.meshControl != null)
            {
                character.meshControl.SetState(AnimatorStateEnum.Animator_RidingIdle);
                // SetSkill carries the mount animation index, which sets which riding clip plays.
                character.meshControl.SetSkill(MainCharacterMountHelper.instance.GetMountAnimationIndex(character as OtherPlayer));
            }
        }

        /// <summary>
        /// After a reload this sets the plain idle animation, not the riding idle one.
        /// </summary>
        public override void ResetAnimat(MessageCharacter character)
        {
            // 播放角色空闲动画
            if (character.meshControl != null)
            {
                character.meshControl.SetState(AnimatorStateEnum.Animator_IDLE);
            }
        }
    }
}
