/*
 * Renders one row of the mentor list from a Mentor record and reports clicks on it.
 * MentorListPanel calls Show to fill the row. A row click turns off the highlight held in
 * MentorManager.currentSelect, raises Mentor_Select with the record and tab for MentorSelectView,
 * and then records this row's highlight, so only one row stays lit. The head opens the interactive
 * panel, and the call button sends a randomly chosen greeting.
 */
using System;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Resources;

/// 徒弟列表面板 - 单项
public class MentorItem : MonoBehaviour
{
    private Image headIcon;
    private Image job;
    private Text level;
    private Text name;
    private Text guildName;
    private GameObject call;
    private Mentor data;
    private GameObject state;
    private GameObject select;
    private int tabIndex;

    private int MentorType;

    private void Awake()
    {
        headIcon = UITools.RecursionSearch(transform, "HeadIcon").GetComponent<Image>();
        job = UITools.RecursionSearch(transform, "Job").GetComponent<Image>();
        level = UITools.RecursionSearch(transform, "Level").GetComponent<Text>();
        name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
        guildName = UITools.RecursionSearch(transform, "GuildName").GetComponent<Text>();
        call = UITools.RecursionSearch(transform, "Call").gameObject;
        state = UITools.RecursionSearch(transform, "State").gameObject;
        select = UITools.RecursionSearch(transform, "Select").gameObject;
    }

    private void Start()
    {
        UIEventListener.Get(gameObject).OnClick = OnClickItem;
        UIEventListener.Get(headIcon.gameObject).OnClick = OnClickHead;
    }

    private void OnDisable()
    {
        // Clears the highlight so that a reused row does not come back looking selected.
        select.SetActive(false);
    }

    private void OnClickHead(GameObject obj)
    {
        UIManager.Instance.ShowUI("ui_interactive_panel", data.pid, GameDefine.INTERACTIVE_FILTER.Mentor);
    }

    public void OnClickItem(GameObject obj)
    {
        if (BaseManager<MentorManager>.instance.currentSelect != null)
        {
            BaseManager<MentorManager>.instance.currentSelect.SetActive(false);
        }
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Mentor_Select,data,tabIndex);
        BaseManager<MentorManager>.instance.currentSelect = select;
        BaseManager<MentorManager>.instance.currentSelect.SetActive(true);
    }

    public void Show(Mentor data, int tabIndex, int MentorType)
    {
        this.MentorType = MentorType;
        this.tabIndex = tabIndex;
        this.data = data;
        string headStr = UI.UIHelper.GetCircularHeadIconName((Career_Type) data.job, (Sex_Type) data.sex);
        // The sprites are assigned inside the load callbacks, not at this point.
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(headStr,s=>headIcon.sprite = s, true);
        
        string jobStr = GameDefine.GetCareerIconName2((Career_Type) data.job);
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(jobStr,s=>job.sprite = s, true);
        
        level.text = data.level + "";
        guildName.text = string.IsNullOrEmpty(data.guildName) ? Helper.GetLanguage(50020020) : data.guildName;
        // The call button shows only when callResult is 0 and the tab differs by exactly one from
        // MentorType. With the panel passing tab 1 or 2 and MentorType 1 or 2, MentorType 1 on tab
        // 2 (1+1) and MentorType 2 on tab 1 (2-1) show it, and equal values hide it.
        state.SetActive(data.callResult == 1);
        call.SetActive(data.callResult==0 && (MentorType + 1 == tabIndex || MentorType - 1 == tabIndex));
        name.text = data.pname;
        // Plain assignment replaces the earlier handler, so repeated Show calls leave just one
        // call handler.
        UIEventListener.Get(call).OnClick = OnClickCall;
    }

    private void OnClickCall(GameObject obj)
    {
        // Reads config entry 84 when MentorType is 1 and 83 otherwise, as a '|'-separated list of
        // messages.
        string configString = SingleInstance<GlobalDefManager>.instance.GetDataByID(MentorType==1?84:83).m_value;
        string[] contents = configString.Split('|');
        // With int bounds Random.Range excludes the upper bound, so a three-part list gives index
        // 0, 1 or 2.
        int index = UnityEngine.Random.Range(0, contents.Length);

        BaseManager<MentorManager>.Instance.SendMentorgCallREQ(tabIndex,  data.pid, 
            ChatHelper.FriendChatConvertContent(data.pid,contents[index]));
    }
}
