/*
 * Timed collection state driven by a CollectionManager.CollectionStateInfo passed as the first
 * Enter argument; without a working info it falls straight back to idle. While active it plays the
 * collect animation, starts a loop sound chosen by the info's type, hides the weapon and listens
 * for MainCharacterBeHurt. Move input, a hurt event or Release each call the info's
 * interruptCallback and then clear it, so the callback runs once per collection. hasListenEvent
 * stops the hurt listener from being added twice, and Release removes it.
 */
using System;
using Util;
using Util.SingleInstance;
using UnityEngine;

namespace Game
{
    class MainCharacterCollectionState : MainCharacterStatesBase
    {
        public MainCharacterCollectionState()
        {
            m_type = CharacterStateType.COLLECTION_STATE;
        }

        /// <summary>
        /// Info from the most recent Enter that got past the args check; Release does not clear it,
        /// only its callback.
        /// </summary>
        private CollectionManager.CollectionStateInfo curInfo;
        /// <summary>
        /// True while OnMainCharacterBeHurt is registered, pairing the AddEvent in Enter with one
        /// RemoveEvent in Release.
        /// </summary>
        private bool hasListenEvent;

        public override void Enter(MainCharacterBase character, params object[] args)
        {
            // A missing or empty argument array means there is nothing to collect, so the state
            // hands off to idle at once.
            if(null == args || args.Length == 0)
            {
                MainCharacterBase.instance.ChangeStateIdle();
                return;
            }
            curInfo = args[0] as CollectionManager.CollectionStateInfo;
            // A null info fails this check, so curInfo.type below always has a non-null info.
            if (null == curInfo || !curInfo.isWorking)
            {
                MainCharacterBase.instance.ChangeStateIdle();
                return;
            }
            
            if (null != character.meshControl)
            {
                character.meshControl.SetState(AnimatorStateEnum.Animator_Caiji);
                MainCharacterMountHelper.instance.SendMountState(CharacterMountStateType.Collection);
                
            } 
            
            // Guards against registering the hurt handler twice if Enter runs again before
            // Release.
            if (!hasListenEvent)
            {
                SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.MainCharacterBeHurt, OnMainCharacterBeHurt);
                hasListenEvent = true;
            }


            // Type WK selects one loop event and every other type selects the other; both are
            // stopped by the single StopSFXLoop in Release.
            if (curInfo.type == SecondaryManager.Type.WK)
            {
                AudioHelper.PlaySFXLoop(AudioLoopEvent.主角采矿);
            }
            else
            {
                AudioHelper.PlaySFXLoop(AudioLoopEvent.主角采集);
            }

            MainCharacterBase.instance.meshControl?.SetWeaponEnable(false);
        }

        public override bool IsCanSkill()
        {
            return true;
        }

        /// <summary>
        /// Movement is allowed here, unlike the plain collect state; Update turns move input into
        /// MOVE_STATE after interrupting.
        /// </summary>
        public override bool IsCanMove()
        {
            return true;
        }

        public override void Release(MainCharacterBase character, params object[] args)
        {
            AudioHelper.StopSFXLoop();
            MainCharacterBase.instance.meshControl?.SetWeaponEnable(true);
            // The callback is cleared after the call, so Update or the hurt handler cannot run it
            // a second time.
            if (null != curInfo && null != curInfo.interruptCallback)
            {
                curInfo.interruptCallback();
                curInfo.interruptCallback = null;
            }
            if (hasListenEvent)
            {
                SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.MainCharacterBeHurt, OnMainCharacterBeHurt);
                hasListenEvent = false;
            }
        }

        public override void Update(MainCharacterBase character)
        {
            if (!GameGlobalData.moveControlDir.Equals(Vector3.zero))
            {
                // Calls and clears the callback before the state change, so a later Release finds
                // it null and skips it.
                if (null != curInfo && null != curInfo.interruptCallback)
                {
                    curInfo.interruptCallback();
                    curInfo.interruptCallback = null;
                }
                MainCharacterBase.instance.ChangeState(CharacterStateType.MOVE_STATE);
            }
        }

        /// <summary>
        /// Hurt handler: interrupts the collection the same way as move input, but drops to idle
        /// instead of MOVE_STATE.
        /// </summary>
        private void OnMainCharacterBeHurt()
        {
            if (null != curInfo && null != curInfo.interruptCallback)
            {
                curInfo.interruptCallback();
                curInfo.interruptCallback = null;
            }
            MainCharacterBase.instance.ChangeStateIdle();
        }

        public override void ResetAnimat(MainCharacterBase character)
        {
            if (null != character.meshControl)
            {
                character.meshControl.SetState(AnimatorStateEnum.Animator_Caiji);
            }
        }


    }
}
