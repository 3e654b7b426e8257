/*
 * Wing idle (hovering) state. Entering it reports Wing_Idle as the mount state when needed, sets
 * the animation, hides the current scene's shadow and starts looping flight and wing sounds. Each
 * Update switches to the wing move state as soon as there is ground or flight input. Movement is
 * allowed, skills are refused, and Release stops the looping sound.
 */
using Game;
using UnityEngine;
using Util;
using Util.SingleInstance;

namespace Game
{
    public class MainCharacterWingIdleState : MainCharacterStatesBase
    {
        public MainCharacterWingIdleState()
        {
            
        }

        public override CharacterStateType GetType()
        {
            return CharacterStateType.WING_IDLE_STATE;
        }

        public override void Enter(MainCharacterBase character, params object[] args)
        {
            base.Enter(character, args);
            // The mount state is sent only when it differs from the local action state.
            if (character.mInfo.ActionState != CharacterMountStateType.Wing_Idle)
            {
                BaseManager<MainCharacterMountHelper>.instance.SendMountState(CharacterMountStateType.Wing_Idle);
            }

            if (character.meshControl != null)
            {
                character.meshControl.SetState(AnimatorStateEnum.Animator_WingIdle);
            }

            // The scene shadow is hidden here, and nothing in this state turns it back on.
            if (SingleInstance<SceneManager>.instance.CurScene != null)
            {
                if (SingleInstance<SceneManager>.instance.CurScene.m_shadow != null)
                {
                    SingleInstance<SceneManager>.instance.CurScene?.m_shadow?.gameObject?.SetActive(false);
                }
            }

            AudioHelper.PlaySFXLoop(AudioLoopEvent.主角飞行);
            // The wing sound comes from the fashion definition of the equipped wings; it is
            // skipped when no definition exists.
            var wingDef = SingleInstance<FashionDefManager>.Instance.GetDataByID(MainCharacterBase.instance.mInfo.Wings);
            if (wingDef != null)
            {
                AudioHelper.PlaySFXLoop(wingDef.m_sound);
            }

        }

        public override void Release(MainCharacterBase character, params object[] args)
        {
            base.Release(character, args);
            AudioHelper.StopSFXLoop();
        }


        public override bool IsCanMove()
        {
            return true;
        }

        public override bool IsCanSkill()
        {
            return false;
        }


        public override void Update(MainCharacterBase data)
        {
            // Exact vector comparison, so any non-zero input component on either axis set starts
            // wing movement.
            if (!GameGlobalData.moveControlDir.Equals(Vector3.zero) || !GameGlobalData.flyControlDir.Equals(Vector3.zero))
            {
                MainCharacterBase.instance.ChangeState(CharacterStateType.WING_MOVE_STATE);
            }
        }


    }
}
