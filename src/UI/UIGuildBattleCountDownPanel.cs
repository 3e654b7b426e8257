/*
 * Counts down whole seconds on screen from the value given to OnShow. When it ends, it shows a
 * move tip, removes all light walls through TriggerManager and hides itself.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UIGuildBattleCountDownPanel : UIBase
    {
        [SerializeField]
        private Text countDown;

        private int pastTime;

        public override void OnLoaded()
        {
            base.OnLoaded();
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            if (_args.Length == 1)
            {
                pastTime = (int)_args[0];
                // Stops any earlier countdown chain so that two chains never update the text at
                // once.
                StopAllCoroutines();
                StartCoroutine(CountDown(pastTime));
            }
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            StopAllCoroutines();
        }

        private void UpdateGuildDeclareWarChange(ProtoMessage.GuildDeclareWarChangeResponse msg)
        {

        }

        /// <summary>
        /// Each step shows the value, waits one second, then starts a new coroutine for the next
        /// value. Starting at 3 shows 3, 2 and 1 and finishes after about three seconds; a start of
        /// 1 or less finishes after one second.
        /// </summary>
        private System.Collections.IEnumerator CountDown(int duration)
        {
            countDown.text = duration.ToString();
            yield return new WaitForSeconds(1f);
            if (duration <= 1)
            {
                StopCoroutine(CountDown(duration));
                countDown.text = string.Empty;
                GameEventManager.instance.OnEvent<string>(GameEventEnum.MoveTips, Util.Helper.GetLanguage(50010202));
                Util.SingleInstance.MonoSingleInstanceDontDestroy<TriggerManager>.instance.DeleteAllLightWall();
                HideSelf();
            }
            else
            {
                StartCoroutine(CountDown(duration - 1));
            }
        }
    }
}
