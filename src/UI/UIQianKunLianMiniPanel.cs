/*
 * Shows the mini panel of a wave-based map instance: a boss HP percentage and a per-layer
 * countdown. OnEnable subscribes to map-info, finish and monster HP events and starts the first
 * layer's countdown; each map-info change restarts the countdown with the new layer's time, or
 * clears it at the max layer, and a successful finish swaps in the result-show countdown. Every
 * start is preceded by StopAllCoroutines, so one countdown chain runs at a time. OnDisable stops
 * the countdown and removes all three listeners.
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

    public class UIQianKunLianMiniPanel : MonoBehaviour
    {
        [SerializeField]
        private Text textProgress;
        [SerializeField]
        private Text textTime;

        private int maxLayer;

        private static Action<bool> bpp = null;

        private void Awake()
        {
            // Read once, when the component wakes.
            maxLayer = BaseManager<MapInstanceData>.instance.GetQianKunLianMaxLayer();
        }

        private void OnEnable()
        {
            SingleInstance<GameEventManager>.Instance.AddEvent<MapInstanceInfoChangeResponse>(GameEventEnum.MapInstanceInfoChange, UpdateMapInstanceInfoChange);
            SingleInstance<GameEventManager>.Instance.AddEvent<MapInstanceFinishResponse>(GameEventEnum.Update_MapInstanceFinish, UpdateMapInstanceFinish);
            SingleInstance<GameEventManager>.instance.AddEvent<int, int, int>(GameEventEnum.MonsterBlood_Update, MonsterBloodUpdate);
            textProgress.color = Color.green;

            StopAllCoroutines();
            // Starts with layer 1's time, since no layer number has arrived before the first
            // change event.
            StartCoroutine(CountDown(Helper.GetLanguage(50010341), BaseManager<MapInstanceData>.instance.GetQianKunLianLayerTime(1)));
        }

        private void OnDisable()
        {
            StopAllCoroutines();
            SingleInstance<GameEventManager>.Instance.RemoveEvent<MapInstanceInfoChangeResponse>(GameEventEnum.MapInstanceInfoChange, UpdateMapInstanceInfoChange);
            SingleInstance<GameEventManager>.instance.RemoveEvent<int, int, int>(GameEventEnum.MonsterBlood_Update, MonsterBloodUpdate);
            SingleInstance<GameEventManager>.Instance.RemoveEvent<MapInstanceFinishResponse>(GameEventEnum.Update_MapInstanceFinish, UpdateMapInstanceFinish);
        }

        private void MonsterBloodUpdate(int configid, int hp, int maxhp)
        {
            // Only updates for this one monster config id are shown; all others are ignored.
            if(configid == 70002)
            {
                // The float cast avoids integer division: hp 30 of 200 gives 0.15, shown as 15% in
                // red. Above 0.5 is green, 0.2 to 0.5 yellow, below 0.2 red.
                float rate = hp / (float)maxhp;
                textProgress.text = (int)(rate * 100) + "%";
                if(rate > 0.5f)
                {
                    textProgress.color = Color.green;
                }
                else if(rate >= 0.2f && rate <= 0.5f)
                {
                    textProgress.color = Color.yellow;
                }
                else if(rate < 0.2f)
                {
                    textProgress.color = Color.red;
                }
            }
        }

        public IEnumerator WaitForBattleFlagInfo()
        {
            while (true)
            {
                
                yield return new WaitForSeconds(3f);
            }
        }

        public void OnClickLeave()
        {
            // Confirm dialog; the callback leaves through BattleManager rather than
            // MapInstanceData and ignores its bool argument.
            UITipsPanel.DoSimple(Helper.GetLanguage(50010332), true, (bool b) =>
            {
                BaseManager<BattleManager>.instance.ReqLeaveBattleField();
            }, null, false, Helper.GetLanguage(50010162), Helper.GetLanguage(50010183));
        }

        private void UpdateMapInstanceInfoChange(MapInstanceInfoChangeResponse msg)
        {
            Debug.Log(string.Format("当前敌人波数：第{0}波", msg.mapInstanceInfo.layer));
            // Reaching the max layer ends the timer: the text is cleared and the chain stopped.
            if(msg.mapInstanceInfo.layer == BaseManager<MapInstanceData>.instance.GetQianKunLianMaxLayer())
            {
                textTime.text = string.Empty;
                StopAllCoroutines();
                return;
            }

            long duration = BaseManager<MapInstanceData>.instance.GetQianKunLianLayerTime(msg.mapInstanceInfo.layer);
            // A non-positive time leaves the running countdown untouched; the long value is cast
            // to int for CountDown.
            if(duration > 0)
            {
                StopAllCoroutines();
                StartCoroutine(CountDown(Helper.GetLanguage(50010341), (int)duration));
            }
        }

        private void UpdateMapInstanceFinish(MapInstanceFinishResponse msg)
        {
            // A failed finish keeps whatever countdown was already running.
            if (msg.success)
            {
                StopAllCoroutines();
                StartCoroutine(CountDown(Helper.GetLanguage(50010342),
                    BaseManager<MapInstanceData>.instance.GetResultShowTime()));
            }
        }

        /// <summary>
        /// Fills tip's {0} with the seconds left, waits one second, then starts a new copy with one
        /// less; from 5 it shows 5 down to 0 and clears the text after six seconds.
        /// </summary>
        private IEnumerator CountDown(string tip, int duration)
        {
            // format time and push to ui 
            textTime.text = string.Format(tip, duration);
            yield return new WaitForSeconds(1);
            if (duration <= 0)
            {
                StopCoroutine(CountDown(tip, duration));
                textTime.text = string.Empty;
            }
            else
            {
                StartCoroutine(CountDown(tip, duration - 1));
            }
        }
    }

}
