/*
 * Drives the in-battle info panel: OnShow reads the current battle's definition and timers from
 * BattleManager, sets up the widgets for that battle type and subscribes to game events, and
 * OnHide removes the same subscriptions and resets the per-show state. Each LateUpdate refreshes
 * the end countdown, except in guild challenges. In flag battles it goes through CaculateFlagTime,
 * which runs the pre-fight countdown, switches the panel into fight mode once it ends, and counts
 * down the shared revive waves after the main character dies. Event handlers fill in flag scores
 * and the guild site list, and button handlers confirm leaving or toggle the info area.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UIFrameWork;
using DG.Tweening;
using Game;
using ProtoMessage;
using Util;
using UnityEngine.SceneManagement;
using UI;
using UnityEngine;
using UnityEngine.UI;
namespace UI
{
    /// <summary>
    /// 活动战场信息面板

    /// </summary>
    public class UIBattleFieldInfoPanel : UIFrameWork.UIBase
    {
        [Header("通用部分")][SerializeField]
        //关闭按钮
        private RectTransform m_btnClose;
        [SerializeField]//小箭头
        private RectTransform m_arrow;
        [SerializeField]
        private Text textEndCount;
        [SerializeField]
        private RectTransform guildPanel;
        [SerializeField]
        private RectTransform timePanel;
        [SerializeField]
        private GameObject killPvp;

        /// <summary>
        /// Starts true, so the first OnTimeButton press hides the info.
        /// </summary>
        private bool m_bOpen = true;
        /// <summary>
        /// Taken from BattleManager on each show; its remaining time drives the end countdown and,
        /// in flag battles, pastTime.
        /// </summary>
        ServerUnixTimeCounter endCounter;
        Dictionary<long, int> killOtherPlayerNumDic = new Dictionary<long, int>();
        [Header("夺旗")][SerializeField]
        private Transform relivePanel;
        [SerializeField]
        private Text textReliveCount;
        [SerializeField]
        private GameObject flagRecord;
        [SerializeField]
        private Text flagRecordA;
        [SerializeField]
        private Text flagRecordB;
        [SerializeField]
        private Text textStartCount;
        [SerializeField]
        private GameObject flagCountDown;

        [Header("帮战")][SerializeField]
        private Text textTeamA;
        [SerializeField]
        private Text textTeamB;

        /// <summary>
        /// Null when BattleManager has no battle definition; OnShow then stops after hiding the
        /// panels, so type keeps its earlier value and no events are subscribed for that show.
        /// </summary>
        BattleDef def;
        /// <summary>
        /// Unix time at OnShow; the flag countdown measures time since the panel was shown from
        /// this value.
        /// </summary>
        int recordTime;
        int startReliveTime;
        int type;
        int waitTime;
        /// <summary>
        /// Elapsed seconds whose meaning shifts: in flag battles it is first the time since the
        /// battle opened, wait included, then in CaculateFlagTime the time since the fight began;
        /// in guild challenges it holds the start time.
        /// </summary>
        int pastTime;
        /// <summary>
        /// Length of one revive wave; revives fall on multiples of this value counted from the
        /// start of the fight, passed to SecondToMinString as seconds.
        /// </summary>
        int relifeInternal = 120;
        /// <summary>
        /// Set when the main character dies in a flag battle, cleared once the revive countdown
        /// runs out.
        /// </summary>
        bool bRelife;
        /// <summary>
        /// Marks the flag fight as begun or the guild panel as shown; in flag battles the end
        /// countdown only runs while it is set.
        /// </summary>
        bool bStart;
        /// <summary>
        /// Number of revive-wave boundaries passed; relifeInternal * timeIndex is the next revive
        /// moment.
        /// </summary>
        int timeIndex = 0;
        [SerializeField]
        private Transform siteTran;
        public override void OnLoaded()
        {
            base.OnLoaded();
        }
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            endCounter = BattleManager.instance.EndTime;
            recordTime = TimeHelper.UnixTime();
            waitTime = BattleManager.instance.GetWaitTime();
            Debug.Log("战场已过时间：" + pastTime);
            def = BattleManager.instance.battleDef;
            flagRecord.SetActive(false);
            flagCountDown.SetActive(false);
            guildPanel.gameObject.SetActive(false);
            relivePanel.gameObject.SetActive(false);
            if (def == null)
                return;
            type = def.m_type;
            if (type == (int)BattleType.Flag)
            {
                // Seconds since the battle opened at the moment of showing, e.g. a total of 900
                // with 850 remaining gives 50.
                pastTime = BattleManager.instance.GetTotalTime() - endCounter.GetRemainTime();//夺旗时间
                flagCountDown.SetActive(true);
                flagRecordA.text = "0/3";//夺旗记录
                flagRecordB.text = "0/3";//夺旗记录
                Debug.Log("夺旗战已开启时间：" + pastTime);
                // A start time of zero or below means the fight is already under way, so the light
                // walls go now rather than when the countdown ends.
                if (BattleManager.instance.StartTime.GetStartTime() <= 0)
                {
                    TriggerManager.instance.DeleteAllLightWall();
                }
            }
            else if (type == (int)BattleType.Life)
            {
                // Life battles destroy every object tagged LightWall immediately instead of going
                // through TriggerManager.
                GameObject[] walls = GameObject.FindGameObjectsWithTag("LightWall");
                foreach (GameObject wall in walls)
                {
                    UnityEngine.Object.Destroy(wall, 0f);
                }
            }
            else if (type == (int)BattleType.Guild_Chanllenge)//帮战修改联盟相关信息
            {
                pastTime = BattleManager.instance.StartTime.GetStartTime();//帮战开始时间
                // Cleared here because LateUpdate never writes the end countdown for guild
                // challenges.
                textEndCount.text = string.Empty;
                textTeamA.text = BattleManager.Instance.guildBattleAName;
                textTeamB.text = BattleManager.Instance.guildBattleBName;
            }
            else if (type == (int)BattleType.Single_Arena)
            {             
                // The close button stays hidden in single arena; ShowInfo also refuses to show it.
                m_btnClose.gameObject.SetActive(false);
            }
            // Each subscription here has a matching RemoveEvent in OnHide; add or remove them in
            // pairs so handlers don't stay registered after the panel hides.
            GameEventManager.instance.AddEvent<bool>(GameEventEnum.BtnSystemOpenUpdate, BtnSystemOpenUpdate);
            GameEventManager.Instance.AddEvent(GameEventEnum.MainCharacterDead, MainCharacterDeadUpdate);
            GameEventManager.instance.AddEvent<FlagBattleTeamInfoResponse>(GameEventEnum.Update_FlagBattleTeamInfo, UpdateFlagBattleTeamInfo);
            GameEventManager.instance.AddEvent<GuildChallengeNewestResponse>(GameEventEnum.Update_GuildChallengeNewest, UpdateGuildChallengeNewest);
            GameEventManager.instance.AddEvent<bool>(GameEventEnum.Fashion_Open_State, FashionOpenState);
            GameEventManager.instance.AddEvent<FlagBattleFinshRespnose>(GameEventEnum.Update_FlagBattleFinsh, UpdateFlagBattleFinsh);

        }
        public override void OnHide(UIBase _next_ui)
        {
            GameEventManager.instance.RemoveEvent<bool>(GameEventEnum.BtnSystemOpenUpdate, BtnSystemOpenUpdate);
            GameEventManager.Instance.RemoveEvent(GameEventEnum.MainCharacterDead, MainCharacterDeadUpdate);
            GameEventManager.instance.RemoveEvent<FlagBattleTeamInfoResponse>(GameEventEnum.Update_FlagBattleTeamInfo, UpdateFlagBattleTeamInfo);
            GameEventManager.instance.RemoveEvent<GuildChallengeNewestResponse>(GameEventEnum.Update_GuildChallengeNewest, UpdateGuildChallengeNewest);
            GameEventManager.instance.RemoveEvent<bool>(GameEventEnum.Fashion_Open_State, FashionOpenState);
            GameEventManager.instance.RemoveEvent<FlagBattleFinshRespnose>(GameEventEnum.Update_FlagBattleFinsh, UpdateFlagBattleFinsh);
            killOtherPlayerNumDic.Clear();
            // Resetting these lets the next OnShow run the flag countdown and revive waves from
            // scratch.
            bStart = false;
            bRelife = false;
            timeIndex = 0;
            StopAllCoroutines();
        }

        private void FashionOpenState(bool b)
        {
            // In a flag battle, a true state takes the flag off the main character and a false
            // state puts it back.
            if (BattleManager.instance.CurBattleType == BattleType.Flag)
            {
                if (b)
                {
                    MainCharacterBase.instance.DestroyFlag();
                }
                else
                {
                    MainCharacterBase.instance.PickUpFlag();
                }

            }
        }

        private void UpdateBattleBeatResponse(BattleBeatResponse msg)
        {
            
        }
        private void UpdateGuildChallengeNewest(GuildChallengeNewestResponse msg)
        {
            // The first update reveals the guild panel; bStart keeps later updates from doing it
            // again.
            if (!bStart)
            {
                guildPanel.gameObject.SetActive(true);
                bStart = true;
            }
            int index = 0;
            foreach (var item in msg.challengeSiteList)
            {
                // Children of siteTran are reused by index, one per site in the message.
                Transform tr = UITools.InstantiateChild(index, siteTran);
                tr.gameObject.SetActive(true);
                tr.GetComponent<UIGuildBattleSiteItem>().UpdateItem(item);
                index++;
            }

            // Children left over from a longer earlier list are hidden rather than destroyed.
            for (int i = index; i < siteTran.childCount; i++)
            {
                siteTran.GetChild(i).gameObject.SetActive(false);
            }
            //更新布局
            VerticalLayoutGroup  vl = siteTran.gameObject.GetComponent< VerticalLayoutGroup>();
         
            // Height is 20 per site, e.g. 3 sites give 60.
            vl.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 20 * msg.challengeSiteList.Count);
            // Turning the layout group off and on makes it lay out the children again at the new
            // size.
            vl.enabled = false;
            vl.enabled = true;
        }
        private void UpdateFlagBattleFinsh(FlagBattleFinshRespnose msg)
        {
            // A finished flag round resets both scores to 0 of 3.
            flagRecordA.text = "0/3";
            flagRecordB.text = "0/3";
        }
        private void UpdateFlagBattleTeamInfo(FlagBattleTeamInfoResponse msg)
        {
            // Both scores are shown out of a fixed 3.
            flagRecordA.text = msg.aFlagCount+"/3";
            flagRecordB.text = msg.bFlagCount + "/3";
        }
        private void BtnSystemOpenUpdate(bool isSystemOpen)
        {
            // The time panel hides while a system view is open and returns when it closes.
            this.timePanel.gameObject.SetActive(!isSystemOpen);
        }

        private void UpdateOtherCharacterDead(long id)
        {
           
        }

        private void MainCharacterDeadUpdate()
        {
            // Only flag battles show a revive countdown; other types ignore the death.
            if (type == (int)BattleType.Flag)
            {
                this.relivePanel.gameObject.SetActive(true);
                bRelife = true;
            }

        }

        void LateUpdate()
        {
            // Flag battles handle their end text in CaculateFlagTime; guild challenges keep it
            // empty from OnShow.
            if (type == (int)BattleType.Flag)
            {
                CaculateFlagTime();
            }
            else if (type != (int)BattleType.Guild_Chanllenge)
            {
                // A negative remaining time means the battle has ended, so the text is blanked.
                if (endCounter.GetRemainTime() >= 0)
                {
                    textEndCount.text = endCounter.GetRemainTimeString();
                }
                else
                {
                    textEndCount.text = string.Empty;
                }
            }


            
        }
        /// <summary>
        /// 夺旗战斗时间
        /// </summary>
        void CaculateFlagTime()
        {
            // Time since show plus pastTime gives elapsed time since the battle opened; e.g.
            // waitTime 60, pastTime 20 and 10 s since show leaves 60 - 10 - 20 = 30 shown.
            if (waitTime > (TimeHelper.UnixTime() - recordTime) + pastTime)
            {
                textStartCount.text = (waitTime - TimeHelper.UnixTime() + recordTime - pastTime).ToString();
            }
            else
            {
                textStartCount.text = string.Empty;
                // Gates the fight-start steps: walls removed, countdown hidden, start tip sent,
                // flag scores shown and bStart set.
                if (textStartCount.gameObject.activeInHierarchy)//开战之后开启战场信息
                {
                    TriggerManager.instance.DeleteAllLightWall();
                    flagCountDown.SetActive(false);
                    GameEventManager.instance.OnEvent<string>(GameEventEnum.MoveTips,Helper.GetLanguage(50010182));
                    flagRecord.SetActive(true);
                    bStart = true;
                    Debug.Log("夺旗战斗开始");

                }
            }

            if (endCounter.GetRemainTime() >= 0 && bStart)
            {
                textEndCount.text = endCounter.GetRemainTimeString();
                // pastTime now counts seconds since the fight began, e.g. a total of 960, a wait
                // of 60 and 700 remaining gives 200.
                pastTime = BattleManager.instance.GetTotalTime() - waitTime - endCounter.GetRemainTime();
                // timeIndex moves at most one step per frame, so after opening mid-fight it
                // catches up over several frames; at pastTime 200 it settles at 2, making 240 the
                // next revive.
                if (pastTime >= relifeInternal * timeIndex)
                {
                    timeIndex++;
                }
                if (bRelife)
                {
                    //复活时间
                    if (pastTime <= relifeInternal)
                    {
                        // First wave: the revive falls at relifeInternal; at exactly 120 the
                        // difference is 0 and the panel closes.
                        if (relifeInternal - pastTime > 0)
                        {
                            textReliveCount.text = TimeHelper.SecondToMinString(relifeInternal - pastTime);
                            
                        }
                        else
                        {
                            relivePanel.gameObject.SetActive(false);
                            bRelife = false;
                        }

                    }
                    else if (pastTime > relifeInternal)
                    {
                        // Later waves count down to the next boundary, e.g. 240 - 200 = 40; with 1
                        // s or less left it shows 1, then 0 a second later, and hides.
                        if (relifeInternal * timeIndex - pastTime > 1)
                        {
                            textReliveCount.text = TimeHelper.SecondToMinString(relifeInternal * timeIndex - pastTime);
                        }
                        else
                        {
                            textReliveCount.text = TimeHelper.SecondToMinString(1);
                            // The hide is delayed so the last second stays visible; bRelife is
                            // cleared now so later frames don't schedule it again.
                            Helper.AddDelayAction(1f, () => { textReliveCount.text = TimeHelper.SecondToMinString(0); relivePanel.gameObject.SetActive(false); });
                            bRelife = false;
                        }
                    }
                }
              
            }
            else
            {
                // Also blanks the end text before the fight has begun.
                textEndCount.text = string.Empty;
            }
        }

        /// <summary>
        /// 离开战场按钮响应
        /// </summary>
        public void OnLeaveButton()
        {

            // Each listed type asks for confirmation through UITipsPanel.DoSimple and requests
            // leaving on confirm; types not listed do nothing.
            if (BattleManager.instance.CurBattleType == BattleType.Life)
            {
                UITipsPanel.DoSimple(Helper.GetLanguage(1394002),
                                     true, delegate(bool r) { BattleManager.instance.ReqLeaveBattleField(); },
                                     null, false, Helper.GetLanguage(50010162), Helper.GetLanguage(50010183));
            }
            else if (BattleManager.instance.CurBattleType == BattleType.Simulation_Field)
            {
                UITipsPanel.DoSimple(Helper.GetLanguage(50010184),true,delegate(bool b) { BattleManager.instance.ReqLeaveBattleField(); },null,false,Helper.GetLanguage(50010162),Helper.GetLanguage(50010183));

            }
            else if (BattleManager.instance.CurBattleType == BattleType.Flag)
            {
                UITipsPanel.DoSimple(Helper.GetLanguage(1394002),
                                     true, delegate(bool r) { BattleManager.instance.ReqLeaveBattleField(); },
                                     null, false, Helper.GetLanguage(50010162), Helper.GetLanguage(50010183));
            }
            else if (BattleManager.instance.CurBattleType == BattleType.Guild_Chanllenge)
            {
                UITipsPanel.DoSimple(Helper.GetLanguage(50010185),
                                     true, delegate(bool r) { BattleManager.instance.ReqLeaveBattleField(); },
                                     null, false, Helper.GetLanguage(50010162), Helper.GetLanguage(50010183));
            }
            else if (BattleManager.instance.CurBattleType == BattleType.Single_Arena)
            {
                // Single arena sends no leave request; it shows the arena end panel with a locally
                // built defeat at rank 0.
                UITipsPanel.DoSimple(Helper.GetLanguage(50010184), true, delegate(bool b)
                 {
                     ArenaOneResultResponse msg = new ArenaOneResultResponse();
                     msg.victory = false;
                     msg.rank = 0;
                     UIManager.Instance.ShowUI("ui_arena_end_panel", msg);
                 }, null, false, Helper.GetLanguage(50010162), Helper.GetLanguage(50010183));
            }

           
        }


        /// <summary>
        /// 时间按钮响应
        /// </summary>
        public void OnTimeButton()
        {
            // Flips between showing and hiding the info area.
            m_bOpen = !m_bOpen;
            if (m_bOpen == true)
                ShowInfo();
            else
                HideInfo();
        }


        public IEnumerator WaitForBattleFlagInfo()
        {
            while (true)
            {
                // Yields every 3 seconds without end; only StopAllCoroutines in HideInfo or OnHide
                // ends it.
                yield return new WaitForSeconds(3f);
            }
        }

        public IEnumerator WaitForBattleLifeInfo()
        {
            while (true)
            {
                // Same endless 3-second loop as WaitForBattleFlagInfo.
                yield return new WaitForSeconds(3f);
            }
        }
        private void HideInfo()
        {
            // Hiding also stops every coroutine running on this panel.
            m_btnClose.gameObject.SetActive(false);
            StopAllCoroutines();
        }
        private void ShowInfo()
        {
            // Single arena keeps the close button hidden, as set in OnShow.
            if (type == (int)BattleType.Single_Arena)
            {
                return;
            }
            m_btnClose.gameObject.SetActive(true);
            // Resets the arrow to no rotation when the info is shown.
            m_arrow.localRotation = Quaternion.Euler(0, 0, 0);
        }

        private void UpdateDestinyBattleStatisticsInfo(DestinyBattleStatisticsResponse msg)
        {
           
        }
        private void UpdateFlagBattleStatistics(FlagBattleStatisticsResponse msg)
        {
           
        }
        void HideRelivePanel()
        {
            // Does the same as the delayed step in CaculateFlagTime: shows 0 and hides the revive
            // panel.
            textReliveCount.text = TimeHelper.SecondToMinString(0);relivePanel.gameObject.SetActive(false);
        }
    }
}
