/*
 * Wing charge state. Entering it marks the character as charging flight, reports Wing_Charge as
 * the mount state when needed, resets AI, plays the charge animation, turns on the wing charge
 * effects and loops the flight sound. Update keeps moveControl in fly control. Release clears the
 * charge flag, effects and sound, and stops movement unless the next state is a move state.
 */
using Game;
using UnityEngine;
using Util;
using AI;

namespace Game
{
    public class MainCharacterWingChargeState : MainCharacterStatesBase
    {

        public MainCharacterWingChargeState() 
        {

        }

        public override void Enter(MainCharacterBase character, params object[] args)
        {
            base.Enter(character, args);

            // The dead check runs after base.Enter and sends the character to the dead state.
            if (MainCharacterBase.instance.mInfo.isDead)
            {
                character.ChangeState(CharacterStateType.DEAD_STATE);
                return;
            }
            // The mount state is sent only when the local action state differs, so re-entering
            // does not repeat the request.
            if (character.mInfo.ActionState != CharacterMountStateType.Wing_Charge)
            {
                BaseManager<MainCharacterMountHelper>.instance.SendMountState(CharacterMountStateType.Wing_Charge);
            }

            GameGlobalData.isFlyCharge = true;

            BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone(0);

            character.meshControl.SetState(AnimatorStateEnum.Animator_WingCharge);
            ShowWingEffect(character, true);
            AudioHelper.PlaySFXLoop(AudioLoopEvent.主角飞行);
        }

        public override CharacterStateType GetType()
        {
            return CharacterStateType.WING_CHARGE_STATE;
        }


        public override bool IsCanMove()
        {
            return true;
        }

        public override bool IsCanSkill()
        {
            //正在蓄力时禁止再使用技能
            return false;
        }


        public override void Update(MainCharacterBase character)
        {
            character.moveControl.Update();
            // Fly control is set again every frame after the update, so it holds even if other
            // code changes the move state.
            character.moveControl.ChangeState(MoveStateEnum.ControlFly);
        }

 

        public override void Release(MainCharacterBase character, params object[] args)
        {
            GameGlobalData.isFlyCharge = false;

            // Movement is left running when the next state is a ground, mount or wing move state,
            // so the switch does not stop the character.
            if (character.GetFSM().GetNextState().GetType() != CharacterStateType.MOVE_STATE
                && character.GetFSM().GetNextState().GetType() != CharacterStateType.MOUNT_MOVE_STATE
                && character.GetFSM().GetNextState().GetType() != CharacterStateType.WING_MOVE_STATE)
            {
                character.moveControl.ChangeState(MoveStateEnum.None);
            }

            ShowWingEffect(character, false);
            AudioHelper.StopSFXLoop();
        }

        private void ShowWingEffect(MainCharacterBase character, bool state)
        {
            // Passing true includes inactive children, so the effects can be turned back on after
            // being hidden. Only objects whose name contains "charge" are toggled.
            var particleSystems = character.meshControl.m_wingBone.GetComponentsInChildren<ParticleSystem>(true);
            var trailRenderers = character.meshControl.m_wingBone.GetComponentsInChildren<TrailRenderer>(true);

            foreach (var ps in particleSystems)
            {
                if (ps.name.Contains("charge"))
                {
                    ps.gameObject.SetActive(state);
                }
            }
            foreach (var ps in trailRenderers)
            {
                if (ps.name.Contains("charge"))
                {
                    ps.gameObject.SetActive(state);
                }
            }
        }
    }
}
