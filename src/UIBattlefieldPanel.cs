/*
 * Runs a two-mode battlefield panel, where a toggle picks the mode and that mode's server reply
 * fills the shared score, rank and time texts. The first mode shows open time windows, a daily
 * task and an enter button. The second shows sign-up windows, the player's sign-up state and
 * victory boxes. OnLoaded wires the buttons and builds the toggles, and OnShow turns a toggle on
 * and registers the reply handlers that OnHide removes again. Picking a toggle runs
 * OnValueChanged, which stores battleType and requests that mode's info. The click handlers then
 * act on state kept from the last replies: battleType, curScore, lifeTask, taskid, curFlagState
 * and bLifeEnterTime.
 */
using System;
using System.Collections.Generic;
using ProtoMessage;
using DG.Tweening;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Game;

/// <summary>
/// 战场界面
/// </summary>
public class UIBattlefieldPanel : UIFrameWork.UIBase
{
    [SerializeField]
    private Text textTotalScore;
    [SerializeField]
    private Button btnScore;
    [SerializeField]
    private Button btnIntro;
    [SerializeField]
    private Button btnEnter;
    [SerializeField]
    private Button btnShop;
    [SerializeField]
    private Text textSingleScore;
    [SerializeField]
    private Text textTitleScore;
    [SerializeField]
    private Image scoreProgress;
    [SerializeField]
    private Image rankIcon;
    [SerializeField]
    private GameObject lifePanel;
    [SerializeField]
    private GameObject flagPanel;
    [SerializeField]
    private Image IconSegmentBg;

    [Header("命运")]
    [SerializeField]
    private Button btnSegment;  //段位
    [SerializeField]
    private Button btnEveryDayTask;  //每日任务
    [SerializeField]
    private GameObject lifeIntroPanel;  //命运介绍面板
    [SerializeField]
    private GameObject common;
    [SerializeField]
    private GridLayoutGroup gridLayout;
    [SerializeField]
    private Image icon;  //入场卡icon
    [SerializeField]
    private Text textNum;
    [SerializeField]
    private Text textOpenTime;
    [SerializeField]
    private Text textSeasonTime;
    [SerializeField]
    private Text textLeftTime;  //结束时间倒计时
    [SerializeField]
    private Text textTaskTarget;
    [SerializeField]
    private Transform taskRewardTran;  //有任务
    [SerializeField]
    private GridLayoutGroup openTimeLayout;  //开放时间布局
    [SerializeField]
    private GameObject openTimeRoot;  //开放时间弹窗
    [SerializeField]
    private Image openTimeBg; //开放时间背景图
    [SerializeField]
    private GameObject lifeEffect;  //活动开启时进入区域的特效
    [SerializeField]
    private GameObject taskRed;  //任务红点
    [SerializeField]
    private GameObject taskOutRed;  //任务红点
    [SerializeField]
    private Image lifeTaskState;  //待接取的任务
    private bool bSigned;

    [Header("夺旗")]
    [SerializeField]
    private Button btnSign;  //报名按钮
    [SerializeField]
    private Image flagState;  //报名状态图
    [SerializeField]
    private GameObject flagIntroPanel;  //夺旗介绍面板
    [SerializeField]
    private Text textSignCount;  //报名人数
    [SerializeField]
    private GameObject victoryLayout;  //宝箱胜利次数奖励布局
    [SerializeField]
    private Image flagRewardProgress;  //奖励胜利进度
    [SerializeField]
    private Text textFlagSeasonTime;  //夺旗赛季时间
    [SerializeField]
    private Image flagProgressBg;  //宝箱进度条背景图

    [SerializeField]
    private GridLayoutGroup applyTimeLayout;  //报名时间布局
    [SerializeField]
    private GameObject applyTimeRoot;  //报名时间弹窗
    [SerializeField]
    private Image applyTimeBg; //报名时间背景图
    [SerializeField]
    private Text textFlagApplyTime;  //报名时间
    [SerializeField]
    private Text textFlagLeftTime;  //倒计时结束时间
    [SerializeField]
    private GameObject flagEffect;  //开始参战活动开启时进入区域的特效

    /// <summary>
    /// Maps a box config id to the first row drawn for it, so UpdateFlagBoxAwardGet can redraw that
    /// row once the award is taken.
    /// </summary>
    private Dictionary<int, Transform> flagRewardDic = new Dictionary<int, Transform>();

    /// <summary>
    /// Mode key to toggle, rebuilt by ShowList with keys 1 and 2. OnShow and OnValueChanged look
    /// modes up here.
    /// </summary>
    private Dictionary<int, Toggle> togglesDic = new Dictionary<int, Toggle>();

    /// <summary>
    /// The selected mode key, set only in OnValueChanged. The intro, enter, segment and time popup
    /// handlers read it.
    /// </summary>
    private int battleType;

    /// <summary>
    /// Score from the latest info reply of either mode, passed on to the segment panel.
    /// </summary>
    private int curScore;

    /// <summary>
    /// clickReward and lastClickReward are both set to the same reward popup in
    /// OnClickRecieveBoxReward. clickReward is hidden on a background click or a mode switch, and
    /// lastClickReward is hidden when another box is clicked.
    /// </summary>
    private GameObject clickReward;

    private GameObject lastClickReward;

    /// <summary>
    /// Daily task progress passed to the task panel. While it is null, OnClickEveryDayTask opens
    /// that panel with 0 instead.
    /// </summary>
    private ConditionInfo lifeTask;

    private int taskid;

    /// <summary>
    /// The sign-up state from the last flag reply, which picks the action in OnClickSign.
    /// </summary>
    private int curFlagState;

    /// <summary>
    /// True only while the current time is inside a destiny open window, as found by
    /// UpdateDestinyBattleInfo. It is passed to ReqEnterLifeBattle and reset on hide.
    /// </summary>
    private bool bLifeEnterTime;

    public override void PreShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
    {
        base.PreShow(_pre_ui, _args);
    }

    public override void OnLoaded()
    {
        // Intro panels start hidden, and OnClickIntro and OnClickCloseIntro toggle them per mode.
        lifeIntroPanel.SetActive(false);
        flagIntroPanel.SetActive(false);

        btnIntro.onClick.AddListener(OnClickIntro);
        btnEnter.onClick.AddListener(OnClickEnter);
        btnShop.onClick.AddListener(OnClickShop);
        btnSign.onClick.AddListener(OnClickSign);

        btnScore.onClick.AddListener(OnClickScore);
        btnSegment.onClick.AddListener(OnClickSegment);
        btnEveryDayTask.onClick.AddListener(OnClickEveryDayTask);
        // The panel root is itself a button, so a click on empty background closes any open box
        // reward popup.
        GetComponent<Button>().onClick.AddListener(OnClickBg);
        // SetInfo and ShowList run once per load, so the bag count and the toggles are not rebuilt
        // on later shows.
        SetInfo();
        ShowList();
    }

    public override void OnShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
    {
        base.OnShow(_pre_ui, _args);
        // A mode whose toggle is still on from the last show fires no change below, so its info
        // is asked for at the end.
        int shownType = togglesDic.ContainsKey(battleType) && togglesDic[battleType].isOn ? battleType : 0;

        // The first argument is shifted up by one to reach a toggle key. For example, 0 selects
        // key 1 and 1 selects key 2, and a value with no matching key leaves the toggles as they
        // were.
        if (_args != null && _args.Length > 0)
        {
            int type = Convert.ToInt32(_args[0]) + 1;
            if (togglesDic.ContainsKey(type))
            {
                togglesDic[type].isOn = true;
            }
        }
        else
        {
            if (togglesDic.ContainsKey(GlobleDataType.battleLife))
            {
                togglesDic[GlobleDataType.battleLife].isOn = true;
            }
        }

        // Reply handlers are added on every show and removed in OnHide, so each AddEvent here
        // needs its RemoveEvent there.
        GameEventManager.instance.AddEvent<DestinyBattleInfoResponse>(GameEventEnum.Update_DestinyBattleInfo, UpdateDestinyBattleInfo);
        GameEventManager.instance.AddEvent<FlagBattleInfoResponse>(GameEventEnum.Update_FlagBattleInfo, UpdateFlagBattleInfo);
        GameEventManager.instance.AddEvent<FlagApplyResponse>(GameEventEnum.Update_FlagApply, UpdateFlagApply);
        GameEventManager.instance.AddEvent<FlagBoxAwardGetResponse>(GameEventEnum.Update_FlagBoxAwardGet, UpdateFlagBoxAwardGet);
        GameEventManager.instance.AddEvent<DestinyBattleTaskAcceptResponse>(GameEventEnum.Update_DestinyBattleTaskAccept, UpdateDestinyBattleTaskAccept);
        // battleType changes only in OnValueChanged. If turning on a different toggle switched it,
        // shownType no longer matches and no second request goes out.
        if (shownType != 0 && shownType == battleType)
        {
            Util.BaseManager<Game.BattleManager>.instance.ReqBattleInfo(battleType);
        }
    }

    public override void OnHide(UIFrameWork.UIBase _pre_ui)
    {
        base.OnHide(_pre_ui);
        GameEventManager.instance.RemoveEvent<DestinyBattleInfoResponse>(GameEventEnum.Update_DestinyBattleInfo, UpdateDestinyBattleInfo);
        GameEventManager.instance.RemoveEvent<FlagBattleInfoResponse>(GameEventEnum.Update_FlagBattleInfo,UpdateFlagBattleInfo);
        GameEventManager.instance.RemoveEvent<FlagApplyResponse>(GameEventEnum.Update_FlagApply,UpdateFlagApply);
        GameEventManager.instance.RemoveEvent<FlagBoxAwardGetResponse>(GameEventEnum.Update_FlagBoxAwardGet, UpdateFlagBoxAwardGet);
        GameEventManager.instance.RemoveEvent<DestinyBattleTaskAcceptResponse>(GameEventEnum.Update_DestinyBattleTaskAccept, UpdateDestinyBattleTaskAccept);
        // Clearing these makes entry and the task panel wait for fresh info from the next reply.
        bLifeEnterTime = false;
        lifeTask = null;
    }

    private void UpdateDestinyBattleTaskAccept(DestinyBattleTaskAcceptResponse msg)
    {
        // The task panel is closed and then reopened through SetCondition with the accepted task.
        UIFrameWork.UIManager.Instance.HideUI("ui_battlefield_task_panel", false);
        // taskid must be stored before SetCondition, which passes it to the task panel.
        taskid = msg.taskId;
        Battle_taskDef taskDef = Util.SingleInstance.SingleInstance<Battle_taskDefManager>.instance.GetDataByID(msg.taskId);
        if(taskDef != null)
        {
            SetCondition(taskDef.m_conditions);
            SetReward(taskDef.m_award, taskRewardTran);
            lifeTaskState.gameObject.SetActive(false);
            taskRed.SetActive(false);
            taskOutRed.SetActive(false);
        }
    }

    private void SetCondition(string condition)
    {
        // The condition is comma separated: field 0 is the kind and field 2 the target count. For
        // example, "36,a,5" gives the label for 36 followed by ":5" and a target value of 5. Field
        // 1 is not read.
        string[] conditionArr = condition.Split(',');
        int type = int.Parse(conditionArr[0]);
        int dayNum = int.Parse(conditionArr[2]);
        switch(type)
        {
            case 36:  //积分
                textTaskTarget.text = Util.Helper.GetLanguage(50010175) + ":" + dayNum;
                break;
            case 37:  //击杀
                textTaskTarget.text = Util.Helper.GetLanguage(50010176) + ":" + dayNum;
                break;
            case 38:  //助攻
                textTaskTarget.text = Util.Helper.GetLanguage(50010177) + ":" + dayNum;
                break;
            case 39:  //治疗
                textTaskTarget.text = Util.Helper.GetLanguage(50010178) + ":" + dayNum;
                break;
        }

        // A fresh condition starts the accepted task at zero progress. It also becomes lifeTask,
        // so a later task button click shows the same data.
        ConditionInfo condition1 = new ConditionInfo();
        condition1.key = 0;
        condition1.curValue = 0;
        condition1.state = 0;
        condition1.value = dayNum;  //每日上限
        lifeTask = condition1;
        UIFrameWork.UIManager.Instance.ShowUI("ui_battlefield_task_panel", condition1, taskid);
    }

    private void UpdateDestinyBattleInfo(DestinyBattleInfoResponse msg)
    {
        BattleDef battleDef = Util.SingleInstance.SingleInstance<BattleDefManager>.instance.GetDataByID(GlobleDataType.battleLife);
        textTotalScore.text = Util.Helper.GetLanguage(50010189) + "：" + msg.allIntegral;
        textTitleScore.text = Util.Helper.GetLanguage(50010190);
        textSingleScore.text = msg.destinyIntegral + "";
        curScore = msg.destinyIntegral;
        //接下来最近的段位目标
        Battle_rankDef rankDef = Util.BaseManager<Game.BattleManager>.instance.GetRankDef(GlobleDataType.battleLife,msg.destinyIntegral);
        if(rankDef != null)
        {
            scoreProgress.fillAmount = msg.destinyIntegral * 1.0f / rankDef.m_integral;
            // Both rank icons load asynchronously, and each callback shows its image only once the
            // sprite arrives.
            Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.instance.LoadSpriteAsset(rankDef.m_icon_name, delegate (Sprite sprite)
            {
                rankIcon.enabled = true;
                rankIcon.sprite = sprite;
                rankIcon.SetNativeSize();
            }, true);
            Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.instance.LoadSpriteAsset(rankDef.m_icon_name1, delegate (Sprite sprite)
            {
                IconSegmentBg.gameObject.SetActive(true);
                IconSegmentBg.sprite = sprite;
                IconSegmentBg.SetNativeSize();
            }, true);
        }
        lifeTask = msg.task;
        taskid = msg.taskId;
        taskRed.SetActive(false);
        // The task red dots show only when the reply carries no task, meaning one is waiting to be
        // taken.
        if (msg.task != null)
        {
            taskRed.SetActive(false);
            taskOutRed.SetActive(false);
        }
        else
        {
            taskRed.SetActive(true);
            taskOutRed.SetActive(true);
        }
        // Reset before the window loop, which sets it again only if the current time falls inside
        // a window.
        bLifeEnterTime = false;

        textSeasonTime.text = Util.BaseManager<Game.BattleManager>.instance.GetSeasonTime(msg.season);

        // m_time_limit holds windows separated by ';'. Only the first span of each parsed window
        // is used, and entries that fail to parse are skipped.
        string[] dayStr = battleDef.m_time_limit.Split(';');
        string openTime = string.Empty;
        int n = 0;
        Dictionary<TimeSpan, TimeSpan> timeDic = new Dictionary<TimeSpan, TimeSpan>();  //开始时间，结束时间
        Dictionary<TimeSpan, Text> timeTextDic = new Dictionary<TimeSpan, Text>();
        foreach (string str in dayStr)
        {
            Util.TimeHelper.LimitTimeData time = Util.TimeHelper.GetLimitTime(str);
            if (time != null)
            {
                openTime = Util.TimeHelper.ShowWithOutSeconds(time.limitTimes[0].startTime) + "-" + Util.TimeHelper.ShowWithOutSeconds(time.limitTimes[0].endTime);
                // Rows are taken by index under the layout, and rows past n from earlier draws are
                // hidden after the loop.
                Transform tran = UITools.InstantiateChild(n, openTimeLayout.transform);
                tran.gameObject.SetActive(true);
                tran.GetComponent<Text>().text = openTime;
                n++;
                //判断在不在开放时间
                if (Util.TimeHelper.IsCurTime(time.limitTimes[0].startTime, time.limitTimes[0].endTime))
                {
                    bLifeEnterTime = true;
                    int min = Util.TimeHelper.GetLeftTime(time.limitTimes[0].startTime, time.limitTimes[0].endTime);
                    if (min > 0)
                    {
                        // The remaining minutes go into a localized format string, and a zero or
                        // negative count clears the text.
                        textLeftTime.text = string.Format(Util.Helper.GetLanguage(50010191), min);
                    }
                    else
                    {
                        textLeftTime.text = string.Empty;
                    }
                    textOpenTime.text = openTime;
                    tran.GetComponent<Text>().color = Color.yellow;
                }
                else
                {
                    tran.GetComponent<Text>().color = Color.green;
                }
                // Start times must be distinct, because both dictionaries are keyed by them and
                // Add rejects a repeated key.
                timeDic.Add(time.limitTimes[0].startTime, time.limitTimes[0].endTime);
                timeTextDic.Add(time.limitTimes[0].startTime, tran.GetComponent<Text>());
            }
        }
        //不在开放时间
        if (!bLifeEnterTime)
        {
            List<TimeSpan> endList = new List<TimeSpan>();
            foreach (KeyValuePair<TimeSpan, TimeSpan> item in timeDic)
            {
                endList.Add(item.Value);
            }
            TimeSpan endTime = Util.TimeHelper.GetNearTimeSpan(endList);
            foreach (KeyValuePair<TimeSpan, TimeSpan> item in timeDic)
            {
                if(item.Value == endTime)
                {
                    textOpenTime.text = Util.TimeHelper.ShowWithOutSeconds(item.Key) + "-" + Util.TimeHelper.ShowWithOutSeconds(item.Value);
                    timeTextDic[item.Key].color = Color.yellow;
                }
                else
                {
                    timeTextDic[item.Key].color = Color.green;
                }
            }
        }
        for (int i = n; i < openTimeLayout.transform.childCount; i++)
        {
            openTimeLayout.transform.GetChild(i).gameObject.SetActive(false);
        }
        // The popup grows per row, 30 units for the list and 25 for the background. For example, 3
        // windows give heights of 90 and 75.
        openTimeLayout.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 30 * n);
        openTimeBg.GetComponent<RectTransform>().sizeDelta = new Vector2(150, 25 * n);
        if(bLifeEnterTime)
        {
            // The enter button has child objects named In and NotIn, and exactly one is shown to
            // match bLifeEnterTime.
            btnEnter.transform.Find("In").gameObject.SetActive(true);
            btnEnter.transform.Find("NotIn").gameObject.SetActive(false);
            lifeEffect.SetActive(true);
        }
        else
        {
            btnEnter.transform.Find("In").gameObject.SetActive(false);
            btnEnter.transform.Find("NotIn").gameObject.SetActive(true);
            lifeEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Fills reward icons under tran from a semicolon-separated list, where each entry is comma
    /// separated and fields 1 to 3 go to InitItem. A null or empty string changes nothing, so rows
    /// drawn before stay as they were.
    /// </summary>
    private void SetReward(string rewardStr,Transform tran)
    {
        int n = 0;
        //奖励道具
        if (!string.IsNullOrEmpty(rewardStr))
        {
            string[] awardsInfo = Util.Helper.SplitConfigStringBySemicolon(rewardStr);
            for (int i = 0; i < awardsInfo.Length; i++)
            {
                Transform awardTran = UITools.InstantiateChild(n, tran);
                awardTran.gameObject.SetActive(true);
                string[] reward = Util.Helper.SplitConfigStringByComma(awardsInfo[i]);
                // An entry with one field ends the list. Its row was already shown, but n was not
                // advanced, so the cleanup loop below hides it again.
                if (reward.Length == 1)
                {
                    break;
                }
                RewardItem mRewardItemInfo = new RewardItem();
                mRewardItemInfo.InitItem(reward[1], reward[2], reward[3]);
                awardTran.GetComponent<UIItemCircle>().UpdateInfo(mRewardItemInfo);
                n++;
            }
            for (int i = n; i < tran.childCount; i++)
            {
                tran.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    private void UpdateFlagBattleInfo(FlagBattleInfoResponse msg)
    {
        textSignCount.text = msg.applyCount.ToString();
        textTotalScore.text = Util.Helper.GetLanguage(50010189) + "：" + msg.allIntegral;
        textTitleScore.text = Util.Helper.GetLanguage(50010192);
        textSingleScore.text = msg.flagIntergal + "";
        curScore = msg.flagIntergal;
        // Sign-up windows and play windows both come from this one battle entry.
        BattleDef battleDef = Util.SingleInstance.SingleInstance<BattleDefManager>.instance.GetDataByID(101);
        //接下来最近的段位目标
        Battle_rankDef rankDef = Util.BaseManager<Game.BattleManager>.instance.GetRankDef(2,msg.flagIntergal);
        if(rankDef != null)
        {
            scoreProgress.fillAmount = msg.flagIntergal * 1.0f / rankDef.m_integral;
            Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.instance.LoadSpriteAsset(rankDef.m_icon_name, delegate (Sprite sprite)
            {
                rankIcon.enabled = true;
                rankIcon.sprite = sprite;
                rankIcon.SetNativeSize();
            }, true);
            Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.instance.LoadSpriteAsset(rankDef.m_icon_name1, delegate (Sprite sprite)
            {
                IconSegmentBg.gameObject.SetActive(true);
                IconSegmentBg.sprite = sprite;
                IconSegmentBg.SetNativeSize();
            }, true);
        }
        // m_apply_time lists sign-up windows separated by ';', drawn the same way as the destiny
        // open windows.
        string[] dayStrApply = battleDef.m_apply_time.Split(';');
        bool timeApply = false;
        int i = 0;
        Dictionary<TimeSpan, TimeSpan> applyTimeDic = new Dictionary<TimeSpan, TimeSpan>();  //开始时间，结束时间
        Dictionary<TimeSpan, Text> applyTimeTextDic = new Dictionary<TimeSpan, Text>();
        foreach (string str in dayStrApply)
        {
            Util.TimeHelper.LimitTimeData time = Util.TimeHelper.GetLimitTime(str);
            string openTime = string.Empty;
            // A window that fails to parse ends the whole update here. The season text, sign
            // state, countdown and boxes then keep their earlier values.
            if (time == null)
            { return; }
            openTime = Util.TimeHelper.ShowWithOutSeconds(time.limitTimes[0].startTime) + "-" + Util.TimeHelper.ShowWithOutSeconds(time.limitTimes[0].endTime);
            Transform tran = UITools.InstantiateChild(i, applyTimeLayout.transform);
            tran.gameObject.SetActive(true);
            tran.GetComponent<Text>().text = openTime;
            i++;
            //判断在不在报名时间
            if (Util.TimeHelper.IsCurTime(time.limitTimes[0].startTime, time.limitTimes[0].endTime))
            {
                textFlagApplyTime.text = openTime;
                tran.GetComponent<Text>().color = Color.yellow;
                timeApply = true;
            }
            else
            {
                tran.GetComponent<Text>().color = Color.green;
            }
            applyTimeDic.Add(time.limitTimes[0].startTime, time.limitTimes[0].endTime);
            applyTimeTextDic.Add(time.limitTimes[0].startTime, tran.GetComponent<Text>());
        }
        for (int j = i; j < applyTimeLayout.transform.childCount; j++)
        {
            applyTimeLayout.transform.GetChild(j).gameObject.SetActive(false);
        }
        // List and background heights grow by 30 and 25 per sign-up window.
        applyTimeLayout.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 30 * i);
        applyTimeBg.GetComponent<RectTransform>().sizeDelta = new Vector2(150, 25 * i);
        //不在报名时间
        if (!timeApply)
        {
            List<TimeSpan> endList = new List<TimeSpan>();
            foreach (KeyValuePair<TimeSpan, TimeSpan> item in applyTimeDic)
            {
                endList.Add(item.Value);
            }
            TimeSpan endTime = Util.TimeHelper.GetNearTimeSpan(endList);
            foreach (KeyValuePair<TimeSpan, TimeSpan> item in applyTimeDic)
            {
                if (item.Value == endTime)
                {
                    textFlagApplyTime.text = Util.TimeHelper.ShowWithOutSeconds(item.Key) + "-" + Util.TimeHelper.ShowWithOutSeconds(item.Value);
                    applyTimeTextDic[item.Key].color = Color.yellow;
                }
                else
                {
                    applyTimeTextDic[item.Key].color = Color.green;
                }
            }
        }

        textFlagSeasonTime.text = Util.BaseManager<Game.BattleManager>.instance.GetSeasonTime(msg.season);

        string[] dayStr = battleDef.m_time_limit.Split(';');
        // Each window overwrites the countdown text, so the result for the last window in the list
        // is what stays shown.
        foreach (string str in dayStr)
        {
            Util.TimeHelper.LimitTimeData time = Util.TimeHelper.GetLimitTime(str);
            int min = Util.TimeHelper.GetLeftTime(time.limitTimes[0].startTime, time.limitTimes[0].endTime);
            if(min > 0)
            {
                textFlagLeftTime.text = string.Format(Util.Helper.GetLanguage(50010191), min);
            }
            else
            {
                textFlagLeftTime.text = string.Empty;
            }
        }
        string fileName = string.Empty;
        curFlagState = msg.selfStatus;
        // The sign-up state picks the button image and whether the entry effect plays. The effect
        // is on for states 1 and 3 and off for 0 and 2, and any other value leaves it as it was.
        switch (msg.selfStatus)
        {
            case 0:
                fileName = "woyaobaoming";
                flagEffect.SetActive(false);
                break;
            case 1:
                fileName = "woyaobaoming";
                flagEffect.SetActive(true);
                break;
            case 2:
                fileName = "text_zc_yibaoming";
                flagEffect.SetActive(false);
                break;
            case 3:
                fileName = "text_zc_jinruzhanchang";
                flagEffect.SetActive(true);
                break;
        }
        Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.instance.LoadSpriteAsset(fileName, delegate (Sprite sprite)
        {
            flagState.gameObject.SetActive(true);
            flagState.sprite = sprite;
            flagState.SetNativeSize();
        }, true);
        int num = 0;
        int victoryCount = 0;
        float flagCount = 0;
        // Every box with status 1 or higher counts as a victory reached, and each box gets its row
        // by index.
        foreach (FlagBoxInfo item in msg.boxInfo)
        {
            Transform tran = UITools.InstantiateChild(num, victoryLayout.transform);
            tran.gameObject.SetActive(true);
            SetBoxInfo(item.configId, item.status, tran);
            num++;
            if (item.status >= 1)
            {
                victoryCount++;
            }
        }
        // The victory count maps to the bar fill: 1 gives 0, 2 gives 0.5 and 3 gives 1, while 0 or
        // more than 3 leave the bar at 0. For example, statuses 2, 1 and 0 count 2 and fill half
        // the bar.
        switch (victoryCount)
        {
            case 1:
                flagCount = 0;
                break;
            case 2:
                flagCount = 0.5f;
                break;
            case 3:
                flagCount = 1;
                break;
        }
        for (int j = num; j < victoryLayout.transform.childCount; j++)
        {
            victoryLayout.transform.GetChild(j).gameObject.SetActive(false);
        }
        // The box column is 125 units tall per box.
        victoryLayout.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 125 * msg.boxInfo.Count);
        // Disabling and re-enabling the LayoutGroup makes Unity mark it dirty, so the resized rows
        // are laid out again at once.
        victoryLayout.GetComponent<LayoutGroup>().enabled = false;
        victoryLayout.GetComponent<LayoutGroup>().enabled = true;
        flagRewardProgress.fillAmount = flagCount;
        flagProgressBg.rectTransform.sizeDelta = new Vector2(220, 15);
    }

    private void SetBoxInfo(int id, int status, Transform tf)
    {
        // Only the first row seen for an id is kept, so later draws of the same id on another row
        // are not tracked.
        if (!flagRewardDic.ContainsKey(id))
        {
            flagRewardDic.Add(id, tf);
        }
        Battle_flag_box_awardDef awardDef = Util.SingleInstance.SingleInstance<Battle_flag_box_awardDefManager>.instance.GetDataByID(id);
        tf.Find("Text").GetComponent<Text>().text = string.Format(Util.Helper.GetLanguage(50010167),awardDef.m_victory_count);
        Transform rewardTran = tf.Find("RewardItems");
        // The reward popup starts hidden on every redraw and opens only through
        // OnClickRecieveBoxReward.
        rewardTran.gameObject.SetActive(false);
        //奖励道具
        SetReward(awardDef.m_award, rewardTran);
        // The id is copied into a local so the click closure keeps this box's id.
        int boxId = id;
        // Old listeners are removed first, because rows are redrawn on every reply and would
        // otherwise fire one request per past draw.
        tf.Find("BoxIcon").GetComponent<Button>().onClick.RemoveAllListeners();
        tf.Find("BoxIcon").GetComponent<Button>().onClick.AddListener(() => {
            OnClickRecieveBoxReward(boxId, rewardTran);
        });
        GameObject recieveObj = tf.Find("Recieved").gameObject;
        recieveObj.SetActive(status == 2 ? true : false);
        Animator taskAnimator = UITools.RecursionSearch(tf, "BoxIcon").GetComponent<Animator>();
        // Box status maps to an animator state: 0 gives 0, 1 gives 2 and 2 gives 1. Any other
        // status leaves the animation as it was, and only status 2 shows the received mark.
        if (status == 1)
        {
            taskAnimator.SetInteger("state", 2);
        }
        else if (status == 0)
        {
            taskAnimator.SetInteger("state", 0);
        }
        else if (status == 2)
        {
            taskAnimator.SetInteger("state", 1);
        }
    }

    private void OnClickRecieveBoxReward(int id, Transform tf)
    {
        // Only one box reward popup is open at a time, so the one opened before is closed.
        if (lastClickReward != null)
        {
            lastClickReward.SetActive(false);
        }
        clickReward = tf.gameObject;
        lastClickReward = tf.gameObject;
        tf.gameObject.SetActive(true);
        // The request goes out on every box click whatever its status, and the reply arrives in
        // UpdateFlagBoxAwardGet.
        Util.BaseManager<Game.BattleManager>.instance.ReqFlagBoxAwardGet(id);
    }

    private void UpdateFlagBoxAwardGet(FlagBoxAwardGetResponse msg)
    {
        // Replies for a box id never drawn by SetBoxInfo are ignored.
        if (flagRewardDic.ContainsKey(msg.configId))
        {
            SetBoxInfo(msg.configId, (int)FlagBoxAwardStatus.GET, flagRewardDic[msg.configId].gameObject.transform);
        }
    }
    /// <summary>
    /// Only the sign-up count is refreshed, and the full state comes back through the delayed info
    /// request in OnClickSign.
    /// </summary>
    private void UpdateFlagApply(FlagApplyResponse msg)
    {
        textSignCount.text = msg.applyCount.ToString();
    }

    private void ShowList()
    {
        int n = 0;
        // Keys 1 and 2 become the toggle keys, and UpdateItem sets up each row for its mode.
        List<int> listBattle = new List<int>() { 1,2 };
        // Clearing first keeps a rebuild from failing on Add with keys already present.
        togglesDic.Clear();
        foreach (int battle in listBattle)
        {
            Transform tran = UITools.InstantiateChild(n, gridLayout.transform);
            tran.gameObject.SetActive(true);
            tran.GetComponent<UI.UIBattlefieldItem>().UpdateItem(battle);
            togglesDic.Add(battle, tran.GetComponent<Toggle>());
            n++;
        }
        for (int i = n; i < gridLayout.transform.childCount; i++)
        {
            gridLayout.transform.GetChild(i).gameObject.SetActive(false);
        }
        gridLayout.enabled = true;
    }

    private void SetInfo()
    {
        int id = 3000092;
        GoodsDef goodsDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.instance.GetDataByID(id);
        Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.instance.LoadSpriteAsset(goodsDef.m_icon, delegate (Sprite sprite)
        {
            icon.sprite = sprite;
        }, true);
        // The bag count is read once at load, so it is not refreshed on later shows.
        textNum.text = Util.BaseManager<ItemBagPack>.instance.GetItemNumber(id, Bag_Type.Bag).ToString();
    }

    public void OnValueChanged(int type)
    {
        if (togglesDic.ContainsKey(type))
        {
            // A toggle turning off also reaches here and does nothing, so only the newly selected
            // mode is handled.
            if (togglesDic[type].isOn)
            {
                // Both time popups and any open box reward popup close, so nothing from the
                // previous mode stays on screen.
                openTimeRoot.SetActive(false);
                applyTimeRoot.SetActive(false);
                battleType = type;
                if(clickReward != null)
                {
                    clickReward.SetActive(false);
                }
                switch(type)
                {
                    case GlobleDataType.battleLife:
                        Util.BaseManager<Game.BattleManager>.instance.ReqBattleInfo(type);
                        break;
                    case GlobleDataType.battleFlag:
                        Util.BaseManager<Game.BattleManager>.instance.ReqBattleInfo(type);
                        break;
                    case 6:
                        Util.BaseManager<Game.BattleManager>.instance.ReqBattleInfo(type);
                        break;
                }
            }
        }
    }

    private void OnClickIntro()
    {
        // Any mode other than battleLife shows the flag intro.
        if(battleType == GlobleDataType.battleLife)
        {
            lifeIntroPanel.SetActive(true);
        }
        else
        {
            flagIntroPanel.SetActive(true);
        }
    }

    public void OnClickCloseIntro()
    {
        if(battleType == GlobleDataType.battleLife)
        {
            lifeIntroPanel.SetActive(false);
        }
        else
        {
            flagIntroPanel.SetActive(false);
        }
    }

    private void OnClickEnter()
    {
        // bLifeEnterTime is false until a destiny reply finds the current time inside an open
        // window, and again after each hide.
        Util.BaseManager<Game.BattleManager>.instance.ReqEnterLifeBattle(battleType, bLifeEnterTime);
    }

    private void OnClickShop()
    {
        // The shop opens with argument 4, and this panel hides itself.
        UIFrameWork.UIManager.Instance.ShowUI("ui_shop_panel", 4);
        HideSelf();
    }

    private void OnClickSign()
    {
        // The action follows curFlagState from the last flag reply. State 0 or 1 sends a sign-up,
        // state 2 shows a tip, and state 3 asks to enter the flag battle.
        switch(curFlagState)
        {
            case 0:  //未报名
                Util.BaseManager<Game.BattleManager>.instance.ReqFlagApply();
                break;
            case 1:  //3天开启
                Util.BaseManager<Game.BattleManager>.instance.ReqFlagApply();
                // In state 1, the stored push entry for the sign-up button is set to type 2 and a
                // Close_Push event for it is raised.
                if(Util.BaseManager<Game.BattleManager>.instance.battleSignDic.ContainsKey(InhaulCableEnum.FLAG_BATTLE_APPLY_BUTTON))
                {
                    var tip = Util.BaseManager<Game.BattleManager>.instance.battleSignDic[InhaulCableEnum.FLAG_BATTLE_APPLY_BUTTON];
                    tip.type = 2;
                    GameEventManager.Instance.OnEvent(GameEventEnum.Close_Push, InhaulCableEnum.FLAG_BATTLE_APPLY_BUTTON);
                }
                break;
            case 2:  //已报名,匹配中
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(50010193));
                break;
            case 3:  //1天开启
                Util.BaseManager<Game.BattleManager>.instance.ReqEnterBattle(GlobleDataType.battleFlag);
                break;
        }
        // Half a second later the flag info is requested again whatever the state, so the panel
        // redraws with the server's new status.
        Util.Helper.AddDelayAction(0.5f, () => {
            Util.BaseManager<Game.BattleManager>.instance.ReqBattleInfo(GlobleDataType.battleFlag);
        });
    }

    private void OnClickScore()
    {
        // Only sends the request, since this class registers no handler for its reply.
        Util.BaseManager<Game.BattleManager>.instance.ReqBattleIntegralAwardInfo();
    }

    private void OnClickSegment()
    {
        // curScore comes from whichever mode's reply arrived last.
        UIFrameWork.UIManager.Instance.ShowUI("ui_battlefield_segment_panel", battleType,curScore);
    }

    private void OnClickEveryDayTask()
    {
        // With no task, the panel gets 0. Otherwise it gets the stored progress and task id.
        if(lifeTask == null)
        {
            UIFrameWork.UIManager.Instance.ShowUI("ui_battlefield_task_panel", 0);
        }
        else
        {
            UIFrameWork.UIManager.Instance.ShowUI("ui_battlefield_task_panel", lifeTask, taskid);
        }
    }

    private void OnClickBg()
    {
        if(clickReward != null)
        {
            clickReward.SetActive(false);
        }
    }

    public void OnClickShowApplyTime()
    {
        // battleLife and battleFlag here match the mode keys built in ShowList.
        if(battleType == GlobleDataType.battleLife)
        {
            // The layout is enabled before the popup shows, so its rows are arranged when it
            // appears.
            openTimeLayout.enabled = true;
            openTimeRoot.SetActive(true);
        }
        else if(battleType == GlobleDataType.battleFlag)
        {
            applyTimeLayout.enabled = true;
            applyTimeRoot.SetActive(true);
        }
    }

    public void OnClickCloseShowApplyTime()
    {
        // Any mode other than the two listed closes nothing.
        if (battleType == GlobleDataType.battleLife)
        {
            openTimeRoot.SetActive(false);
        }
        else if (battleType == GlobleDataType.battleFlag)
        {
            applyTimeRoot.SetActive(false);
        }
    }
}
