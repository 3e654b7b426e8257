/*
 * Runs a seven-day growth panel. One toggle per opening day picks which day's task list is shown,
 * a point total and progress bar show accumulated points, and six award slots show reward states.
 * OnLoaded finds every widget by child path and turns on the toggle for the current opening day.
 * OnShow requests fresh data, subscribes to the growth info and award refresh events until OnHide
 * removes them, and redraws the list, toggles, countdown and awards. Update re-checks the
 * remaining time every five seconds and closes the panel once the function is disabled.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using Game;
using System.Collections.Generic;

namespace UI
{
    public class UIGrowthPanel : UIBase
    {
        /// <summary>
        /// Number of day toggles, found as ToggleDays/Day01 through Day07.
        /// </summary>
        const int OPENING_DAY_COUNT = 7;
        /// <summary>
        /// Number of award slots, found as Award/AwardList/AwardItem01 through AwardItem06.
        /// </summary>
        const int AWARD_COUNT = 6;

        Toggle[] toggleDayArr;
        UIGrowthAwardItem[] awardItemArr;
        UIGrowthItemList uiGrowthItemList;
        Button btnClose;
        Text textCountDown;
        Text textPoint;
        Image imageProgress;

        /// <summary>
        /// Selected day, 1-based, set by the toggle listener; it stays 0 until a toggle has been
        /// turned on.
        /// </summary>
        int curDaySelect;
        /// <summary>
        /// Frame time accumulated by Update toward the five-second countdown refresh.
        /// </summary>
        float deltaTime;

        public override void OnLoaded()
        {
            uiGrowthItemList = transform.Find("GrowthList/Scroll View/Viewport/Content").GetComponent<UIGrowthItemList>();

            btnClose = transform.Find("ButtonClose").GetComponent<Button>();
            btnClose.onClick.AddListener(() => { HideSelf(); });

            textCountDown = transform.Find("Billboard/TextTimeRemain").GetComponent<Text>();
            textPoint = transform.Find("Award/Point/TextNumber").GetComponent<Text>();
            imageProgress = transform.Find("Award/ProgressBar/Core").GetComponent<Image>();

            toggleDayArr = new Toggle[OPENING_DAY_COUNT];
            for (int i = 0; i < OPENING_DAY_COUNT; i++)
            {
                // A per-iteration copy, so each listener captures its own day; capturing i would
                // leave every closure seeing the final value 7.
                int index = i;
                // The D2 format pads the day number, so i = 0 looks up "ToggleDays/Day01".
                toggleDayArr[i] = transform.Find(string.Format("ToggleDays/Day{0:D2}", i+1)).GetComponent<Toggle>();
                toggleDayArr[i].onValueChanged.AddListener((state)=> 
                { 
                    // The listener runs when a toggle turns on and when it turns off; only the
                    // toggle being switched on reloads the list and resets the scroll.
                    if(state)
                    {
                        curDaySelect = index + 1;
                        UpdateGrowthList(index + 1);

                        //每切换一个天数，list的offset y锁定到0
                        RectTransform rectTransform = uiGrowthItemList.GetComponent<RectTransform>();
                        Vector3 localPosition = rectTransform.localPosition;
                        localPosition.y = 0f;
                        rectTransform.localPosition = localPosition;
                    }
                });
            }

            // Clamps the current open day into a toggle index from 0 to 6. CurOpenDay 0 gives
            // index 0, 3 gives 2, and 9 gives 6. Setting isOn runs the listener above if the
            // toggle changes state.
            int dayIndex = Mathf.Min(Mathf.Max(BaseManager<GrowthInfoManager>.instance.CurOpenDay - 1, 0), 6);
            toggleDayArr[dayIndex].isOn = true;

            awardItemArr = new UIGrowthAwardItem[AWARD_COUNT];
            for (int i = 0; i < AWARD_COUNT; i++)
            {
                awardItemArr[i] = transform.Find(string.Format("Award/AwardList/AwardItem{0:D2}", i + 1)).GetComponent<UIGrowthAwardItem>();
            }
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);

            // OnGrowthInfoChanged below draws from the manager's current data at once, and the
            // Growth_Info_Changed subscription redraws when that event fires.
            BaseManager<GrowthInfoManager>.instance.RequestGrowthList();
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Growth_Info_Changed, OnGrowthInfoChanged);
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Growth_Award_Refresh, UpdateGrowthProgress);

			OnGrowthInfoChanged(); 
            UpdateDayToggles();
            UpdateEndTime();
            UpdateGrowthProgress();
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

		}

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            // These removals mirror the two AddEvent calls in OnShow, so the handlers are attached
            // only while the panel is shown.
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.Growth_Info_Changed, OnGrowthInfoChanged);
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.Growth_Award_Refresh, UpdateGrowthProgress);
        }

		void OnGrowthInfoChanged()
		{
			UpdateGrowthList(curDaySelect);
			UpdateGrowthProgress();
		}

        /// <summary>
        /// Days from CurOpenDay onward are locked. With CurOpenDay 3, indexes 0 to 2 are
        /// interactable, and indexes 3 to 6 are not and show a tip when clicked. Unlocked toggles
        /// get their click handler set to null, so a tip handler from an earlier call does not
        /// linger after more days open.
        /// </summary>
        void UpdateDayToggles()
        {
            int curDay = BaseManager<GrowthInfoManager>.instance.CurOpenDay;
            for( int i=0; i< toggleDayArr.Length; ++i)
            {
                if(curDay <=i) //未解锁的注册tips事件
                {
                    UIEventListener.Get(toggleDayArr[i].gameObject).OnClick = OnClickTips;
                }
                else
                {
                    UIEventListener.Get(toggleDayArr[i].gameObject).OnClick = null;
                }
                toggleDayArr[i].interactable = curDay > i;

            }
        }

        void OnClickTips(GameObject obj)
        {
            //提示不满足条件
            SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(60001238));
        }

        /// <summary>
        /// day is 1-based, matching curDaySelect. The point text and progress bar are refreshed
        /// together with the list.
        /// </summary>
        void UpdateGrowthList(int day)
        {
            List<GrowthItem> growthList = BaseManager<GrowthInfoManager>.instance.GetGrowthCourseListByDay(day);
            uiGrowthItemList.UpdateList(growthList);

            long curPoint = BaseManager<GrowthInfoManager>.instance.CurPoint;
            textPoint.text = curPoint.ToString();
            imageProgress.fillAmount = SingleInstance<GrowthCourseRewardDefManager>.instance.GetPercentByPoint( curPoint);
        }

        void UpdateGrowthProgress()
        {
            // Slots are matched to award entries by position.
            List<GrowthAwardItem> awardList = BaseManager<GrowthInfoManager>.instance.GetGrowthAwardList();

            for (int i = 0; i< AWARD_COUNT; i++)
            {

                // A list shorter than six logs a message and stops, leaving the remaining slots as
                // they were drawn before.
                if (i >= awardList.Count)
                {
                    Debug.Log("积分奖励表长度不对");
                    break;
                }
                awardItemArr[i].UpdateItem(awardList[i].status, awardList[i].modelId);
            }
        }

        private void UpdateEndTime()
        {
            // EndTime and UnixTimeMSec are subtracted as milliseconds and scaled to seconds. For
            // example, 90,000,000 ms remaining becomes 90,000 seconds, which is passed to
            // SecondToDay.
            float timeDelta = (BaseManager<GrowthInfoManager>.instance.EndTime - TimeHelper.UnixTimeMSec()) * 0.001f;
            textCountDown.text = Helper.GetLanguage(60001201) + TimeHelper.SecondToDay((long)timeDelta);

            if(!BaseManager<GrowthInfoManager>.instance.FunctionEnable)
            {
				HideSelf();
            }
        }

        /// <summary>
        /// The countdown and the function-enabled check run only after more than five seconds have
        /// accumulated, not every frame.
        /// </summary>
        void Update()
        {
            deltaTime += Time.deltaTime;
			if (deltaTime > 5.0f)
            {
                deltaTime = 0;
                UpdateEndTime();
            }
        }

    }

}
