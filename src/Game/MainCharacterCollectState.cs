/*
 * Collect state for the main character. On Enter it plays the collect animation, reports the
 * Collection mount state when a mesh exists, starts a looping sound and hides the weapon. Release
 * stops the loop and shows the weapon again. Skills stay allowed but IsCanMove is false, so any
 * move input during Update switches the machine to MOVE_STATE.
 */
using System;
using Util;
using UnityEngine;

namespace Game
{
    class MainCharacterCollectState : MainCharacterStatesBase
    {
        public MainCharacterCollectState()
        {
            m_type = CharacterStateType.COLLECT_STATE;
        }
        
        public override void Enter(MainCharacterBase character, params object[] args)
        {
            if (null != character.meshControl)
            {
                character.meshControl.SetState(AnimatorStateEnum.Animator_Caiji);
                // The mount state is only reported when a mesh exists, but the sound and weapon
                // steps below run either way.
                MainCharacterMountHelper.instance.SendMountState(CharacterMountStateType.Collection);
            }
            AudioHelper.PlaySFXLoop(AudioLoopEvent.主角采集);
            MainCharacterBase.instance.meshControl?.SetWeaponEnable(false);
        }

        public override void Release(MainCharacterBase character, params object[] args)
        {
            base.Release(character, args);
            AudioHelper.StopSFXLoop();
            MainCharacterBase.instance.meshControl?.SetWeaponEnable(true);
            // While IsMountNow is true, the mount state is left as it is instead of being reset to
            // None.
            if (null != character.meshControl && !character.meshControl.IsMountNow)
            {
                MainCharacterMountHelper.instance.SendMountState(CharacterMountStateType.None);
            }
        }

        public override bool IsCanSkill()
        {
            return true;
        }

        public override bool IsCanMove()
        {
            return false;
        }

        public override void Update(MainCharacterBase character)
        {
            // Vector3.Equals compares exactly, so any non-zero input, however small, leaves
            // collection.
            if (!GameGlobalData.moveControlDir.Equals(Vector3.zero))
            {
                MainCharacterBase.instance.ChangeState(CharacterStateType.MOVE_STATE);
            }
        }

        /// <summary>
        /// Reapplies the same collect animation that Enter sets.
        /// </summary>
        public override void ResetAnimat(MainCharacterBase character)
        {
            if (null != character.meshControl)
            {
                character.meshControl.SetState(AnimatorStateEnum.Animator_Caiji);
            }
        }


    }
}
