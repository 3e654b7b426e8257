/*
 * Shows the end-of-battle result screen for several battle types. OnShow resets every result
 * element to hidden, then picks a branch from BattleManager.CurBattleType and casts its single
 * argument to that type's response. Flag battles show win, lose or draw and their rewards, then
 * request team statistics that arrive through the event subscribed in OnShow and removed in
 * OnHide. Guild challenges show rewards taken from the battle config, and life battles keep the
 * ranking response for the detail button. Update counts down from BattleManager's result time and
 * hides the panel when it runs out; closing by button also asks BattleManager to leave the
 * battlefield.
 */
using DG.Tweening;
using Game;
using ProtoMessage;
using System;
using System.Collections.Generic;
using UI;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;

public class UIBattlefieldEndPanel : UIBase
{
    [SerializeField]
    private GridLayoutGroup rewardLayout;
    [SerializeField]
    private GameObject rewardTip;
    [SerializeField]
    private GameObject guildPanel;
    [SerializeField]
    private Button btnClose;
    [SerializeField]
    private Button btnLeave;
    [SerializeField]
    private Button btnDetail;
    [SerializeField]
    private Button btnReturn;
    [SerializeField]
    private Image victory;
    [SerializeField]
    private Image failure;
    [SerializeField]
    private Image same;
    [SerializeField]
    private Image finish;
    [SerializeField]
    private Text textLeave;
    [SerializeField]
    private GameObject winPanel;
    [SerializeField]
    private UIBattlefieldRecordPanel recordPanel;
    /// <summary>
    /// Guild challenge section: rewardTran receives the reward icons from SetReward, while the two
    /// scroll views receive the flag battle team statistics.
    /// </summary>
    [Header("帮会战场")]
    [SerializeField]
    private Transform rewardTran;
    [SerializeField]
    private ScrollRect leftScrollRect;
    [SerializeField]
    private ScrollRect rightScrollRect;
    /// <summary>
    /// Created anew in each OnShow, so the countdown in Update restarts whenever the panel is
    /// shown.
    /// </summary>
    private FloatTimeCounter resultCounter = null;
    /// <summary>
    /// Set only by the life battle branch so that OnClickDetail can pass it on to the life report
    /// panel.
    /// </summary>
    private DestinyBattleRankingResponse destinyBattleRanking = null;
    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
        base.PreShow(_pre_ui, _args);
    }

    /// <summary>
    /// Wires the buttons once when the panel loads; close and leave both run OnClickClose.
    /// </summary>
    public override void OnLoaded()
    {
        this.btnClose.onClick.AddListener(OnClickClose);
        this.btnLeave.onClick.AddListener(OnClickClose);
        this.btnDetail.onClick.AddListener(OnClickDetail);
        this.btnReturn.onClick.AddListener(OnClickReturn);
        recordPanel.OnLoaded();
    }

    public override void OnShow(UIBase _pre_ui, params object[] _args)
    {
        base.OnShow(_pre_ui, _args);
        // Subscribed before the flag branch requests statistics, so the response can reach
        // UpdateFlagBattleStatistics. OnHide removes the same handler.
        GameEventManager.instance.AddEvent<FlagBattleStatisticsResponse>(GameEventEnum.Update_FlagBattleStatistics, UpdateFlagBattleStatistics);

        
        
        // Resets to the summary view with all result images and reward areas hidden, since the
        // branch below turns on only what its battle type needs.
        this.winPanel.SetActive(true);
        this.recordPanel.gameObject.SetActive(false);
        this.btnReturn.gameObject.SetActive(false);
        this.btnDetail.gameObject.SetActive(true);
        rewardTip.SetActive(false);
        this.finish.gameObject.SetActive(false);
        this.victory.gameObject.SetActive(false);
        this.failure.gameObject.SetActive(false);
        this.same.gameObject.SetActive(false);
        this.resultCounter = new FloatTimeCounter();
        this.rewardLayout.gameObject.SetActive(false);
        guildPanel.SetActive(false);
        //根据不同类型展示不同结果
        if (_args.Length == 1)
        {
            if (BattleManager.instance.CurBattleType == BattleType.Flag)
            {
                FlagBattleFinshRespnose responseMsg = _args[0] as FlagBattleFinshRespnose;
                UpdateFlagBattleFinsh(responseMsg);
                ShowRewardList(responseMsg.itemAttribute);
                // The reward tip is shown only when firstAward is false; the life branch applies
                // the same rule.
                rewardTip.SetActive(!responseMsg.firstAward);
                this.btnReturn.gameObject.SetActive(false);
                this.btnDetail.gameObject.SetActive(true);
                BattleManager.instance.ReqFlagBattleStatistics();
                
            }
            else if (BattleManager.instance.CurBattleType == BattleType.Simulation_Field)
            {
                this.victory.gameObject.SetActive(true);
            }
            else if (BattleManager.instance.CurBattleType == BattleType.Guild_Chanllenge)
            {
                GuildChallengeFinshResponse responseMsg = _args[0] as GuildChallengeFinshResponse;
                guildPanel.SetActive(true);
                UpdateGuildBattleFinsh(responseMsg);                
            }
            else if (BattleManager.instance.CurBattleType == BattleType.Life)
            {
                this.destinyBattleRanking = _args[0] as DestinyBattleRankingResponse;
                rewardTip.SetActive(!destinyBattleRanking.firstAward);
                this.finish.gameObject.SetActive(true);
                this.ShowRewardList(this.destinyBattleRanking.itemAttribute);
            }
            
        }
    }

    public override void OnHide(UIBase _pre_ui)
    {
        base.OnHide(_pre_ui);
        GameEventManager.instance.RemoveEvent<FlagBattleStatisticsResponse>(GameEventEnum.Update_FlagBattleStatistics, UpdateFlagBattleStatistics);
    }


    private void Update()
    {
        // Example: with a result time of 10 and 3.4 seconds passed, the text shows 10 - 3 = 7.
        // Once the passed time reaches 10, the panel hides itself. The countdown text is rebuilt
        // every frame from the 50010162 text.
        if (this.resultCounter.GetPassTime() < BattleManager.instance.GetResultTime())
        {
            this.textLeave.text = string.Format(Helper.GetLanguage(50010162) + "({0}) ", BattleManager.instance.GetResultTime() - (int)this.resultCounter.GetPassTime());
        }
        else
        {
            this.HideSelf();
        }
    }

    /// <summary>
    /// Team side 2 goes to the left list and any other side goes to the right, so with two teams
    /// each list gets one team's players.
    /// </summary>
    private void UpdateFlagBattleStatistics(FlagBattleStatisticsResponse msg)
    {
        foreach (FlagTeamInfo item in msg.flagTeamInfo)
        {
            
            if (item.teamSide == 2)
            {                
                ShowList(item.statistics, leftScrollRect);
            }
            else
            {                
                ShowList(item.statistics, rightScrollRect);
            }
                        
        }
    }

    /// <summary>
    /// Adds one icon per ItemAttribute (model id, count, third field "0") and hides leftover
    /// children. It then fixes the layout size at 650 by 300 and turns the GridLayoutGroup off and
    /// on, which makes Unity rebuild the arrangement with the new children.
    /// </summary>
    private void ShowRewardList(List<ItemAttribute> list)
    {
        this.rewardLayout.gameObject.SetActive(true);
        int i = 0;
        foreach (var item in list)
        {
            Transform tran = UITools.InstantiateChild(i, rewardLayout.transform, true);
            tran.gameObject.SetActive(true);
            RewardItem reward;
            reward = new RewardItem();
            reward.InitItem(item.modelId.ToString(), item.count.ToString(), "0");
            tran.GetComponent<UIItemCircle>().UpdateInfo(reward);
            i++;
        }
        for (int j = i; j < this.rewardLayout.transform.childCount; j++)
        {
            rewardLayout.transform.GetChild(j).gameObject.SetActive(false);
        }
        rewardLayout.GetComponent<RectTransform>().sizeDelta = new Vector2(650, 300);
        GridLayoutGroup component = rewardLayout.GetComponent<GridLayoutGroup>();
        component.enabled = false;
        component.enabled = true;
    }

    /// <summary>
    /// Uses the same fill pattern for player rows: each child at index i gets one player, later
    /// children are hidden, and the layout is toggled to force a rebuild.
    /// </summary>
    private void ShowList(List<FlagBattlePlayerInfo> list, ScrollRect listView)
    {
        listView.gameObject.SetActive(true);
        int i = 0;
        foreach (var item in list)
        {
            Transform tran = UITools.InstantiateChild(i, listView.content, true);
            tran.gameObject.SetActive(true);
            tran.GetComponent<UI.UIFlagBattleReportItem>().UpdateItem(item);
            i++;
        }
        for (int j = i; j < listView.content.childCount; j++)
        {
            listView.content.GetChild(j).gameObject.SetActive(false);
        }
        // The content height is 42 per entry, e.g. 6 players give 252, so the scroll view can
        // reach every row.
        listView.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 42 * list.Count);
        LayoutGroup component = listView.content.GetComponent<LayoutGroup>();
        component.enabled = false;
        component.enabled = true;
    }

    /// <summary>
    /// Result 0 is failure, 1 is victory and 2 is a draw. Any other value leaves the images as
    /// OnShow reset them, all hidden.
    /// </summary>
    private void UpdateFlagBattleFinsh(FlagBattleFinshRespnose msg)
    {
        switch (msg.result)
        {
            case 0:
                this.victory.gameObject.SetActive(false);
                this.failure.gameObject.SetActive(true);
                this.same.gameObject.SetActive(false);
                break;
            case 1:
                this.victory.gameObject.SetActive(true);
                this.failure.gameObject.SetActive(false);
                this.same.gameObject.SetActive(false);
                break;
            case 2:
                this.victory.gameObject.SetActive(false);
                this.failure.gameObject.SetActive(false);
                this.same.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// The reward string comes from the current battle's config, m_victor_awards or m_fail_awards,
    /// and not from the message.
    /// </summary>
    private void UpdateGuildBattleFinsh(GuildChallengeFinshResponse msg)
    {
        string reward = string.Empty;

        if (msg.victory)
        {
            this.victory.gameObject.SetActive(true);
            this.failure.gameObject.SetActive(false);
            this.same.gameObject.SetActive(false);
            reward = BattleManager.instance.battleDef.m_victor_awards;
        }
        else
        {
            this.victory.gameObject.SetActive(false);
            this.failure.gameObject.SetActive(true);
            this.same.gameObject.SetActive(false);
            reward = BattleManager.instance.battleDef.m_fail_awards;
        }
        SetReward(reward, rewardTran);
    }

    /// <summary>
    /// Works like the task row's parser: the string is split into semicolon-separated entries, and
    /// fields 1 to 3 of each comma-split entry build the RewardItem. A single-field entry stops the
    /// loop, and children from the last filled index onward are hidden. An empty string changes
    /// nothing.
    /// </summary>
    public void SetReward(string rewardStr, Transform tran)
    {
        int i = 0;
        if (!string.IsNullOrEmpty(rewardStr))
        {
            string[] awards = Helper.SplitConfigStringBySemicolon(rewardStr);
            foreach (string award in awards)
            {
                Transform item = UITools.InstantiateChild(i, tran, true);
                item.gameObject.SetActive(true);
                string[] itemStr = Helper.SplitConfigStringByComma(award);
                if (itemStr.Length == 1)
                    break;
                RewardItem reward;
                reward = new RewardItem();
                reward.InitItem(itemStr[1], itemStr[2], itemStr[3]);
                item.GetComponent<UIItemCircle>().UpdateInfo(reward);

                i++;
            }
            for (int j = i; j < tran.childCount; j++)
            {
                tran.GetChild(j).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hides the panel first, then requests leaving the battlefield. The timeout in Update only
    /// hides the panel and does not send this request.
    /// </summary>
    private void OnClickClose()
    {
        this.HideSelf();
        BattleManager.instance.ReqLeaveBattleField();
    }


    /// <summary>
    /// Restores the summary view that OnClickDetail's fallback branch swaps out.
    /// </summary>
    private void OnClickReturn()
    {
        this.winPanel.SetActive(true);
        this.recordPanel.gameObject.SetActive(false);
        this.btnReturn.gameObject.SetActive(false);
        this.btnDetail.gameObject.SetActive(true);        
    }
    /// <summary>
    /// Guild, flag and life battles each open a separate report panel, and the life panel receives
    /// the stored ranking response. Other types swap this panel to its embedded record view and
    /// show the return button.
    /// </summary>
    private void OnClickDetail()
    {
        if (BattleManager.instance.CurBattleType == BattleType.Guild_Chanllenge)
        {
            UIManager.Instance.ShowUI("ui_guildbattle_report_panel");
        }
        else if (BattleManager.instance.CurBattleType == BattleType.Flag)
        {
            UIManager.Instance.ShowUI("ui_flagbattle_report_panel");            
        }
        else if (BattleManager.instance.CurBattleType == BattleType.Life)
        {
            UIManager.Instance.ShowUI("ui_lifebattle_report_panel", destinyBattleRanking);
        }
        else
        {
            recordPanel.OnShow();
            this.winPanel.SetActive(false);
            this.recordPanel.gameObject.SetActive(true);
            this.btnReturn.gameObject.SetActive(true);
            this.btnDetail.gameObject.SetActive(false);
        }
        
    }

}
