/*
 * Drives a sign/divination panel whose view follows SignManager.signState. PreShow subscribes to
 * divination and solution responses and raises Sign_Record_Time with false; OnHide removes both
 * handlers and raises it with true, so the two must stay paired. OnShow either requests a
 * divination (state 0 or 1) or rebuilds the view for state 2 (divination drawn, not yet signed) or
 * state 3 (solution and reward shown). The response handlers set the state to 2 and 3. The sign
 * button requests a solution in state 2, or flips the view between states 3 and 6. A one-second
 * coroutine chain writes the remaining time back into SignManager.countDown.
 */
using System.Collections;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;
using Util.DebugTools;

namespace UI
{
    public class UISignPanel : UIBase
    {
        [SerializeField] private Button btnCancel;
        [SerializeField] private Button btnSign;
        [SerializeField] private Button btnBuy;
        [SerializeField] private Text textContent;
        [SerializeField] private Text textTime;
        [SerializeField] private Text textTip;
        [SerializeField] private Text textLeft;
        [SerializeField] private GameObject signPanel;
        [SerializeField] private GameObject unSignPanel;
        [SerializeField] private GameObject redPoint;
        [SerializeField] private Text textSign;
        [SerializeField] private UIItemCircle rewardItem;
        /// <summary>
        /// Model ID from the last divination response. OnShow and SetReward use it only when
        /// signPushMsg.modelId is not positive.
        /// </summary>
        private int signid;

        public override void PreShow(UIBase _pre_ui,params object[] _args)
        {
            base.PreShow(_pre_ui,_args);
            SingleInstance<GameEventManager>.instance.AddEvent<DrawDivinationResponse>(GameEventEnum.Sign_Divination, SignDivinationUpdate);
            SingleInstance<GameEventManager>.instance.AddEvent<DrawSolutionResponse>(GameEventEnum.Sign_Solution, SignSolutionUpdate);
            SingleInstance<GameEventManager>.instance.OnEvent<bool>(GameEventEnum.Sign_Record_Time, false);
        }

        /// <summary>
        /// Listeners are attached once at load. btnBuy gets no listener in this class.
        /// </summary>
        public override void OnLoaded()
        {
            btnCancel.onClick.AddListener(OnClickCancel);
            btnSign.onClick.AddListener(OnClickSign);
        }

        public override void OnShow(UIBase _pre_ui,params object[] _args)
        {
            base.OnShow(_pre_ui,_args);
            // In states 0 and 1 nothing is drawn yet. The request's reply arrives as
            // Sign_Divination and builds the view in SignDivinationUpdate.
            if (BaseManager<SignManager>.instance.signState == 1 || BaseManager<SignManager>.instance.signState == 0)
            {
                BaseManager<SignManager>.instance.DrawDivinationRequest();
            }
            else if (BaseManager<SignManager>.instance.signState == 2)
            {
                unSignPanel.SetActive(true);
                signPanel.SetActive(false);
                redPoint.SetActive(true);
                // The pushed model ID wins when it is positive; otherwise the ID from the last
                // divination response is used.
                int k = BaseManager<SignManager>.instance.signPushMsg.modelId>0 ? BaseManager<SignManager>.instance.signPushMsg.modelId: signid;
                var info = SingleInstance<DrawDefManager>.instance.GetDataByID(k);
                if (info == null)
                {
                    // A missing definition logs an error and returns before the label text and
                    // countdown are set.
                    DebugHelper.LogError("ID:"+ k+ "不存在！", DebugTypeEnum.Base);
                    return;
                }
                textContent.text = Helper.GetLanguage(info.m_content);
                textSign.text = Helper.GetLanguage(60001229);
                // show second countdown
                if (BaseManager<SignManager>.instance.countDown > 0)
                {
                    // Resumes from the value the countdown coroutine last stored in SignManager,
                    // so reopening the panel continues the same timer.
                    StartCoroutine(CountDown(BaseManager<SignManager>.instance.countDown));
                }
            }
            else if (BaseManager<SignManager>.instance.signState == 3)
            {
                unSignPanel.SetActive(false);
                signPanel.SetActive(true);
                redPoint.SetActive(false);
                // A null pushed reward skips SetReward, leaving the reward widgets as they were.
                if (BaseManager<SignManager>.instance.signPushMsg.reward != null)
                {
                    SetReward(BaseManager<SignManager>.instance.signPushMsg.reward);
                }
                if (BaseManager<SignManager>.instance.countDown > 0)
                {
                    StartCoroutine(CountDown(BaseManager<SignManager>.instance.countDown));
                }
                textSign.text = Helper.GetLanguage(60001230);
            }
        }

        public override void OnHide(UIBase _pre_ui)
        {
            base.OnHide(_pre_ui);
            SingleInstance<GameEventManager>.instance.RemoveEvent<DrawDivinationResponse>(GameEventEnum.Sign_Divination, SignDivinationUpdate);
            SingleInstance<GameEventManager>.instance.RemoveEvent<DrawSolutionResponse>(GameEventEnum.Sign_Solution, SignSolutionUpdate);
            SingleInstance<GameEventManager>.instance.OnEvent<bool>(GameEventEnum.Sign_Record_Time, true);
        }

        /// <summary>
        /// Divination response handler. It records the model ID for the later solution request,
        /// moves the state to 2 and starts the countdown from the server's value.
        /// </summary>
        private void SignDivinationUpdate(DrawDivinationResponse msg)
        {
            signid = msg.modelId;
            unSignPanel.SetActive(true);
            signPanel.SetActive(false);
            BaseManager<SignManager>.instance.signState = 2;
            var info = SingleInstance<DrawDefManager>.instance.GetDataByID(msg.modelId);
            // The definition result is used without a null check here, unlike in OnShow.
            textContent.text = Helper.GetLanguage(info.m_content);
            StartCoroutine(CountDown(msg.countDown));
            redPoint.SetActive(true);
            textSign.text = Helper.GetLanguage(60001229);
        }

        /// <summary>
        /// Solution response handler. It shows the reward view and moves the state to 3.
        /// </summary>
        private void SignSolutionUpdate(DrawSolutionResponse msg)
        {
            unSignPanel.SetActive(false);
            signPanel.SetActive(true);
            SetReward(msg.reward);
            BaseManager<SignManager>.instance.signState = 3;
            redPoint.SetActive(false);
            textSign.text = Helper.GetLanguage(60001230);
        }

        private void OnClickSign()
        {
            if (BaseManager<SignManager>.instance.signState == 2)
            {
                // Here the locally stored signid takes priority and the pushed ID is the fallback,
                // which is the reverse of OnShow and SetReward.
                BaseManager<SignManager>.instance.DrawSolutionRequest(signid > 0 ? signid : BaseManager<SignManager>.instance.signPushMsg.modelId);
            }
            else if (BaseManager<SignManager>.instance.signState == 6) // show sign
            {
                // State 6 is set only by the state-3 branch below. This branch switches back to
                // the solution view without any network call.
                unSignPanel.SetActive(false);
                signPanel.SetActive(true);
                textSign.text = Helper.GetLanguage(60001230);
                BaseManager<SignManager>.instance.signState = 3;
            }
            else if (BaseManager<SignManager>.instance.signState == 3) // show divination
            {
                // From the solution view, the click shows the divination text again and marks the
                // state as 6 so that the next click returns.
                unSignPanel.SetActive(true);
                signPanel.SetActive(false);
                BaseManager<SignManager>.instance.signState = 6;
                int k = BaseManager<SignManager>.instance.signPushMsg.modelId>0 ? BaseManager<SignManager>.instance.signPushMsg.modelId : signid;
                var info = SingleInstance<DrawDefManager>.instance.GetDataByID(k);
                textContent.text = Helper.GetLanguage(info.m_content);
                redPoint.SetActive(false);
                textSign.text = Helper.GetLanguage(60001229);
            }
        }

        private void OnClickCancel()
        {
            // Notifies the server that the draw panel is closed, then hides the panel.
            DrawCloseRequest request = new DrawCloseRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.DrawCloseReq, request);
            HideSelf();
        }

        /// <summary>
        /// Each step writes the label, stores duration in SignManager.countDown, waits one second,
        /// then either shows zeros or starts a new coroutine with duration − 1. For example,
        /// starting at 2 it shows 2, 1, 0, and then "00:00:00" one second later.
        /// </summary>
        private IEnumerator CountDown(int duration)
        {
            textTime.text = Helper.GetLanguage(60001231) + "： " + TimeHelper.SecondToHour(duration);
            BaseManager<SignManager>.instance.countDown = duration;
            yield return new WaitForSeconds(1);
            if (duration <= 0)
            {
                StopCoroutine(CountDown(duration));
                textTime.text = Helper.GetLanguage(60001231) + "： 00:00:00";
            }
            else
            {
                StartCoroutine(CountDown(duration - 1));
            }
        }

        /// <summary>
        /// Tip and content text always come from the draw definition first. The reward type then
        /// adjusts the remaining-count text, the buy button, the reward item and possibly the tip.
        /// </summary>
        private void SetReward(DrawReward reward)
        {
            int k = BaseManager<SignManager>.instance.signPushMsg.modelId>0 ? BaseManager<SignManager>.instance.signPushMsg.modelId : signid;
            var info = SingleInstance<DrawDefManager>.instance.GetDataByID(k);
            textTip.text = Helper.GetLanguage(info.m_describeid);
            textContent.text = Helper.GetLanguage(info.m_content);
            // With no reward, the count text is cleared and both the buy button and the reward
            // item are hidden.
            if (reward == null)
            {
                textLeft.text = string.Empty;
                btnBuy.gameObject.SetActive(false);
                rewardItem.gameObject.SetActive(false);
                return;
            }
            switch ((DrawRewardType)reward.key)
			{
                // Only the texts change here; the buy button and reward item keep their previous
                // visibility.
                case DrawRewardType.DRAW_REWARD_NONE:
                    textLeft.text = string.Empty;
                    textTip.text = Helper.GetLanguage(60001232);
                    break;
                case DrawRewardType.DRAW_REWARD_VIPGIFT:
                    btnBuy.gameObject.SetActive(false);
                    rewardItem.gameObject.SetActive(false);
                    // The remaining-count template is filled with reward.num. If the activity is
                    // missing, the unformatted tip set above stays.
                    textLeft.text = string.Format(Helper.GetLanguage(55011), reward.num);
                    ActivityDef cfg = SingleInstance<ActivityDefManager>.instance.GetDataByID(reward.modelId);
                    if (cfg == null)
                    {
                        return;
                    }
                    textTip.text = string.Format(Helper.GetLanguage(info.m_describeid), cfg.m_name);
                    break;
                case DrawRewardType.DRAW_REWARD_GOLD:
                case DrawRewardType.DRAW_REWARD_XC:
                    textLeft.text = string.Empty;
                    btnBuy.gameObject.SetActive(false);
                    rewardItem.gameObject.SetActive(false);
                    // The tip is built as the description text, then the amount, then the currency
                    // name for reward.modelId.
                    textTip.text = Helper.GetLanguage(info.m_describeid) + reward.num + GameDefine.GetCurrencyName(reward.modelId);
                    break;
                case DrawRewardType.DRAW_REWARD_GOODS:
                    // A goods reward with a non-positive model ID leaves all widgets unchanged.
                    if (reward.modelId > 0)
                    {
                        textLeft.text = string.Empty;
                        btnBuy.gameObject.SetActive(false);
                        rewardItem.gameObject.SetActive(true);
                        var item = new RewardItem();
                        // RewardItem takes string arguments: the model ID, the count and "0" for
                        // the third value.
                        item.InitItem(reward.modelId.ToString(), reward.num.ToString(), 0.ToString());
                        rewardItem.UpdateInfo(item);
                        textTip.text = string.Format(Helper.GetLanguage(info.m_describeid), reward.num); ;
                    }
                    break;
                default:
                    btnBuy.gameObject.SetActive(false);
                    rewardItem.gameObject.SetActive(false);
                    textLeft.text = string.Format(Helper.GetLanguage(55011), reward.num);
                    break;
			}
        }
    }
}
