/*
 * Drives the guild battle tab. It shows the battle times and rewards of battle definition 301,
 * labels the apply button by the guild's challenge status, and runs the declare-war flow. OnEnable
 * subscribes to the guild list, own guild, declare and war info events, and OnDisable removes
 * them. OnClickBattle checks the leader post and the kill bounds, then requests the guild list.
 * When the list arrives, GuildListUpdate reads the limits and builds rival rows, and the row's
 * confirm sends the declaration.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UIFrameWork;
using System;

using ProtoMessage;
using Game;
using Util;
using UI;


public class UIGuildBattlePanel : MonoBehaviour
{
    [SerializeField]
    private GameObject warList;
    [SerializeField]
    private ScrollRect guildlistView;
    [SerializeField]
    private InputField killInput;
    [SerializeField]
    private InputField peopleInput;

    [SerializeField]
    private List<UIGuildBattleIntroItem> guildBattleIntroItems;

    [SerializeField]
    private Transform victorRewards;
    [SerializeField]
    private Transform failReards;

    [SerializeField]
    private Text textChallenge;

    [SerializeField]
    private GameObject btnList;
    [SerializeField]
    private GameObject btnBattle;
    [SerializeField]
    private GameObject btnEnter;

    [SerializeField]
    private Text textStart;

    /// <summary>
    /// Copied from the own guild entity in OnEnable and on Guild_Self_Update.
    /// </summary>
    private int challengeStatus;

    /// <summary>
    /// Defaults used until GuildListUpdate parses the inputs; the current values are passed to
    /// every row.
    /// </summary>
    private int killLimit = 10;
    private int peopleLimit = 10;

    /// <summary>
    /// The war list starts hidden each time the panel is enabled. Without an own guild entity, the
    /// button label falls back to status 0.
    /// </summary>
    private void OnEnable()
    {
        warList.SetActive(false);
        GameEventManager.Instance.AddEvent(GameEventEnum.Guild_List_Update,
          GuildListUpdate);
        GameEventManager.instance.AddEvent<DeclareGuildResponse>(GameEventEnum.Update_DeclareGuild, UpdateDeclareGuild);
        GameEventManager.instance.AddEvent<GuildDeclareWarInfoResponse>(GameEventEnum.Update_GuildDeclareWarInfo, UpdateGuildDeclareWarInfo);
        GameEventManager.instance.AddEvent(GameEventEnum.Guild_Self_Update, GuildSelfUpdate);

        SetInfo();
        GuildEntity entity = GuildInfoManager.instance.GetSelfGuildEntity();
        if(entity != null)
        {
            challengeStatus = entity.challengeStatus;
            SetApplyStatus(challengeStatus);
        }
        else
        {
            SetApplyStatus(0);
        }
    }

    /// <summary>
    /// Status 0 and status 2 each have one label. Status 1 shows its own label only to the leader
    /// post and the status 0 label to everyone else. Status 1 without member info, and any other
    /// value, leave the label unchanged.
    /// </summary>
    private void SetApplyStatus(int status)
    {
        switch(status)
        {
            case 0:
                btnEnter.transform.Find("Text").GetComponent<Text>().text = Helper.GetLanguage(50010207);
                break;
            case 1:
                if (GuildInfoManager.instance.GetSelfMemberInfo() != null)
                {
                    if (GuildInfoManager.instance.GetSelfMemberInfo().member_post == GuildPost.UNIONBADGE)
                    {
                        btnEnter.transform.Find("Text").GetComponent<Text>().text = Helper.GetLanguage(50010208);
                    }
                    else
                    {
                        btnEnter.transform.Find("Text").GetComponent<Text>().text = Helper.GetLanguage(50010207);
                    }
                }
                break;
            case 2:
                btnEnter.transform.Find("Text").GetComponent<Text>().text = Helper.GetLanguage(50010209);
                break;
        }
    }

    /// <summary>
    /// Mirrors the subscriptions in OnEnable, so no handler runs while the panel is disabled.
    /// </summary>
    private void OnDisable()
    {
        GameEventManager.Instance.RemoveEvent(GameEventEnum.Guild_List_Update,
            GuildListUpdate);
        GameEventManager.instance.RemoveEvent<DeclareGuildResponse>(GameEventEnum.Update_DeclareGuild, UpdateDeclareGuild);
        GameEventManager.instance.RemoveEvent<GuildDeclareWarInfoResponse>(GameEventEnum.Update_GuildDeclareWarInfo, UpdateGuildDeclareWarInfo);
        GameEventManager.instance.RemoveEvent(GameEventEnum.Guild_Self_Update, GuildSelfUpdate);
    }

    /// <summary>
    /// Unlike OnEnable, a null entity here leaves the label as it was.
    /// </summary>
    private void GuildSelfUpdate()
    {
        GuildEntity entity = GuildInfoManager.instance.GetSelfGuildEntity();
        if (entity != null)
        {
            challengeStatus = entity.challengeStatus;
            SetApplyStatus(challengeStatus);
        }
    }

    private void UpdateGuildDeclareWarInfo(GuildDeclareWarInfoResponse msg)
    {
    }

    void SetInfo()
    {
        // Every intro item gets the same definition, and both reward lists are rebuilt from it on
        // each enable.
        BattleDef def = BattleDefManager.instance.GetDataByID(301);
        foreach (var item in guildBattleIntroItems)
        {
            item.UpdateItem(def);
        }
        SetReward(def.m_victor_awards, victorRewards);
        SetReward(def.m_show_awards, failReards);
    }

    /// <summary>
    /// The reward string is a semicolon-separated list of comma-separated entries; fields 1 to 3 of
    /// each entry go to RewardItem.InitItem and field 0 is not used. An entry with one field ends
    /// the loop. Its row was already activated, but n was not advanced, so the trailing loop hides
    /// it. Example: two full entries followed by a one-field entry show rows 0 and 1 and hide every
    /// later child. An empty string changes nothing.
    /// </summary>
    public void SetReward(string rewardStr, Transform tran)
    {
        int n = 0;
        if (!string.IsNullOrEmpty(rewardStr))
        {
            string[] rewards = Helper.SplitConfigStringBySemicolon(rewardStr);
            foreach (var reward in rewards)
            {
                Transform g = UITools.InstantiateChild(n, tran, true);
                g.gameObject.SetActive(true);
                string[] ss = Helper.SplitConfigStringByComma(reward);
                if (ss.Length == 1)
                {
                    break;
                }
                RewardItem info = new RewardItem();
                info.InitItem(ss[1], ss[2], ss[3]);
                g.GetComponent<UIItemCircle>().UpdateInfo(info);
                n++;
            }
            for (int i = n; i < tran.childCount; i++)
            {
                tran.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Only status 0 shows a tip; other statuses give no feedback here.
    /// </summary>
    private void UpdateDeclareGuild(DeclareGuildResponse msg)
    {
        if (msg.status == 0)
        {
            GameEventManager.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010210));
        }
    }

    private void GuildListUpdate()
    {
        if (!GuildInfoManager.instance.HasJoinedGuild())
        {
            return;
        }
        // Empty or non-numeric input keeps the previous limit, so the list is still rebuilt.
        int parsed;
        if (int.TryParse(killInput.text, out parsed)) killLimit = parsed;
        if (int.TryParse(peopleInput.text, out parsed)) peopleLimit = parsed;
        List<GuildEntity> lists = GuildInfoManager.instance.GetGuildList();

        // The own guild is skipped by id, so the rows hold only rivals, and n counts the rows
        // actually filled.
        long selfid = GuildInfoManager.instance.GetSelfGuildEntity().guildEntutyId;
        int n = 0;
        foreach (var g in lists)
        {
            if (g.guildEntutyId != selfid)
            {
                Transform guild = UITools.InstantiateChild(n, guildlistView.content, true);
                guild.gameObject.SetActive(true);
                guild.GetComponent<UIGuildBattleListItem>().UpdateItem(g, killLimit, peopleLimit);
                n++;
            }
        }
        for (int i = n; i < guildlistView.content.childCount; i++)
        {
            guildlistView.content.GetChild(i).gameObject.SetActive(false);
        }
        // The height uses the full list count at 85 per entry, own guild included. Example: 6
        // guilds, one of them our own, give 5 rows and a height of 510.
        guildlistView.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 85 * lists.Count);
    }

    /// <summary>
    /// Value 1 requests war info; values 2, 3 and 4 all show the same tip, and any other value does
    /// nothing.
    /// </summary>
    public void OnClickEnterDetail(int value)
    {
        switch (value)
        {
            case 1:
                BattleManager.instance.ReqGuildDeclareWarInfo();
                break;
            case 2:
                GameEventManager.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50020034));
                break;
            case 3:
                GameEventManager.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50020034));
                break;
            case 4:
                GameEventManager.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50020034));
                break;
        }
    }

    public void OnClickReturnEnter()
    {
        warList.SetActive(false);
    }

    /// <summary>
    /// Only the leader post may proceed. Global definition 57 holds "min,max" for kills. An
    /// unparseable or too low input is reset to the minimum, and a too high one to the maximum,
    /// each with a tip and no request. Example with "5,50": "3" becomes 5, "60" becomes 50, and
    /// "20" opens the war list and requests the guild list, whose update event then runs
    /// GuildListUpdate.
    /// </summary>
    public void OnClickBattle()
    {
        if (GuildInfoManager.instance.GetSelfMemberInfo().member_post != GuildPost.UNIONBADGE)
        {
            GameEventManager.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010211));
            return;
        }
        
        string[] killStrs = GlobalDefManager.instance.GetDataByID(57).m_value.Split(',');

        int kill;
        if (!int.TryParse(killInput.text, out kill) || kill < int.Parse(killStrs[0]))
        {
            killInput.text = killStrs[0];
            GameEventManager.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010212) + killStrs[0]);
            return;
        }
        if (kill > int.Parse(killStrs[1]))
        {
            killInput.text = killStrs[1];
            GameEventManager.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010213) + killStrs[1]);
            return;
        }

        warList.SetActive(true);
        GuildInfoManager.instance.RequestGuildList();
    }

    public void OnClickBattleBook()
    {
        BattleManager.instance.ReqDeclareGuildNoticeList();
    }

    /// <summary>
    /// Closes the rival list and requests fresh war info.
    /// </summary>
    public void OnClickReturnDetail()
    {
        warList.SetActive(false);
        BattleManager.instance.ReqGuildDeclareWarInfo();
    }

    public void OnClickEnterBattle()
    {
        BattleManager.instance.ReqGuildChallengeApply();
    }

    /// <summary>
    /// Only the upper bound is enforced while typing; values below the minimum are caught in
    /// OnClickBattle.
    /// </summary>
    public void OnKillValueInput(string value)
    {
        string[] killStrs = GlobalDefManager.instance.GetDataByID(57).m_value.Split(',');
        int num;
        if (int.TryParse(value, out num))
        {
            if (num > int.Parse(killStrs[1]))
            {
                killInput.text = killStrs[1];
            }
        }
    }

    /// <summary>
    /// Caps the people input at the own guild's member limit; non-numeric text is left as typed.
    /// </summary>
    public void OnPeopleValueInput(string value)
    {
        int memberCap = GuildInfoManager.instance.GetSelfGuildEntity().guildPersonNumUp;
        int num;
        if (int.TryParse(value, out num))
        {
            if (num > memberCap)
            {
                peopleInput.text = memberCap.ToString();
            }
        }
    }

    public void OnClickBattleInfo()
    {
        UIManager.Instance.ShowUI("ui_guildbattle_info_panel");
    }

    /// <summary>
    /// The replace panel opens only while the current battle type is guild challenge; otherwise a
    /// tip is shown.
    /// </summary>
    public void OnClickReplace()
    {
        if (BattleManager.instance.CurBattleType == BattleType.Guild_Chanllenge)
        {
            UIManager.Instance.ShowUI("ui_guildbattle_replace_panel");
        }
        else
        {
            GameEventManager.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010214));
        }
    }
}
