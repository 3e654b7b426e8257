/*
 * Drives a small overlay inside the guild boss instance: a collapsible record list, a
 * remaining-time label and a start countdown. Update asks the guild boss manager every five
 * seconds for the data kind chosen by the two toggles, and the manager's update events redraw the
 * record rows. Once a second, UpdateTimer reads the map instance's end and enter times. It closes
 * the panel when time runs out, and when the start countdown reaches zero it shows the boss notice
 * once and reveals the record panel. PreShow subscribes and resets that one-shot flag, and OnHide
 * unsubscribes.
 */
using UnityEngine;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using Game;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

namespace UI
{
    /// <summary>
    /// Serializable so each record row's root object and two labels can be assigned in the
    /// inspector; anchor is the row root that collapsing hides.
    /// </summary>
    [Serializable]
    public class UIRankTextPair
    {
        public GameObject anchor;
        public Text textGuildName;
        public Text textValue;
    }
    public class UIGuildBossMiniPanel : UIBase
    {
        public const float DAMAGE_QUARY_INTERVAL = 5.0f;   //定时请求5秒请求一次数据
        /// <summary>
        /// Starting at the full interval makes the first Update send a damage request immediately.
        /// </summary>
        float timer = DAMAGE_QUARY_INTERVAL;
        int curToggleSelect = 1; //1世界进度  2本工会伤害

        float deltaTime;

		public RectTransform containerRecord;
		public UIRankTextPair[] uiRecordList;
        public Button buttonShowType;

        public Text textTimer;

        /// <summary>
        /// Starts false, matching the collapsed layout that OnLoaded applies.
        /// </summary>
        bool isOpenning;

        public GameObject recordPanel;
        public GameObject countDownPanel;
        public Text textCountDown;
        public GameObject textBoss;

        public override void OnLoaded()
        {
            base.OnLoaded();

            //默认收缩状态
            containerRecord.sizeDelta = new Vector2(containerRecord.sizeDelta.x, 95);
            // The loop starts at 1, so the first row stays visible while collapsed at height 95.
            for (int i = 1; i < uiRecordList.Length; i++)
            {
                uiRecordList[i].anchor.SetActive(false);
            }
			buttonShowType.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// One-shot flag so the boss notice, light wall removal and record reveal in UpdateTimer
        /// happen once per show.
        /// </summary>
        bool bshowBoss = false;
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // Both calls write to the same rows, and the second clears and overwrites the first,
            // so the world percentages are what end up displayed.
            OnLocalBossUpdate(); //强制一次
            OnWorldPercentUpdate();
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.GuildBoss_Local_Damage_Runtime_Update, OnLocalBossUpdate);
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.GuildBoss_World_Guild_Percent_Update, OnWorldPercentUpdate);
            bshowBoss = false;
            countDownPanel.SetActive(false);
            recordPanel.SetActive(false);
            textBoss.SetActive(false);
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.GuildBoss_Local_Damage_Runtime_Update, OnLocalBossUpdate);
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.GuildBoss_World_Guild_Percent_Update, OnWorldPercentUpdate);
        }

        void OnLocalBossUpdate()
        {
            List<GuildBossDamageItem> curBossInfo = BaseManager<GuildBossInfoManager>.instance.localGuildDamgeRuntimeList;
            // Every row is cleared first, so rows beyond a shorter new list do not keep stale
            // values. The list must not be longer than uiRecordList, because rows are indexed
            // directly.
            foreach (var val in uiRecordList)
            {
                val.textGuildName.text = string.Empty;
                val.textValue.text = string.Empty;
            }
            for( int i=0; i<curBossInfo.Count;++i)
            {
                uiRecordList[i].textGuildName.text = curBossInfo[i].targetName;
                uiRecordList[i].textValue.text = curBossInfo[i].damage.ToString();
            }
        }

        void OnWorldPercentUpdate()
        {
            List<GuildBossDamageItem> curBossInfo = BaseManager<GuildBossInfoManager>.instance.worldGuildPercentList;
            foreach (var val in uiRecordList)
            {
                val.textGuildName.text = string.Empty;
                val.textValue.text = string.Empty;
            }
            for (int i = 0; i < curBossInfo.Count; ++i)
            {
                uiRecordList[i].textGuildName.text = curBossInfo[i].targetName;
                // Percent values are shown with a suffix, for example a damage field of 37 becomes
                // "37%".
                uiRecordList[i].textValue.text = string.Format("{0}%",curBossInfo[i].damage.ToString());
            }

            
        }

        public void OnToggle01Select( bool state)
        {
            if(state)
            {
                curToggleSelect = 1;
                OnWorldPercentUpdate();
                // Resetting the timer to the full interval makes the next Update request the newly
                // selected data kind right away.
                timer = DAMAGE_QUARY_INTERVAL;
            }
            
        }

        public void OnToggle02Select(bool state)
        {
            if (state)
            {
                curToggleSelect = 2;
                OnLocalBossUpdate();
                timer = DAMAGE_QUARY_INTERVAL;
            }
        }

        public void ChangeShowState()
        {
            // Flips between collapsed (height 95, first row only) and expanded (height 213, all
            // rows); the button is mirrored vertically with a y scale of -1 while expanded.
            isOpenning = !isOpenning;
            if (isOpenning)
            {
                containerRecord.sizeDelta = new Vector2(containerRecord.sizeDelta.x, 213);
				for (int i = 1; i < uiRecordList.Length; i++)
				{
					uiRecordList[i].anchor.SetActive(true);
				}
				buttonShowType.transform.localScale = new Vector3(1.0f,-1.0f,1.0f);
                
            }
            else
            {
                containerRecord.sizeDelta = new Vector2(containerRecord.sizeDelta.x, 95);
				for (int i = 1; i < uiRecordList.Length; i++)
				{
					uiRecordList[i].anchor.SetActive(false);
				}
				buttonShowType.transform.localScale = Vector3.one;
            }

        }

		//更新其他时间显示
		void UpdateTimer()
		{
			// The remaining-time text is written first and then replaced with "00:00" once the
			// remaining time is zero or less.
			textTimer.text = BaseManager<MapInstanceData>.instance.EndTime.GetRemainTimeString();
			if (BaseManager<MapInstanceData>.instance.EndTime.GetRemainTime() <= 0)
			{
				textTimer.text = "00:00";
				//战斗结束，关闭界面
				HideSelf();
			}

			// While the start time is positive, its value is shown as the countdown. The first
			// call after it reaches zero takes the else branch: it removes all light walls, shows
			// the boss text for two seconds, reveals the records and sets bshowBoss so the branch
			// does not repeat.
			if (BaseManager<MapInstanceData>.instance.EnterTime.GetStartTime() > 0)
			{
				if (!countDownPanel.activeInHierarchy)
				{
					countDownPanel.SetActive(true);
				}
				textCountDown.text = BaseManager<MapInstanceData>.instance.EnterTime.GetStartTime().ToString();
			}
            else if(!bshowBoss)
			{
                MonoSingleInstanceDontDestroy<TriggerManager>.instance.DeleteAllLightWall();
				textBoss.SetActive(true);
				textCountDown.text = string.Empty;

                //trigger last 2 s
                Helper.AddDelayAction(2.0f, () =>
                {
                    textBoss.SetActive(false);
                });

				recordPanel.SetActive(true);
                bshowBoss = true;
			}
		}

        /// <summary>
        /// Two independent accumulators: timer drives the five-second data request and deltaTime
        /// drives the one-second timer display.
        /// </summary>
        void Update()
        {
            timer += Time.deltaTime;
            if( timer >= DAMAGE_QUARY_INTERVAL )
            {
                BaseManager<GuildBossInfoManager>.instance.RequestGuildBossDamage(curToggleSelect);
                timer = 0;
            }

            deltaTime += Time.deltaTime;
            if (deltaTime >= 1.0f)
            {
                deltaTime = 0;
                UpdateTimer();
            }
        }

        public void OnClickLeave()
        {
            // On confirmation the leave request is sent and the overlay hides itself; the extra
            // arguments pass localized texts to the dialog.
            UITipsPanel.DoSimple(Helper.GetLanguage(50010322), true, (bool b) => 
                             {
                                 BaseManager<MapInstanceData>.instance.ReqLeaveMapInstance();
                HideSelf();
			}, null, false, Helper.GetLanguage(50010323), Helper.GetLanguage(50010183));
        }
    }
}
