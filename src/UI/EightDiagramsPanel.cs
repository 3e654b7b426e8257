/*
 * Runs a daily wheel-of-fortune panel with eight slots. Enabling it subscribes to two
 * ActivityManager events, shows today's prize item chosen by the server-adjusted weekday, and
 * requests the current state. The state reply fills counters, marks used slots, restarts a
 * per-second timer and sets the wheel's resting angle. Clicking draw starts a client-side spin at
 * once and sends the draw request; the draw reply only stores the landing slot and amount. Update
 * eases the wheel toward that slot and, when the spin ends with a result, shows the award and
 * re-requests state.
 */
using ProtoMessage;
using System;
using System.Collections;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Game;
using System.Collections.Generic;

namespace UI
{
    public class EightDiagramsPanel : MonoBehaviour
    {
        public GoodsInfoItem goodsInfoItem;
        public Text textBasicsNum;
        public Text textMaxNum;
        public Text textSurplusNum;
        public Text textnextTime;
        public Text textwholeTime;
        public GameObject imageZhen;
        public GameObject zhuanPan;
        public Image imageCurrency;
        public Text textCurrency;
        public Button button;
        /// <summary>
        /// Toggles under the wheel, one per slot, matched to 1-based server indices by array
        /// position.
        /// </summary>
        Toggle[] toggles;

        /// <summary>
        /// Daily total read from global def 71 as text; EightDiagramsCallBack compares it with
        /// surplusNum as a string.
        /// </summary>
        string totoalNum;

        EightDiagramsResponse _response;

        Coroutine coroutine;

        string[] weekItems;

        float motionDuration = 0.2f;
        float deltaTime;
        bool isRuning;
        /// <summary>
        /// Zero-based landing slot from the last draw reply; Update uses it to compute the final
        /// angle.
        /// </summary>
        int position;
        bool isHavaResult;
        /// <summary>
        /// Set by the draw reply; Update shows the award only when this is true once the spin ends.
        /// </summary>
        int resultNum;
        public AnimationCurve curve;
        public float duration = 5;
        public int roundCount = 10;
        bool isSkipTips;
        /// <summary>
        /// Global def 74 is a ';' list of "weekday,itemId" pairs. Def 70 is "currencyType,amount".
        /// The max label is the first field of the last ';' entry of def 72.
        /// </summary>
        void Awake()
        {
            toggles = zhuanPan.GetComponentsInChildren<Toggle>();
            string[] maxItems = Util.SingleInstance.SingleInstance<GlobalDefManager>.Instance.GetDataByID(72).m_value.Split(';');
            weekItems = Util.SingleInstance.SingleInstance<GlobalDefManager>.Instance.GetDataByID(74).m_value.Split(';');
            textMaxNum.text = maxItems[maxItems.Length-1].Split(',')[0];
            string[] currencyItems = Util.SingleInstance.SingleInstance<GlobalDefManager>.Instance.GetDataByID(70).m_value.Split(',');
            int currencyType;
            int.TryParse(currencyItems[0], out currencyType);
            Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCurrencyIcon(currencyType), _sprite =>
            {
                imageCurrency.sprite = _sprite;
            }, true);
            textCurrency.text = currencyItems[1];

            totoalNum = Util.SingleInstance.SingleInstance<GlobalDefManager>.Instance.GetDataByID(71).m_value;
        }

        /// <summary>
        /// Counts both server times down by 1000 each second, clamping at 0, and redraws them in
        /// seconds. The loop ends when wholeTime reaches 0.
        /// </summary>
        IEnumerator Countdown()
        {
            while (_response.wholeTime > 0)
            {
                _response.nextTime -= 1000;
                if (_response.nextTime <= 0)
                {
                    _response.nextTime = 0;
                }
                _response.wholeTime -= 1000;
                if (_response.wholeTime <= 0)
                {
                    _response.wholeTime = 0;
                }

                textnextTime.text = Util.TimeHelper.SecondToHour2(_response.nextTime / 1000.0f);
                textwholeTime.text = Util.TimeHelper.SecondToHour2(_response.wholeTime / 1000.0f);
                yield return new WaitForSeconds(1);
            }

            yield return null;
        }

        /// <summary>
        /// Rotation follows a curve over duration seconds toward roundCount full turns backwards
        /// plus num × 45 degrees. For example, roundCount 10 and position 3 give num 5, so -3600 +
        /// 225 = -3375. Position 0 adds nothing.
        /// </summary>
        void Update()
        {
            if (!isRuning)
            {
                return;
            }
            deltaTime += Time.deltaTime;

            float fvalue = Mathf.Clamp01(deltaTime / duration);

            int num = 0;
            if (position!=0)
            {
                num = 8 - position;
            }
            float currentAngle = Mathf.Lerp(0, roundCount * -360+num*45, curve.Evaluate(fvalue));

            imageZhen.transform.eulerAngles = new Vector3(0,0,currentAngle);
            if (fvalue >= 1)
            {
                isRuning = false;
                button.interactable = true;
                // If the draw reply never came, the spin simply stops with no award and no
                // refresh.
                if (isHavaResult)
                {
                    ShowTips();
                    Util.BaseManager<Game.ActivityManager>.Instance.RequestEightDiagrams();
                }
            }
        }

        /// <summary>
        /// Handles the state reply. The timer restarts unless all draws are still available, in
        /// which case both times show zero. Slots listed in indexList are switched on.
        /// </summary>
        void EightDiagramsCallBack()
        {
            _response = Util.BaseManager<Game.ActivityManager>.Instance.GetEightDiagramsResponse();
            textSurplusNum.text = string.Format("({0}/{1})开始", _response.surplusNum, totoalNum);
             textBasicsNum.text = "×" + _response.basicsNum.ToString();
            if (coroutine!=null)
            {
                StopCoroutine(coroutine);
            }
            if (_response.surplusNum.ToString() == totoalNum)
            {
                textnextTime.text = Util.TimeHelper.SecondToHour2(0);
                textwholeTime.text = Util.TimeHelper.SecondToHour2(0);
            }
            else
            {
                coroutine = StartCoroutine(Countdown());
            }

            for (int i = 0; i < toggles.Length; i++)
            {
                toggles[i].isOn = _response.indexList.Contains(i+1);
            }
            if (_response.lastLuckNum!=0)
            {
              // Resting angle for last slot L is (9 - L) × 45, e.g. L 3 gives 270, matching where
              // Update stops for position L - 1.
              imageZhen.transform.eulerAngles = new Vector3(0, 0, (8-_response.lastLuckNum+1)*45);
            }
            else
            {
                imageZhen.transform.eulerAngles = new Vector3(0, 0, 0);
            }
        }

        /// <summary>
        /// The server index is 1-based; it is stored zero-based for Update.
        /// </summary>
        void EightDiagramsLuckDrawCallBack(EightDiagramsLuckDrawResponse resp)
        {
            position = resp.index - 1;
            resultNum = resp.number;
            isHavaResult = true;
        }

        void ShowTips()
        {
            // Shifts local time by the server offset, scaled by 0.001 into seconds, so the weekday
            // matches the server's.
            DateTime dt = DateTime.Now.AddSeconds(-Util.TimeHelper.s_serverTimeOffsetL * 0.001f);

            int week = Convert.ToInt32(dt.DayOfWeek);
            if (week == 0)
            {
                // DayOfWeek gives Sunday as 0; it is mapped to 7 to match the weekday numbers in
                // def 74.
                week = 7;
            }

            // Stays 0 when no entry matches today.
            int resultItemId = 0;

            for (int i = 0; i < weekItems.Length; i++)
            {
                string[] strs = weekItems[i].Split(',');
                if (strs[0] == week.ToString())
                {
                    int.TryParse(strs[1], out resultItemId);
                    break;
                }
            }

            List<ItemAttribute> items = new List<ItemAttribute>();

             ItemAttribute item = new ItemAttribute();
            item.bind = false;
            item.count = resultNum;
            item.id = resultItemId;
            item.modelId = resultItemId;
            items.Add(item);
            UIFrameWork.UIManager.Instance.ShowUI("ui_award_receive_panel", items);
        }

        /// <summary>
        /// The handlers exist only while the panel is enabled, so replies that arrive while it is
        /// hidden are not seen.
        /// </summary>
        void OnEnable()
        {
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent(Game.GameEventEnum.Activity_EightDiagrams, EightDiagramsCallBack);
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent<EightDiagramsLuckDrawResponse>(Game.GameEventEnum.Activity_EightDiagrams_LuckDraw, EightDiagramsLuckDrawCallBack);
            isRuning = false;
            button.interactable = true;
            imageZhen.transform.eulerAngles = new Vector3(0, 0, 0);

            DateTime dt = DateTime.Now.AddSeconds(-Util.TimeHelper.s_serverTimeOffsetL * 0.001f);

            int week = Convert.ToInt32(dt.DayOfWeek);
            if (week == 0)
            {
                week = 7;
            }

          
            // Clears the click handler from a previous enable before a new one is added below.
            goodsInfoItem.GetComponent<Button>().onClick.RemoveAllListeners();

            for (int i = 0; i < weekItems.Length; i++)
            {
                string[] strs = weekItems[i].Split(',');
                if (strs[0] == week.ToString())
                {
                    int resultItemId;
                    int.TryParse(strs[1], out resultItemId);
                    goodsInfoItem.UpdateUI(resultItemId, "0");

                    goodsInfoItem.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        GoodsDef item = Util.SingleInstance.SingleInstance<GoodsDefManager>.instance.GetDataByID(resultItemId);
                        if (item != null)
                        {
                            UIFrameWork.UIManager.Instance.ShowUI("ui_item_simple_tips_panel", item);
                        }
                    });
                    break;
                }
            }

            Util.BaseManager<Game.ActivityManager>.Instance.RequestEightDiagrams();
        }

        void OnDisable()
        {
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent(Game.GameEventEnum.Activity_EightDiagrams, EightDiagramsCallBack);
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent<EightDiagramsLuckDrawResponse>(Game.GameEventEnum.Activity_EightDiagrams_LuckDraw, EightDiagramsLuckDrawCallBack);
        }

        /// <summary>
        /// Drawing is blocked only when a state reply has arrived and shows no draws left. The spin
        /// starts before the server answers.
        /// </summary>
        public void OnClickLuckDraw()
        {
             if (_response != null && _response.surplusNum == 0)
            {
                //今日没有转盘次数！
                Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.OnEvent<string>(Game.GameEventEnum.MoveTips, Util.Helper.GetLanguage(50010152));
            }
            else
            {
                deltaTime = 0;
                isRuning = true;
                isHavaResult =  false;
                button.interactable = false;
                Util.BaseManager<Game.ActivityManager>.Instance.RequestEightDiagramsLuckDraw();
            }
        }

        /// <summary>
        /// From a base count of 5 upward, a confirmation with a "don't ask again" toggle is shown
        /// first; both buttons record the toggle, but only the confirm button refreshes. isSkipTips
        /// is kept only on this panel instance.
        /// </summary>
        public void OnClickRefresh()
        {
            if (!isSkipTips && _response != null && _response.basicsNum >= 5)
            {
                UITipsPanel.DoDoubleToggle(string.Format(Util.Helper.GetLanguage(50010153), _response.basicsNum), (bool achieved) =>
                {
                    isSkipTips = achieved;

                    Util.BaseManager<Game.ActivityManager>.Instance.RequestEightDiagramsRefresh();
                }, (bool b) =>
                {
                    isSkipTips = b;
                }, Util.Helper.GetLanguage(50010154),Util.Helper.GetLanguage(50020001));
            }
            else
            {
                Util.BaseManager<Game.ActivityManager>.Instance.RequestEightDiagramsRefresh();
            }
        }
    }
}
