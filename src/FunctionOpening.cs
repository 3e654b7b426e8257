/*
 * Drives the main-screen widget that previews the next function to unlock and flags functions
 * ready to claim. A static list of FunctionOpen entries, each a modelId with a state, is refreshed
 * from server responses. FilterIDs classifies that list against the player's level and the
 * Function_openDef table. Startup and level-ups send FunctionOpenRequest for entries the player
 * now qualifies for, and each response rewrites the list and redraws the widget through
 * CheckShowButton and Show. Talk, background and panel events only toggle the highlight effect and
 * red dot.
 */
using System;
using System.Collections.Generic;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Game;
using Util.Resources;
using Util.Network;

public class FunctionOpening : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives this component; it is filled elsewhere, and Start skips the server
    /// sync when it is null or empty.
    /// </summary>
    public static List<FunctionOpen> ListMessages
    {
        get { return FunctionOpening.listMessages; }
        set { FunctionOpening.listMessages = value; }
    }


    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static FunctionOpening Instance
    {
        get { return instance; }
    }

    private void Awake()
    {
        instance = this;
        group = UITools.RecursionSearch(transform, "FunctionOpens");
        red = UITools.RecursionSearch(group, "Red").gameObject;
        icon = UITools.RecursionSearch(group, "Icon").GetComponent<Image>();
        progressText = UITools.RecursionSearch(group, "ProgressText").GetComponent<Text>();
        openLevel = UITools.RecursionSearch(group, "OpenLevel").GetComponent<Text>();
        functionName = UITools.RecursionSearch(group, "FunctionName").GetComponent<Text>();
        effect = UITools.RecursionSearch(group, "Effect").gameObject;
        // Subscribes to server replies, level-ups and UI visibility events here; OnDestroy removes
        // the same five handlers.
        UIEventListener.Get(icon.gameObject).OnClick = OnClickFunctonOpen;
        effect.SetActive(false);
        GameEventManager.Instance.AddEvent<FunctionOpenResponse>(GameEventEnum.FunctionOpen_Success,
            FunctionOpen_Success);
        GameEventManager.Instance.AddEvent<FunctionOpenGetResponse>(GameEventEnum.FunctionOpen_Get,
            FunctionOpen_Get);
        
        GameEventManager.Instance.AddEvent(GameEventEnum.MainCharacterLevelUp, MainCharacterLevelUp);
        GameEventManager.instance.AddEvent<bool>(GameEventEnum.Show_Talk, OnTalk);
        GameEventManager.Instance.AddEvent<bool>(GameEventEnum.OnBackgroundEnabled, OnUIEnabled);
    }

    /// <summary>
    /// Clearing the flag makes Update redraw the widget on the first frame after the component is
    /// enabled again.
    /// </summary>
    private void OnDisable()
    {
        isCheck = false;
    }

    private void OnDestroy()
    {
        GameEventManager.instance.RemoveEvent<bool>(GameEventEnum.Show_Talk, OnTalk);
        GameEventManager.Instance.RemoveEvent<FunctionOpenResponse>(GameEventEnum.FunctionOpen_Success,
            FunctionOpen_Success);
        GameEventManager.Instance.RemoveEvent<FunctionOpenGetResponse>(GameEventEnum.FunctionOpen_Get,
            FunctionOpen_Get);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.MainCharacterLevelUp, MainCharacterLevelUp);
        GameEventManager.Instance.RemoveEvent<bool>(GameEventEnum.OnBackgroundEnabled, OnUIEnabled);
    }

    /// <summary>
    /// The effect shows only when the background UI is enabled, at least one function is claimable
    /// and the function panel is closed. The red dot depends only on the claimable count. Sorting
    /// order 51 is applied to the effect's renderers on each call.
    /// </summary>
    private void OnUIEnabled(bool obj)
    {
        var ids = FilterIDs(FilterType.CanReceive);
        var isPanel = UIManager.Instance.IsShowPanel("ui_function_open_panel");
        var renders = effect.GetComponentsInChildren<Renderer>();
        foreach (var renderer in renders)
        {
            renderer.sortingOrder = 51;
        }
        effect.SetActive(obj && ids.Count > 0 && !isPanel);
        red.SetActive(ids.Count>0);
    }

    /// <summary>
    /// Inverse of OnUIEnabled for dialogue: the effect hides while a talk is shown and returns when
    /// it ends, if something is still claimable.
    /// </summary>
    private void OnTalk(bool obj)
    {
        var ids = FilterIDs(FilterType.CanReceive);
        var isPanel = UIManager.Instance.IsShowPanel("ui_function_open_panel");
        effect.SetActive(!obj && ids.Count > 0 && !isPanel);
        
    }


    private void MainCharacterLevelUp()
    {
        var level = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level;
        // Keeps the target after the slash and replaces only the level, e.g. "12/20" at level 13
        // becomes "13/20"; the text must already contain a slash.
        progressText.text = string.Format("{0}/{1}", level, progressText.text.Split('/')[1]);
        CheckHasOpen();
    }

    /// <summary>
    /// Applies a single-entry update from the server and redraws; UpdateMessage ignores modelIds
    /// that are not already listed.
    /// </summary>
    private void FunctionOpen_Get(FunctionOpenGetResponse msg)
    {
        UpdateMessage(new List<FunctionOpen>() {new FunctionOpen() { modelId = msg.modelId, state = msg.state}});
        CheckShowButton();
    }

    private void FunctionOpen_Success(FunctionOpenResponse msg)
    {
        UpdateMessage(msg.data);
        CheckShowButton();
        ShowOpenEffect(msg);
    }

    private void ShowOpenEffect(FunctionOpenResponse msg)
    {
        if (msg.data.Count == 0)
        {
            return;
        }
        var def = SingleInstance<Function_openDefManager>.Instance.GetDataByID(msg.data[msg.data.Count-1].modelId);
    }

    /// <summary>
    /// Replaces entries of the shared list in place when their modelId matches. Entries not already
    /// in the list are never added, and if the update holds a modelId twice, the later one wins.
    /// </summary>
    private void UpdateMessage(List<FunctionOpen> msgData)
    {
        for (int i = 0; i < listMessages.Count; i++)
        {
            var item = listMessages[i];
            foreach (var msgItem in msgData)
            {
                if (item.modelId == msgItem.modelId)
                {
                    ListMessages[i] = msgItem;
                }
            }
        }
    }

    private void Start()
    {
        foreach (var renderer in _Renderers)
        {
            // This component's own renderers go to sorting order 1.
            renderer.sortingOrder = 1;
        }
        if (listMessages == null || listMessages.Count == 0)
        {
            return;
        }
        // When a request goes out, the redraw waits for the FunctionOpen_Success reply; Update
        // still redraws once on the first frame.
        var sync = SynchData();
        if (!sync)
        {
            CheckShowButton();
        }
    }

    /// <summary>
    /// Returns whether a request was sent. Every Not_Open entry whose unlock level is above 1 and
    /// already reached is requested, e.g. level 20 with unlock 15 qualifies, while unlock 1 never
    /// does. A modelId missing from the table ends the sync and returns false without sending.
    /// </summary>
    private bool SynchData()
    {
        var mainLevel = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level;
        FunctionOpenRequest req = new FunctionOpenRequest();
        foreach (var item in listMessages)
        {
            var def = SingleInstance<Function_openDefManager>.Instance.GetDataByID(item.modelId);
            if (def == null)
            {
                Debug.Log(item.modelId + "is not find");
                return false;
            }
            if (item.state == FunctionOpen_State.Not_Open && mainLevel >= def.m_unLockLevel && def.m_unLockLevel > 1)
            {
                req.modelIds.Add(item.modelId);
            }
        }
        if (req.modelIds.Count > 0)
        {
            Debug.Log("同步数据Count:"+req.modelIds.Count);
           TCPConnection.Instance.Send(MID.FunctionOpenReq,req); 
        }
        return req.modelIds.Count > 0;
    }

    private void Update()
    {
        if (!isCheck)
        {
            isCheck = true;
            CheckShowButton();
        }
    }

    /// <summary>
    /// Sends one request with every CanOpen id; nothing is sent when there are none.
    /// </summary>
    private void CheckHasOpen()
    {
        var ids = FilterIDs(FilterType.CanOpen);
        if (ids.Count == 0)
        {
            return;
        }
        var req = new FunctionOpenRequest();
        foreach (var id in ids)
        {
            req.modelIds.Add(id);
        }
        TCPConnection.Instance.Send(MID.FunctionOpenReq,req); 
    }

    /// <summary>
    /// The group stays visible while any entry is Not_Open or Has_Open, and Show runs only when the
    /// group is visible.
    /// </summary>
    private void CheckShowButton()
    {
        if (listMessages == null)
        {
            Debug.Log("功能开启配置出错,服务器没有回复消息类型:FunctionOpenListResponse或者回复的是NULL");
            return; 
        }
        var open = false;
        foreach (var item in listMessages)
        {
            if (item.state == FunctionOpen_State.Not_Open || item.state == FunctionOpen_State.Has_Open)
            {
                open = true;
                break;
            }
        }
        group.gameObject.SetActive(open);
        if (group.gameObject.activeSelf)
        {
            Show();
        }
    }

    /// <summary>
    /// Previews the first Not_Open entry in list order, or the last claimable one if none remain.
    /// CheckShowButton only calls this when one of the two exists.
    /// </summary>
    private void Show()
    {
        
        var ids = FilterIDs(FilterType.NotOpen);
        var level = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level;
        Function_openDef def = null;
        if (ids.Count > 0)
        {
            def = Util.SingleInstance.SingleInstance<Function_openDefManager>.Instance.GetDataByID(ids[0]);
        }
        else
        {
            ids = FilterIDs(FilterType.CanReceive);
            def = Util.SingleInstance.SingleInstance<Function_openDefManager>.Instance.GetDataByID(ids[ids.Count-1]);
        }
        if (def==null)
        {
            Debug.Log(ids[0]+"is empty in functionOpen.xls");
            return;
        }
        // E.g. level 15 with unlock level 20 shows "15/20".
        progressText.text = string.Format("{0}/{1}", level, def.m_unLockLevel);
        openLevel.text = string.Format(Helper.GetLanguage(50010315), def.m_unLockLevel);
        functionName.text = string.Format("【{0}】",def.m_name);
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(def.m_iconName, (Sprite s) =>
        {
            icon.sprite = s;
        }, true);
        ids = FilterIDs(FilterType.CanReceive);
        // The life-plate panel also suppresses the effect here, unlike in the event handlers.
        var isPanel = UIManager.Instance.IsShowPanel("ui_function_open_panel") ||
                      UIManager.Instance.IsShowPanel("ui_lifeplate_panel");
        effect.SetActive(ids.Count > 0 && !isPanel);
        red.SetActive(ids.Count > 0);
    }

    /// <summary>
    /// Returns ids for the given filter, and null for an enum value with no branch. NotOpen,
    /// CanReceive and Received pick list entries by state and return an empty list when the list is
    /// null.
    /// </summary>
    private List<int> FilterIDs(FilterType type)
    {
        var level = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level;
        var data = SingleInstance<Function_openDefManager>.Instance.data;
        if (type == FilterType.CanOpen)
        {
            var ids = new List<int>();
            foreach (var item in data)
            {
                // CanOpen starts from the definition table rather than the list. It takes ids
                // whose unlock level is reached and above 1 and whose m_id is below 2000, then
                // keeps only those whose list entry is still Not_Open, once per matching entry.
                if (level >= item.Value.m_unLockLevel && item.Value.m_unLockLevel > 1 && item.Value.m_id < 2000)
                {
                    ids.Add(item.Value.m_id);
                }
            }
            var molds = new List<int>();
            foreach (var id in ids)
            {
                foreach (var item in listMessages)
                {
                    if (id == item.modelId && item.state == FunctionOpen_State.Not_Open)
                    {
                        molds.Add(id);
                    }
                }
            }
            ids.Clear();
            return molds;
        }
        if (type == FilterType.CanReceive)
        {
            var ids = new List<int>();
            if (listMessages != null)
            {
                foreach (var item in listMessages)
                {
                    if (item.state == FunctionOpen_State.Has_Open)
                    {
                        ids.Add(item.modelId);
                    }
                }
            }
            return ids;
        }
        if (type == FilterType.NotOpen)
        {
            var ids = new List<int>();
            if (listMessages != null)
            {
                foreach (var item in listMessages)
                {
                    if (item.state == FunctionOpen_State.Not_Open)
                    {
                        ids.Add(item.modelId);
                    }
                }
            }
            return ids;
        }
        if (type == FilterType.Received)
        {
            var ids = new List<int>();
            if (listMessages != null)
            {
                foreach (var item in listMessages)
                {
                    if (item.state == FunctionOpen_State.Has_Received)
                    {
                        ids.Add(item.modelId);
                    }
                }
            }
            return ids;
        }
        return null;
    }
    private void OnClickFunctonOpen(GameObject obj)
    {
        // Hides the effect before opening the panel with the definition from GetSelectShowDef.
        effect.SetActive(false);
        var def = GetSelectShowDef();
        UIManager.Instance.ShowUI("ui_function_open_panel", def);
    }

    /// <summary>
    /// Chooses the definition to show: the last claimable entry, else the last received one, else
    /// the first list entry. The list must hold at least one entry to reach the final branch.
    /// </summary>
    public Function_openDef GetSelectShowDef()
    {
        var ids = FilterIDs(FilterType.CanReceive);
        Function_openDef def = null;
        if (ids.Count > 0)
        {
            def = SingleInstance<Function_openDefManager>.Instance.GetDataByID(ids[ids.Count-1]);
        }
        else
        {
            ids = FilterIDs(FilterType.Received);
            if (ids.Count > 0)
            {
               def = SingleInstance<Function_openDefManager>.Instance.GetDataByID(ids[ids.Count-1]);
            }
            else
            {
                def = SingleInstance<Function_openDefManager>.Instance.GetDataByID(listMessages[0].modelId);
            } 
        }
        return def;
    }


    private enum FilterType
    {
        NotOpen,
        CanOpen,
        CanReceive,
        Received,
    }

    private static List<FunctionOpen> listMessages;
    private static FunctionOpening instance;
    private Transform group;
    private Image icon;
    private Text progressText;
    private Text openLevel;
    private Text functionName;
    public Renderer[] _Renderers;
    private GameObject effect;
    private bool isCheck = false;
    private GameObject red;
    
    #region 功能位置调整
    
    /// <summary>
    /// Answers from OpenFunctionData's OpenIDs, not from the shared list, using the enum's int
    /// value as the id.
    /// </summary>
    public static bool IsOpening(GameDefine.FunctionOpen functionOpen)
    {
        return BaseManager<OpenFunctionData>.Instance.OpenIDs.Contains((int)functionOpen);
    }
    
    #endregion
}
