/*
 * Shows the mini panel of a staged map instance: a condition line, a tip, a per-second countdown
 * and a damage rank list. OnEnable subscribes to map-info and rank events, then draws the current
 * stage straight from MapInstanceData; later stage changes arrive through MapInstanceInfoChange,
 * which calls the same ShowInfo. ShowInfo picks the texts, colours and one of two countdown
 * coroutines for the stage, and a rank response rebuilds the scroll list and the player's own rank
 * line. OnDisable stops the countdown and removes both listeners, so the panel reacts only while
 * enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoMessage;
using Game;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using UIFrameWork;
using DG.Tweening;
using Text = UnityEngine.UI.Text;

namespace UI
{
    public class UIConquerDemonMiniPanel : MonoBehaviour
    {
        [SerializeField]
        private Text textCondition;
        [SerializeField]
        private Text segTime;
        [SerializeField]
        private Text textMyRank;
        [SerializeField]
        private Text textTip;
        [SerializeField]
        private ScrollRect scrollView;

        private static Action<bool> bpm = null;

        private void Awake()
        {
            // Placeholder rank text; it stays until a rank response contains the local player's
            // id.
            textMyRank.text = "未排名";
        }

        private void OnEnable()
        {
            SingleInstance<GameEventManager>.instance.AddEvent<MapInstanceInfoChangeResponse>(GameEventEnum.MapInstanceInfoChange, MapInstanceInfoChange);
            SingleInstance<GameEventManager>.instance.AddEvent<ZhengTaoTianMoRankResponse>(GameEventEnum.Update_ZhengTaoTianMoRank, UpdateZhengTaoTianMoRank);

            // Draws the current stage at once so the panel is filled before the first change
            // event; this path reads leftTime, while the event handler passes leaveTime.
            ShowInfo(BaseManager<MapInstanceData>.instance.layer, BaseManager<MapInstanceData>.instance.leftTime);
        }

        private void OnDisable()
        {
            StopAllCoroutines();
            SingleInstance<GameEventManager>.instance.RemoveEvent<MapInstanceInfoChangeResponse>(GameEventEnum.MapInstanceInfoChange, MapInstanceInfoChange);
            SingleInstance<GameEventManager>.instance.RemoveEvent<ZhengTaoTianMoRankResponse>(GameEventEnum.Update_ZhengTaoTianMoRank, UpdateZhengTaoTianMoRank);
        }

        public void OnClickLeave()
        {
            // Asks for confirmation first; the callback sends the leave request without looking at
            // its bool argument.
            UITipsPanel.DoSimple(Helper.GetLanguage(50010333), true, (bool b) =>
            {
                BaseManager<MapInstanceData>.instance.ReqLeaveMapInstance();
            }, null, false, Helper.GetLanguage(50010323), Helper.GetLanguage(50010183));
        }

        public void OnToggleRank()
        {
            // Only sends the request; the list is drawn later, when the Update_ZhengTaoTianMoRank
            // event delivers the response to UpdateZhengTaoTianMoRank.
            BaseManager<MapInstanceData>.instance.ReqZhengTaoTianMoRank();
        }

        private void MapInstanceInfoChange(MapInstanceInfoChangeResponse msg)
        {
            ShowInfo(msg.mapInstanceInfo.layer, msg.mapInstanceInfo.leaveTime);
        }

        /// <summary>
        /// Odd stages 1, 3 and 5 run CountDown with a condition value of 1, 2 and 3; even stages 2
        /// and 4 repeat the previous stage's value and run CountDown1, which takes no condition
        /// value. Any other layer only logs, leaving the old texts and countdown running. Each case
        /// calls StopAllCoroutines first, because the countdown is a chain of coroutines and the
        /// current link must end before a new chain starts.
        /// </summary>
        private void ShowInfo(int layer, int time)
        {
            string str = string.Empty;
            int conditionValue = 1;
            switch (layer)
            {
                case 1:
                    conditionValue = 1;
                    textCondition.text = string.Format(Helper.GetLanguage(1391023), conditionValue);
                    textTip.text = Helper.GetLanguage(1391006);
                    textCondition.color = Color.green;
                    textTip.color = Color.yellow;
                    StopAllCoroutines();
                    StartCoroutine(CountDown(conditionValue, time));
                    break;
                case 2:
                    conditionValue = 1;
                    textCondition.text = string.Format(Helper.GetLanguage(1391023), conditionValue);
                    textTip.text = Helper.GetLanguage(50010334);
                    textCondition.color = Color.green;
                    textTip.color = Color.yellow;
                    StopAllCoroutines();
                    StartCoroutine(CountDown1(time));
                    break;
                case 3:
                    conditionValue = 2;
                    textCondition.text = string.Format(Helper.GetLanguage(1391023), conditionValue);
                    textTip.text = Helper.GetLanguage(1391007);
                    textCondition.color = Color.green;
                    textTip.color = Color.yellow;
                    StopAllCoroutines();
                    StartCoroutine(CountDown(conditionValue, time));
                    break;
                case 4:
                    conditionValue = 2;
                    textCondition.text = string.Format(Helper.GetLanguage(1391023), conditionValue);
                    textTip.text = Helper.GetLanguage(50010334);
                    textCondition.color = Color.green;
                    textTip.color = Color.yellow;
                    StopAllCoroutines();
                    StartCoroutine(CountDown1(time));
                    break;
                case 5:
                    conditionValue = 3;
                    textCondition.text = string.Format(Helper.GetLanguage(1391023), conditionValue);
                    textTip.text = Helper.GetLanguage(1391008);
                    textCondition.color = Color.green;
                    // Stage 5 alone shows its tip in red instead of yellow.
                    textTip.color = Color.red;
                    StopAllCoroutines();
                    StartCoroutine(CountDown(conditionValue, time));
                    break;
            }

            Debug.Log("当前阶段：" + layer);
        }

        private void UpdateZhengTaoTianMoRank(ZhengTaoTianMoRankResponse msg)
        {
            // counter is both the row index and, after the increment, the 1-based rank.
            int counter = 0;
            foreach (ZhengTaoTianMoHurtRankInfo info in msg.rank)
            {
                // The row for index counter comes from UITools.InstantiateChild under the scroll
                // content and is re-activated, since rows left over from a longer list are hidden
                // below.
                Transform itemTransform = UITools.InstantiateChild(counter, scrollView.content, true);
                itemTransform.gameObject.SetActive(true);
                UIConquerDemonMiniItem item = itemTransform.GetComponent<UIConquerDemonMiniItem>();
                item.UpdateItem(info, counter + 1);
                counter++;

                // If the local player is not in the list, textMyRank keeps whatever it showed
                // before.
                if (info.playerId == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
                {
                    textMyRank.text = Helper.GetLanguage(50010335) + "：" + counter;
                }
            }

            // Hides rows past the new list length; with 8 old rows and 5 entries, rows 5 to 7
            // become inactive.
            for (int i = counter; i < scrollView.content.childCount; i++)
            {
                scrollView.content.GetChild(i).gameObject.SetActive(false);
            }

            // Content height is 41 units per entry, so 10 entries give 410; width is set to 0.
            scrollView.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 41 * msg.rank.Count);
            GridLayoutGroup layout = scrollView.content.GetComponent<GridLayoutGroup>();
            // Turning the GridLayoutGroup off and on makes it lay out the reused rows again.
            layout.enabled = false;
            layout.enabled = true;
        }

        /// <summary>
        /// Shows the format with the condition value and the seconds left, waits one second, then
        /// starts a new copy with one second less; the parameter named layer receives
        /// conditionValue from ShowInfo. Starting at 3 shows 3, 2, 1 and 0 for a second each and
        /// clears the text after the 0 step, so the chain lasts duration + 1 seconds.
        /// </summary>
        private IEnumerator CountDown(int layer, int duration)
        {
            // format time and push to ui 
            segTime.text = string.Format(Helper.GetLanguage(50010336), layer, duration);
            yield return new WaitForSeconds(1);
            if (duration <= 0)
            {
                StopCoroutine(CountDown(layer, duration));
                segTime.text = string.Empty;
            }
            else
            {
                StartCoroutine(CountDown(layer, duration - 1));
            }
        }

        /// <summary>
        /// Same chained countdown as CountDown, but the format gets only the seconds left.
        /// </summary>
        private IEnumerator CountDown1(int duration)
        {
            // format time and push to ui 
            segTime.text = string.Format(Helper.GetLanguage(50010337), duration);
            yield return new WaitForSeconds(1);
            if (duration <= 0)
            {
                StopCoroutine(CountDown1(duration));
                segTime.text = string.Empty;
            }
            else
            {
                StartCoroutine(CountDown1(duration - 1));
            }
        }
    }
}
