/*
 * Idle AI state that, while auto mode runs, starts auto fighting once the player has left the
 * controls alone long enough. It uses instance fighting on Copy_Map scenes and common-scene
 * fighting elsewhere. isMove records that auto mode was on, so the character is set idle only once
 * after auto mode and team following both stop.
 */
using UnityEngine;


namespace AI
{
    public class AINoneState : MainCharacterAIStatesBase
    {
        /// <summary>
        /// Set while auto mode runs; cleared when the idle change is made.
        /// </summary>
        private bool isMove = false;
        public AINoneState()
        {
        }

        public override void Enter(Game.MainCharacterBase character, params object[] args)
        {
            // Entering this state raises MainCharacterAutoTaskStop.
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.OnEvent(Game.GameEventEnum.MainCharacterAutoTaskStop);
        }

        public override bool KindOf(MainCharacterAIStateType e)
        {
            return e == MainCharacterAIStateType.None;
        }

        protected override void OnThinking()
        {

            if (MainCharacterAIHelper.isAutoRunning)
            {
                isMove = true;
                var scene = Util.SingleInstance.SingleInstance<Game.SceneManager>.Instance.CurScene;
                // With no current scene, this tick does nothing.
                if (scene == null)
                    return;
                // Auto fighting begins only after lastControlDeltaTime exceeds
                // AUTO_FIGHT_NOCONTROL_SEC_LATER.
                if (MainCharacterAIHelper.lastControlDeltaTime > GameDefine.AUTO_FIGHT_NOCONTROL_SEC_LATER)
                {
                    // Skipped while the DIE flag is set or the wizard is playing.
                    if (!Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.FlagState[ProtoMessage.Person_State.DIE] && !Util.BaseManager<Game.WizardInfoManager>.instance.isPlaying)
                    {
                        // This check and the next test the same scene type, so exactly one fight
                        // routine runs.
                        if (Util.SingleInstance.SingleInstance<Game.SceneManager>.Instance.CurSceneType != ProtoMessage.Map_Type.Copy_Map)
                        {
                            Util.BaseManager<MainCharacterAIHelper>.instance.AutoFightCommonScene();
                        }

                        if (Util.SingleInstance.SingleInstance<Game.SceneManager>.Instance.CurSceneType == ProtoMessage.Map_Type.Copy_Map)
                        {
                            Util.BaseManager<MainCharacterAIHelper>.instance.AutoMapInstanceFight();
                        }
                    }
                }
            }
            else if (!MainCharacterAIHelper.isAutoRunning && !Util.BaseManager<Game.TeamInfoManager>.Instance.GetFollowingState() && isMove)
            {
                // Clearing isMove means the IDLE_STATE change happens once per auto session.
                isMove = false;
                Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.ChangeState(CharacterStateType.IDLE_STATE);
            }
        }
    }
}
