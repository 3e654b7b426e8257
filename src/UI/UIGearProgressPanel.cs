/*
 * Shows a three-second gathering progress bar. PreShow resets the bar, puts the main character in
 * collect state and starts the timer. Update fills the image and turns the rotator each frame
 * until the time runs out. CompletedAct then restores idle, requests the trigger's server event
 * and hides the panel.
 */
using DG.Tweening;
using Game;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

namespace UI
{
    public class UIGearProgressPanel : UIBase
    {
        [SerializeField]
        private Image imageProgress;
        [SerializeField]
        private RectTransform rotator;
        [SerializeField]
        private Text textDescribe;
    
        private float duration = 3f;
        private float deltaTime;
        private bool isGathering;
        private TriggerEventInfo triggerInfo;

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // Only a single argument is read as the trigger, and its first event parameter is used
            // as a language id for the description. With any other count, the previous trigger is
            // kept.
            if (_args.Length == 1)
            {
                triggerInfo = _args[0] as TriggerEventInfo;
                if (!string.IsNullOrEmpty(triggerInfo.param))
                {
                    var eventParams = MonoSingleInstanceDontDestroy<TriggerManager>.instance.GetEventParam(triggerInfo.param);
                    if (eventParams.Count > 0)
                    {
                        textDescribe.text = Helper.GetLanguage(eventParams[0]);
                    }
                }
            }
            imageProgress.fillAmount = 0;
            rotator.localEulerAngles = Vector3.zero;
            duration = 3f;
            deltaTime = 0;
            isGathering = true;
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.COLLECT_STATE);
        }

        void Update()
        {
            if (!isGathering)
                return;
            deltaTime += Time.deltaTime;
            if (deltaTime >= duration)
            {
                CompletedAct();
                isGathering = false;
            }
            // For example, 1.5 s of 3 gives 0.5: half fill and -180 degrees. On the finishing
            // frame progress can pass 1, and Mathf.Clamp01 and Vector3.Lerp both clamp it.
            float progress = deltaTime / duration;
            imageProgress.fillAmount = Mathf.Clamp01(progress);
            rotator.localEulerAngles = Vector3.Lerp(Vector3.zero, new Vector3(0, 0, -360), progress);
        }

        void CompletedAct()
        {
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.IDLE_STATE);
            MonoSingleInstanceDontDestroy<TriggerManager>.instance.ReqAllMapInstanceServerEvent(triggerInfo.triggerid);
            HideSelf();
            isGathering = false;
        }
    }
}
