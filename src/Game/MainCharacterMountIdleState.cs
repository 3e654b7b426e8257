/*
 * Riding idle state. On Enter it reports Land_Idle when needed, sets the riding pose with the
 * mount's animation index, and checks whether the character is above the ground. If a small
 * downward move hits nothing it drops to plain IDLE_STATE; otherwise it shows the scene shadow and
 * loops the mount's sound from its FashionDef. Move input switches to MOUNT_MOVE_STATE, and
 * Release stops the loop.
 */
using UnityEngine;
using Util.SingleInstance;
namespace Game
{
    /// <summary>
    /// 玩家骑乘站立状态，(添加模型跳跃动作)
    /// </summary>
    public class MainCharacterMountIdleState : MainCharacterStatesBase
    {
        public MainCharacterMountIdleState()
        {
        }

        /// <summary>
        /// The type comes from this override; the constructor sets no m_type.
        /// </summary>
        public override CharacterStateType GetType()
        {
            return CharacterStateType.MOUNT_IDLE_STATE;
        }
        /// <summary>
        /// 进入站立状态逻辑
        /// </summary>
        /// <param name="data"></param>
        /// <param name="args"></param>
        public override void Enter(MainCharacterBase character, params object[] args)
        {
            base.Enter(character, args);
            if(character.mInfo.ActionState!=CharacterMountStateType.Land_Idle)
            {
                MainCharacterMountHelper.instance.SendMountState(CharacterMountStateType.Land_Idle);
            }
            if (null != character.meshControl)
            {
                character.meshControl.SetState(AnimatorStateEnum.Animator_RidingIdle);
                character.meshControl.SetSkill(MainCharacterMountHelper.instance.GetMountAnimationIndex());
            }

            // The nav mesh is sampled within 5 of the character, and a sampled point below the
            // character triggers a downward test move of 0.1.
            if(NavPathControl.GetSamplePosition(character.m_transform.position, 5).y < character.m_transform.position.y)
            {
                var collisoinFlag = character.m_CharacterController.Move(Vector3.down * 0.1f);
                // The test move really moves the character by up to 0.1. CollisionFlags.None means
                // it touched nothing, so the state hands off to IDLE_STATE and skips the shadow
                // and sound below.
                if (collisoinFlag == CollisionFlags.None)
                {
                    character.ChangeState(CharacterStateType.IDLE_STATE);
                    return;
                }
            }

            // 展示阴影
            if (SingleInstance<SceneManager>.instance.CurScene != null && SingleInstance<SceneManager>.instance.CurScene.m_shadow != null)
                SingleInstance<SceneManager>.instance.CurScene?.m_shadow?.gameObject?.SetActive(true);

            // The mount comes from mInfo.Mount; a missing FashionDef leaves the state without a
            // loop sound.
            var info = SingleInstance<FashionDefManager>.Instance.GetDataByID(MainCharacterBase.instance.mInfo.Mount);
            if (null != info)
            {
                AudioHelper.PlaySFXLoop(info.m_sound);
            }

        }
        /// <summary>
        /// 角色是否可移动
        /// </summary>
        /// <returns></returns>
        public override bool IsCanMove()
        {
            return true;
        }
        public override bool IsCanSkill()
        {
            return true;
        }

        public override void Release(MainCharacterBase character, params object[] args)
        {
            base.Release(character, args);
            AudioHelper.StopSFXLoop();
        }

        /// <summary>
        /// 站立状态逻辑
        /// </summary>
        /// <param name="data"></param>
        public override void Update(MainCharacterBase data)
        {
            if (!GameGlobalData.moveControlDir.Equals(Vector3.zero))
            {
                MainCharacterBase.instance.ChangeState(CharacterStateType.MOUNT_MOVE_STATE);
            }
        }
    }
}
