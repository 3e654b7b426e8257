/*
 * Runs the compact chat strip on the main screen and the small controls around it: auto-fight and
 * sight-lock toggles, a panel of timed battle signs, and an info panel for one map instance type.
 * Messages flow from ChatContol.TotalMessages into the CacheMessages queue. AssemblyMessage turns
 * each into a rich-text label, and InsertMessage draws it as a pooled row. Each row waits one
 * fixed update for its measured height, is stacked under the previous row, and then SetScrollArea
 * resizes the scroll content. Subscriptions made in Start are removed in OnDestroy; those made in
 * OnEnable are removed in OnDisable. initRectHeight, inhaulCableDic and isChatBigClickLock are the
 * state shared across these paths.
 */
using System;
using LitJson;
using System.Collections;
using System.Collections.Generic;
using Game;
using ProtoMessage;
using UI;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using System.Linq;

public class Chat_Mini : ChatBase
{
    private static Chat_Mini instance;
    private GameObject _MessageTemp;
    private RectTransform miniView;
    private Transform miniViewClickView;
    private GameObject open;
    /// <summary>
    /// Visible content height, captured in Start and changed by OnClickOpen. SetScrollArea compares
    /// the total message height against it to decide whether the content must grow.
    /// </summary>
    private float initRectHeight;
    private GameObject small;
    private Transform battleScroll;
    private GameObject currentVoice;
    private Protos_ChatType chanelVoice;
    /// <summary>
    /// Height added to or removed from miniView on each expand or collapse toggle in OnClickOpen.
    /// The range attribute limits it to 50–500 in the inspector.
    /// </summary>
    [Header("消息框展开高度")]
    [RangeAttribute(50f, 500f)]
    public float OpenHeight = 100f;

    private Button buttonAutoFightOn;
    private Button buttonAutoFightOff;

    private Button buttonSightFreeToLock;
    private Button buttonSightLockToFree;

    private GameObject timeActivityPanel;
    private GameObject timeActivityEffect;

    private GameObject xianMoJie;
    private GameObject effectXianmo;
    private Text textXianMoDian;
    private Text textXianMoTime;

    /// <summary>
    /// While true, clicks that would open the large chat are ignored. OnBackgroundEnable sets it
    /// for 0.8 seconds.
    /// </summary>
    private bool isChatBigClickLock = false;
    private Coroutine checkDown;

    /// <summary>
    /// Every lookup matches a child by name in this object's hierarchy, so renaming a child in the
    /// prefab breaks these assignments.
    /// </summary>
    private void Awake()
    {
        instance = this;
        base.Awake();
        _MessageTemp = UITools.RecursionSearch(transform, "Message_Templete").gameObject;
        open = UITools.RecursionSearch(transform, "Open").gameObject;
        battleScroll = UITools.RecursionSearch(transform, "BattleScroll");
        timeActivityPanel = UITools.RecursionSearch(transform, "Button_battle").gameObject;
        timeActivityEffect = UITools.RecursionSearch(transform, "FX_ui_scjm_hongkuang").gameObject;
        miniView = UITools.RecursionSearch(transform, "MiniView") as RectTransform;
        miniViewClickView = UITools.RecursionSearch(transform, "MiniViewClickView");
        buttonAutoFightOn = UITools.RecursionSearch(this.transform, "ButtonAutoOn").GetComponent<Button>();
        buttonAutoFightOff = UITools.RecursionSearch(this.transform, "ButtonAutoOff").GetComponent<Button>();

        xianMoJie = UITools.RecursionSearch(transform, "XianMoJiePanel").gameObject;
        effectXianmo = UITools.RecursionSearch(transform, "FX_ui_ranbao").gameObject;
        textXianMoDian = UITools.RecursionSearch(transform, "TextDian_").GetComponent<Text>();
        textXianMoTime = UITools.RecursionSearch(transform, "TextBaoRanTime_").GetComponent<Text>();
    }

    void Start()
    {
        base.Start();
        // Turning auto-fight on is refused while the main character is dead; a tip built from
        // language entry 512 is raised instead. Turning it off is always allowed.
        buttonAutoFightOn.onClick.AddListener(() =>
        {
            if (MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.isDead)
            {
                Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.OnEvent(Game.GameEventEnum.MoveTips,
                   Util.Helper.GetLanguage(512));
                return;
            }
            OnAutoFightOnButtonClick(true);
        });
        buttonAutoFightOff.onClick.AddListener(() =>
        {
            OnAutoFightOnButtonClick(false);
        });

        buttonSightFreeToLock = UITools.RecursionSearch(this.transform, "ButtonFreeToLock").GetComponent<Button>();
        buttonSightLockToFree = UITools.RecursionSearch(this.transform, "ButtonLockToFree").GetComponent<Button>();

        buttonSightFreeToLock.onClick.AddListener(() => { OnSightLockClick(true); });
        buttonSightLockToFree.onClick.AddListener(() => { OnSightLockClick(false); });
        // Applies the stored sight setting once so that the visible button matches it from the
        // start.
        OnSightLockClick(BaseManager<SettingManager>.instance.IsLockSight);
        // Read here rather than in Awake so the baseline is the content height as laid out at
        // start.
        initRectHeight = Scroll.content.rect.height;

        UIManager.Instance.ShowUI("ui_horse_race_lamp_panel");
        // These four subscriptions stay active while the object is hidden; they are removed only
        // in OnDestroy.
        GameEventManager.Instance.AddEvent<bool>(GameEventEnum.MainCharacterAutoFightChanged, OnAutoFightOnButtonClick);
        GameEventManager.Instance.AddEvent(GameEventEnum.UpdateSightState, OnUpdateSightState);
        GameEventManager.Instance.AddEvent<InhaulCableEnum>(GameEventEnum.Close_Push, ShowInhaulCableScroll);
        GameEventManager.Instance.AddEvent(GameEventEnum.Hide_LaSuo_Push, HideLaSuoPushPanel);
        UIEventListener.Get(open).OnClick = OnClickOpen;
        UIEventListener.Get(miniViewClickView.gameObject).OnClick = OnClickBigShow;
    }

    /// <summary>
    /// Each time the strip becomes visible, it rebuilds the cache from the full message history and
    /// redraws every channel (-1). It then reruns OnMapEnter because map events were missed while
    /// it was disabled.
    /// </summary>
    private void OnEnable()
    {
        base.OnEnable();
        GameEventManager.Instance.AddEvent(GameEventEnum.Team_Quit, OnClickQuitTeam);
        GameEventManager.Instance.AddEvent(GameEventEnum.MainCharacterMapEnter, OnMapEnter);
        GameEventManager.Instance.AddEvent<bool>(GameEventEnum.OnBackgroundEnabled, OnBackgroundEnable);
        GameEventManager.instance.AddEvent<bool, string>(GameEventEnum.Update_UIPanel_OpenState, UpdateUIPanelOpenState);
        GameEventManager.instance.AddEvent<XianMoJieInfoResponse>(GameEventEnum.Update_XianMoJieInfo, UpdateXianMoJieInfo);
        GameEventManager.instance.AddEvent<bool>(GameEventEnum.Fashion_Open_State, FashionOpenState);
        GameEventManager.Instance.AddEvent(GameEventEnum.Update_LaSuo_Push, UpdateLaSuoPush);
        GetTotalMessageData();
        ChatContol.currentUI = 0;
        UpdateAllMessage(-1, false);
        OnMapEnter();
    }

    /// <summary>
    /// Resets the push panel to its collapsed state first. The panel and its effect are shown again
    /// only when BattleManager reports a nonzero cable count.
    /// </summary>
    void UpdateLaSuoPush()
    {
        HideLaSuoPushPanel();
        int cableNum = BaseManager<BattleManager>.instance.GetCableNum();
        if (cableNum == 0)
        {
            timeActivityPanel.SetActive(false);
            battleScroll.gameObject.SetActive(false);
        }
        else
        {
            timeActivityPanel.SetActive(true);
            timeActivityEffect.SetActive(true);
            UpdatePushPanel();
        }
    }

    /// <summary>
    /// Removes exactly the subscriptions added in OnEnable, except Fashion_Open_State, which is
    /// removed in OnDestroy.
    /// </summary>
    private void OnDisable()
    {
        base.OnDisable();
        GameEventManager.Instance.RemoveEvent(GameEventEnum.Team_Quit, OnClickQuitTeam);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.MainCharacterMapEnter, OnMapEnter);
        GameEventManager.Instance.RemoveEvent<bool>(GameEventEnum.OnBackgroundEnabled, OnBackgroundEnable);
        GameEventManager.instance.RemoveEvent<bool, string>(GameEventEnum.Update_UIPanel_OpenState, UpdateUIPanelOpenState);
        GameEventManager.instance.RemoveEvent<XianMoJieInfoResponse>(GameEventEnum.Update_XianMoJieInfo, UpdateXianMoJieInfo);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.Update_LaSuo_Push, UpdateLaSuoPush);
    }

    private void OnDestroy()
    {
        GameEventManager.Instance.RemoveEvent<bool>(GameEventEnum.MainCharacterAutoFightChanged, OnAutoFightOnButtonClick);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.UpdateSightState, OnUpdateSightState);
        GameEventManager.Instance.RemoveEvent<InhaulCableEnum>(GameEventEnum.Close_Push, ShowInhaulCableScroll);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.Hide_LaSuo_Push, HideLaSuoPushPanel);
        GameEventManager.instance.RemoveEvent<bool>(GameEventEnum.Fashion_Open_State, FashionOpenState);
    }


    /// <summary>
    /// Acts only inside a XianMoJie map instance. The instance panel is hidden while the fashion
    /// panel is open and shown again when it closes.
    /// </summary>
    private void FashionOpenState(bool bopen)
    {
        if (BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.XianMoJie)
        {
            if (bopen)
            {
                xianMoJie.SetActive(false);
            }
            else
            {
                xianMoJie.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Answer to the ReqXianMoJieInfo call made in OnMapEnter. It writes both counters and shows
    /// the effect only while isUseBlast is set.
    /// </summary>
    void UpdateXianMoJieInfo(XianMoJieInfoResponse msg)
    {
        textXianMoDian.text = msg.xianMoCount.ToString();
        textXianMoTime.text = msg.blastCount.ToString();

        if (msg.isUseBlast)
        {
            effectXianmo.SetActive(true);
        }
        else
        {
            effectXianmo.SetActive(false);
        }
    }

    /// <summary>
    /// Opens the get-ways panel with a fixed item id argument.
    /// </summary>
    public void OnClickAdd()
    {
        UIManager.Instance.ShowUI("ui_get_ways_panel", 3200013);
    }

    /// <summary>
    /// Does nothing unless the battle-sign button is visible. An opening panel (b true) hides the
    /// red-frame effect. A closing panel restores it, unless the fashion panel is still active.
    /// </summary>
    void UpdateUIPanelOpenState(bool b, String name)
    {
        if (!timeActivityPanel.activeInHierarchy) return;
        if (b) timeActivityEffect.SetActive(false);
        else
        {
            UIBase fashionPanel = UIManager.Instance.GetPanel("ui_fashion_panel");
            if (fashionPanel != null && fashionPanel.gameObject.activeSelf)
            {
                timeActivityEffect.SetActive(false);
                return;
            }
            timeActivityEffect.SetActive(true);
        }
    }

    /// <summary>
    /// False until the first OnMapEnter on the default scene type. That first call only hides the
    /// push panel; later calls show it based on the cable count.
    /// </summary>
    bool isFirst = false;
    bool isOpen = false;

    private void OnClickQuitTeam()
    {
        OnMapEnter();
    }

    /// <summary>
    /// Enabling the background locks the large-chat click and schedules an unlock after 0.8
    /// seconds. Disabling it unlocks at once.
    /// </summary>
    void OnBackgroundEnable(bool state)
    {
        if (state)
        {
            isChatBigClickLock = true;
            Util.Helper.AddDelayAction(0.8f, () => { isChatBigClickLock = false; });
        }
        else
        {
            isChatBigClickLock = false;
        }
    }

    /// <summary>
    /// default(Map_Type) is the enum's zero value. Only on that scene type can the battle-sign
    /// panel be shown; every other scene hides it. Separately, the XianMoJie panel is shown and its
    /// data requested only inside that instance type.
    /// </summary>
    void OnMapEnter()
    {
        if (SingleInstance<Game.SceneManager>.instance.CurSceneType == default(Map_Type))
        {
            if (!isFirst)
            {
                HideLaSuoPushPanel();
                isFirst = true;
            }
            else
            {
                int cableNum = BaseManager<BattleManager>.instance.GetCableNum();
                if (cableNum == 0)
                {
                    timeActivityPanel.SetActive(false);
                    battleScroll.gameObject.SetActive(false);
                }
                else
                {
                    timeActivityPanel.SetActive(true);
                    timeActivityEffect.SetActive(true);
                    UpdatePushPanel();
                }
            }
        }
        else
        {
            HideLaSuoPushPanel();
        }

        if (BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.XianMoJie)
        {
            xianMoJie.SetActive(true);
            BaseManager<MapInstanceData>.instance.ReqXianMoJieInfo();
        }
        else
        {
            xianMoJie.SetActive(false);
        }
    }


    /// <summary>
    /// Guarded by the same lock as ShowBig. Unlike ShowBig, it also raises Chat_Big so that other
    /// listeners learn the large chat opened.
    /// </summary>
    private void OnClickBigShow(GameObject go)
    {
        if (isChatBigClickLock) return;
        ChatContol.IsShowBig(true);
        GameEventManager.Instance.OnEvent(GameEventEnum.Chat_Big, true);
    }

    /// <summary>
    /// The arrow's z rotation holds the toggle state: 0 means collapsed, so the click expands.
    /// Example with OpenHeight 100: miniView grows by 100, its anchored y rises by 50, the arrow
    /// turns to 180, and initRectHeight grows by 100. Collapsing reverses each step.
    /// </summary>
    private void OnClickOpen(GameObject go)
    {
        var _miniViewLocalPosision = miniView.anchoredPosition;
        if (go.transform.localEulerAngles.z == 0)
        {
            miniView.sizeDelta += Vector2.up * OpenHeight;
            _miniViewLocalPosision.y += OpenHeight / 2;
            go.transform.localRotation = Quaternion.Euler(Vector3.forward * 180);
            initRectHeight += OpenHeight;
            // The battle-sign scroll moves between two fixed anchored positions, one per toggle
            // state.
            battleScroll.GetComponent<RectTransform>().anchoredPosition = new Vector2(-99.7f, 18.19f);
            isOpen = false;
        }
        else
        {
            miniView.sizeDelta -= Vector2.up * OpenHeight;
            _miniViewLocalPosision.y -= OpenHeight / 2;
            go.transform.localRotation = Quaternion.identity;
            initRectHeight -= OpenHeight;
            battleScroll.GetComponent<RectTransform>().anchoredPosition = new Vector2(-99.7f, -118.5f);
            isOpen = true;
        }

        miniView.anchoredPosition = _miniViewLocalPosision;

        RectTransform scrollRct = Scroll.GetComponent<RectTransform>();
        var sizeDelta = scrollRct.sizeDelta;
        // The rotation is read again after being changed above. The new expanded state (z 180)
        // gives the taller 272.39 height; collapsed gives 136.41.
        sizeDelta.y = go.transform.localEulerAngles.z == 0 ? 136.41f : 272.39f;
        scrollRct.sizeDelta = sizeDelta;
        // Redraws every channel with force, so the rows are laid out again against the changed
        // initRectHeight.
        UpdateAllMessage(-1, true);
    }

    /// <summary>
    /// Updates only the buttons from the current setting. OnSightLockClick also writes the setting.
    /// </summary>
    private void OnUpdateSightState()
    {
        var isLocked = BaseManager<SettingManager>.instance.IsLockSight;
        buttonSightFreeToLock.gameObject.SetActive(!isLocked);
        buttonSightLockToFree.gameObject.SetActive(isLocked);
    }

    private void OnSightLockClick(bool state)
    {
        BaseManager<SettingManager>.instance.IsLockSight = state;
        buttonSightFreeToLock.gameObject.SetActive(!state);
        buttonSightLockToFree.gameObject.SetActive(state);
    }

    /// <summary>
    /// Refreshes views already shown (type 3 with time left) and hides ended type-2 entries. Only
    /// keys already in inhaulCableDic are touched, so it never creates views. The panel is then
    /// shown or hidden from the cable count.
    /// </summary>
    public void UpdatePushPanel()
    {
        foreach (var item in Util.BaseManager<BattleManager>.instance.battleSignDic)
        {
            if (item.Value.endTime > 0 && item.Value.type == 3)
            {
                if (inhaulCableDic.ContainsKey(item.Key))
                    inhaulCableDic[item.Key].UpdateContent(item.Value);
            }
            else if (item.Value.endTime == 0 && item.Value.type == 2 && inhaulCableDic.ContainsKey(item.Key))
            {
                inhaulCableDic[item.Key].gameObject.SetActive(false);
            }
        }
        int cableNum = Util.BaseManager<BattleManager>.instance.GetCableNum();
        if (cableNum == 0)
        {
            timeActivityPanel.SetActive(false);
            battleScroll.gameObject.SetActive(false);
        }
        else
        {
            timeActivityPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Ignored on copy maps. It builds views only when BattleManager holds at least one battle
    /// sign.
    /// </summary>
    void ShowInhaulCableScroll(InhaulCableEnum cable)
    {
        if (SingleInstance<Game.SceneManager>.instance.CurSceneType == Map_Type.Copy_Map)
        {
            return;
        }

        if (Util.BaseManager<BattleManager>.instance.battleSignDic.Count > 0)
        {
            UpdateBattleScroll(cable);
        }
    }

    public void ShowTimeActivity(bool b)
    {
        timeActivityPanel.SetActive(b);
    }

    /// <summary>
    /// Collapses the push panel: the open button is shown, the close button hidden, and the scroll
    /// hidden.
    /// </summary>
    void HideLaSuoPushPanel()
    {
        if (timeActivityPanel.activeSelf)
        {
            timeActivityPanel.SetActive(false);
        }

        timeActivityPanel.transform.Find("ButtonToOpen").gameObject.SetActive(true);
        timeActivityPanel.transform.Find("ButtonToClose").gameObject.SetActive(false);
        battleScroll.gameObject.SetActive(false);
    }

    [SerializeField] private GameObject uiBattleItemPrefab;
    [SerializeField] private Transform uiBattleItemContainer;
    /// <summary>
    /// Battle-sign key to its view. Entries are added in UpdateBattleScroll and never removed here,
    /// only hidden, so a returning key reuses its old view.
    /// </summary>
    private Dictionary<InhaulCableEnum, BattleItem> inhaulCableDic = new Dictionary<InhaulCableEnum, BattleItem>();

    /// <summary>
    /// Returns true as soon as an active child of the container carries a BattleItem whose type
    /// matches. Inactive children and children without a BattleItem are skipped.
    /// </summary>
    bool FindBattleItem(int type)
    {
        foreach (Transform child in uiBattleItemContainer)
        {
            var item = child.GetComponent<BattleItem>();
            if (item != null && item.type == type && child.gameObject.activeInHierarchy)
                return true;
        }

        return false;
    }

    /// <summary>
    /// For each sign of the requested cable with type 1 and time left, it creates a view on first
    /// sight or refreshes the existing one. It then sets the sign's type to 3, so later passes
    /// treat it as displayed. Type-3 signs of other cables are refreshed, and type-2 signs are
    /// hidden.
    /// </summary>
    private void UpdateBattleScroll(InhaulCableEnum cable)
    {
        foreach (var item in Util.BaseManager<BattleManager>.instance.battleSignDic)
        {
            // uiBattleItemContainer is tested through Unity's object-to-bool conversion, which is
            // false for a destroyed object.
            if (item.Value != null && item.Value.endTime > 0 && item.Value.battleSignType == cable && item.Value.type == 1 && uiBattleItemContainer)
            {
                if (!inhaulCableDic.ContainsKey(item.Key))
                {
                    GameObject battleItem = GameObject.Instantiate(uiBattleItemPrefab);
                    battleItem.SetActive(true);
                    battleItem.name = "Item_" + item.Value.battleSignType;
                    var battleItemView = battleItem.GetComponent<BattleItem>();
                    battleItemView.UpdateContent(item.Value);
                    if (battleItem != null)
                        Helper.AddChild(uiBattleItemContainer, battleItem.transform);

                    item.Value.type = 3;
                    inhaulCableDic.Add(item.Key, battleItemView);
                }
                else
                {
                    item.Value.type = 3;
                    inhaulCableDic[item.Key].UpdateContent(item.Value);
                }
            }
            else if (item.Value.endTime > 0 && item.Value.type == 3)
            {
                inhaulCableDic[item.Key].UpdateContent(item.Value);
            }
            else if (item.Value.type == 2)
            {
                if (inhaulCableDic.ContainsKey(item.Key))
                    inhaulCableDic[item.Key].gameObject.SetActive(false);
            }
        }

        int cableNum = Util.BaseManager<BattleManager>.instance.GetCableNum();
        if (cableNum == 0)
        {
            timeActivityPanel.SetActive(false);
            battleScroll.gameObject.SetActive(false);
        }
        else
        {
            timeActivityPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Also bound to MainCharacterAutoFightChanged, so auto-fight changes made elsewhere update the
    /// button pair too. Exactly one of the two buttons is visible at a time.
    /// </summary>
    private void OnAutoFightOnButtonClick(bool state)
    {
        AI.MainCharacterAIHelper.isAutoRunning = state;
        buttonAutoFightOff.gameObject.SetActive(state);
        buttonAutoFightOn.gameObject.SetActive(!state);
    }

    #region Message

    /// <summary>
    /// Copies only the newest MaxMessageCount messages into the freshly cleared cache. Example:
    /// with 120 messages and a maximum of 50, startIndex is 70, and indices 70–119 are cached.
    /// </summary>
    void GetTotalMessageData()
    {
        var array = ChatContol.TotalMessages.ToArray();
        ChatContol.CacheMessages.Clear();
        int startIndex = array.Length >= ChatContol.MaxMessageCount
            ? array.Length - ChatContol.MaxMessageCount
            : 0;
        for (int i = startIndex; i < array.Length; i++)
        {
            _CacheSelf(array[i]);
        }
    }

    /// <summary>
    /// Picks the channel tag: "laba" or "system" for laba messages depending on labaType, "team"
    /// for TEAMSYSTEM, otherwise the lowercase enum name. It builds the label through one of three
    /// paths and finally converts face codes in it. A failed LanguageParse returns early and skips
    /// the face conversion.
    /// </summary>
    public override MessageData AssemblyMessage(ChatBase.MessageData msg)
    {
        Protos_ChatType type = msg.isLaba ? Protos_ChatType.LABA : msg.channel;
        string channelKey = UIHelper.GetMiniChatColorByChannel(type);
        string channel = string.Empty;
        if (msg.isLaba)
        {
            channel = msg.labaType == 0 ? "laba" : "system";
        }
        else if (msg.channel == Protos_ChatType.TEAMSYSTEM)
        {
            channel = "team";
        }
        else
        {
            channel = msg.channel.ToString().ToLower();
        }

        if (msg.isLaba && msg.labaType == 2 ||
             (msg.channel == Protos_ChatType.SYSTEM ||
             msg.channel == Protos_ChatType.PERSONAGE ||
             msg.channel == Protos_ChatType.SECRET ||
             msg.channel == Protos_ChatType.SLANDER ||
             msg.channel == Protos_ChatType.TEAMSYSTEM))
        {
            if (!LanguageParse(channel, channelKey, ref msg)) return msg;
        }
        else if (msg.channel == Protos_ChatType.TEAMRECRUIT || msg.channel == Protos_ChatType.SECRETRECRUIT)
        {
            // Lowercase recruit names decide the tag. "secretrecruit" contains "secret" and
            // becomes "secret"; "teamrecruit" becomes "recruit".
            if (channel.Contains("secret"))
            {
                channel = "secret";
            }
            else if (channel.Contains("team"))
            {
                channel = "recruit";
            }
            if (BaseManager<TeamInfoManager>.instance.HasJoinedTeam())
            {
                string content = string.Empty;
                try
                {
                    // msg.json is a format template filled with the comma-split content. Example:
                    // json "{0} needs {1}" and content "Healer,2" give "Healer needs 2". A format
                    // error is caught, and the label keeps its previous value.
                    msg.label = string.Format("/{0}{2}\u00A0<link value={3} color={4}>{5}:\u00A0</link>{1}", channel, string.Format(msg.json, msg.content.Split(',')), content,
                        msg.sender != null ? msg.sender.id + "|player" : string.Empty, ChatBase._Colors["RoleName"],
                        msg.sender != null ? msg.sender.name : string.Empty);
                }
                catch (Exception e)
                {
                    Debug.Log("服务器限制字数,裁剪了msg.content字段");
                }
            }
            else
            {
                string content = string.Empty;
                try
                {
                    // Outside a team, an empty json template means the raw content is used as the
                    // message body.
                    msg.label = string.Format("/{0}{2}\u00A0<link value={3} color={4}>{5}:\u00A0</link>{1}", channel, string.IsNullOrEmpty(msg.json) ? msg.content : string.Format(msg.json, msg.content.Split(',')),
                         content, msg.sender != null ? msg.sender.id + "|player" : string.Empty, ChatBase._Colors["RoleName"],
                        msg.sender != null ? msg.sender.name : string.Empty);
                }
                catch (Exception e)
                {
                    Debug.Log("服务器限制字数,裁剪了msg.content字段");
                }
            }
        }
        else
        {
            Generate(channelKey, channel, ref msg);
        }

        msg.label = BaseManager<ChatFaceData>.Instance.ConverToFaceContent(msg.label);
        return msg;
    }

    /// <summary>
    /// Returns false only when the language entry's placeholders and parmList disagree. In that
    /// case labaType is set to -1, which makes InsertMessage drop the message. A missing entry is
    /// logged, leaves the label untouched, and still returns true. A languageId of 0 falls back to
    /// Generate.
    /// </summary>
    bool LanguageParse(string channel, string channelColorKey, ref MessageData msg)
    {
        if (msg.languageId != 0)
        {
            LanguageDef ld = SingleInstance<LanguageDefManager>.instance.GetDataByID(msg.languageId);
            if (ld != null)
            {
                CheckQuality(msg.parmList);
                try
                {
                    var constent = string.Format(ld.m_chinese, msg.parmList.ToArray());
                    msg.label = string.Format("/{0}\u00A0<color={1}>{2}</color>{3}", channel, channelColorKey, constent,
                    !string.IsNullOrEmpty(msg.content) ? msg.content : string.Empty);
                }
                catch (Exception e)
                {
                    Debug.Log(ld.m_chinese + "|服务器和语言表的参数数量不一致!!!");
                    msg.labaType = -1;
                    return false;
                }
                string strDy = string.Empty;
                // Each parameter of the form "goodsId|count" becomes "name*count", joined by
                // commas. Example: "1001|2" and "1002|5" become "A*2,B*5". Parameters without "|"
                // add nothing.
                if (ld.m_chinese.Contains("[dy]"))
                {
                    int i = 0;
                    foreach (var item in msg.parmList)
                    {
                        if (item.Contains("|"))
                        {
                            var strArray = item.Split('|');
                            strDy += SingleInstance<GoodsDefManager>.instance.GetDataByID(int.Parse(strArray[0])).m_name + "*" + strArray[1] + (i == msg.parmList.Count - 1 ? string.Empty : ",");
                        }
                        i++;
                    }

                    if (string.IsNullOrEmpty(strDy))
                    {
                        UnityEngine.Debug.Log("动态掉落道具服务器格式没发对");
                    }
                    else
                    {
                        msg.label = msg.label.Replace("[dy]", strDy);
                    }
                }
            }
            else
            {
                Debug.Log("languageID:" + msg.languageId + "not existance!!!!");
            }
        }
        else
        {
            Generate(channelColorKey, channel, ref msg);
        }

        return true;
    }

    /// <summary>
    /// A nonempty voiceJson makes the message a voice message, whose label adds a "/voice" token
    /// before the content. addStr stays empty in every path, so it adds nothing to the label.
    /// </summary>
    void Generate(string channelColorKey, string channel, ref MessageData msg)
    {
        string addStr = string.Empty;

        msg.isVoice = !string.IsNullOrEmpty(msg.voiceJson);
        if (!msg.isVoice)
        {
            if (msg.goodsInfo != null && msg.goodsInfo.Count > 0)
            {
                // The json's first element is walked token by token. Each "/item" token is
                // replaced by a quality-colored item link taken from goodsInfo in order; other
                // tokens are copied as they are. Example: tokens "got ", "/item", "!" with one
                // goods entry give "got [Name]!".
                JsonData jd = JsonMapper.ToObject(msg.json);
                string content = string.Empty;
                int itemIndex = 0;
                foreach (var item in jd[0])
                {
                    string c = item.ToString();
                    // Once goodsInfo runs out, further "/item" tokens are copied as plain text. An
                    // unknown goods id drops the token without advancing itemIndex.
                    if (c == "/item" && itemIndex < msg.goodsInfo.Count)
                    {
                        var goodsdef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(msg.goodsInfo[itemIndex].modelId);
                        if (goodsdef != null)
                        {
                            Color color = ItemBagPack.GetItemQualityColor(goodsdef.m_quality);
                            string hex = UITools.ColorToInt(color);
                            string link = string.Format("<link value={0}|Item|{1} color=#{2}>[{3}]</link>", msg.goodsInfo[itemIndex].id, msg.sender.id, hex, goodsdef.m_name);
                            itemIndex++;
                            content += link;
                        }
                    }
                    else
                    {
                        content += c;
                    }
                }
                msg.label = string.Format("/{0}{1}\u00A0{2}<color={3}>{4}</color>", channel, addStr,
                    msg.sender != null ? string.Format("<link value={0} color={1}>{2}:\u00A0</link>", msg.sender.id + "|player", ChatBase._Colors["RoleName"], msg.sender.name) : string.Empty
                     , channelColorKey, content);
            }
            else if (msg.channel == Protos_ChatType.TEAMSYSTEM)
            {
                msg.label = string.Format("/{0}{1}\u00A0{2}<color={3}>{4}</color>", channel, addStr,
                   string.Empty, channelColorKey, msg.content);
            }
            else
            {
                msg.label = string.Format("/{0}{1}\u00A0{2}<color={3}>{4}</color>", channel, addStr,
                    msg.sender != null ? string.Format("<link value={0} color={1}>{2}:\u00A0</link>", msg.sender.id + "|player", ChatBase._Colors["RoleName"], msg.sender.name) : string.Empty
                     , channelColorKey, msg.content);
            }

            if (msg.sender != null)
            {
                if (msg.sender.campId == -1)
                {
                    // A campId of -1 removes the channel prefix.
                    msg.label = msg.label.Replace("/" + channel + addStr, string.Empty);
                }
            }
        }
        else
        {
            msg.label = string.Format("/{0}{1}\u00A0<link value={2} color={3}>{4}:\u00A0</link>/{5}<color={6}>{7}</color>", channel, addStr,
                    msg.sender != null ? msg.sender.id + "|player" : string.Empty,
                    ChatBase._Colors["RoleName"],
                    msg.sender != null ? msg.sender.name : string.Empty, "voice", channelColorKey, msg.content);
        }
    }

    /// <summary>
    /// Drops messages marked -1 by LanguageParse, and recruit messages with empty content, json and
    /// label. Each row comes from the "Normal" pool, is parented under the scroll content, and is
    /// scaled to zero. It stays invisible until the coroutine has measured and placed it.
    /// </summary>
    protected override void InsertMessage(MessageData msg, bool isForce)
    {
        if (msg.labaType == -1) return;
        if (msg.channel == Protos_ChatType.SECRETRECRUIT || msg.channel == Protos_ChatType.TEAMRECRUIT)
        {
            if (msg.content == string.Empty && msg.json == string.Empty && msg.label == string.Empty)
                return;
        }

        var str = msg.label;
        ImageTextControl _ITC = Pooling.Get("Normal", _MessageTemp).GetComponent<ImageTextControl>();
        UITools.AddChild(_ITC.gameObject, Scroll.content, true);
        _ITC.GetComponent<LinkTextEvent>().OnClickNull = ShowBig;
        _ITC.transform.localScale = Vector3.zero;
        _ITC.gameObject.SetActive(true);
        RectTransform rt = _ITC.GetComponent<RectTransform>();
        rt.sizeDelta = _MessageTemp.GetComponent<RectTransform>().sizeDelta;
        _ITC.Text = str;
        if (msg.isVoice)
        {
            RegisterVoiceEvent(msg, _ITC.transform.Find("voice").gameObject);
        }

        // Taken now, before the wait, because the callback positions the row from this sibling
        // position.
        int index = rt.GetSiblingIndex();

        StartCoroutine(RefreshRealHeight(_ITC, () =>
        {
            Vector2 rtPosition = rt.anchoredPosition;
            if (index == 0)
            {
                // The first row is centered half its height below the top, so its top edge sits at
                // 0.
                rtPosition.y = -_ITC._ImageText.RealSizeDelta.y / 2;
            }
            else
            {
                try
                {
                    float AnchoredPosition, SizeDeltay, RealSizeDeltay;
                    RectTransform tmpRT =
                        Scroll.content.GetChild(index - 1).GetComponent<RectTransform>();
                    AnchoredPosition = tmpRT.anchoredPosition.y;
                    SizeDeltay = tmpRT.sizeDelta.y;
                    RealSizeDeltay = _ITC._ImageText.RealSizeDelta.y;
                    // Stacks below the previous row. Example: previous y -20, previous height 40,
                    // own height 30, messageLine 4 give -20 - 20 - 15 - 4 = -59.
                    rtPosition.y = AnchoredPosition - SizeDeltay / 2 - RealSizeDeltay / 2 -
                                   messageLine;
                }
                catch (Exception e)
                {
                }
            }

            rt.anchoredPosition = rtPosition;

            bool recycledOldest = false;
            // Once the index reaches MaxMessageCount, the oldest row returns to the pool and every
            // remaining row is restacked from the top. The content area is then resized as if
            // forced.
            if (index >= ChatContol.MaxMessageCount)
            {
                Pooling.Recover("Normal", Scroll.content.GetChild(0).gameObject);
                ResetUpdatePosition(Scroll);
                recycledOldest = true;
            }

            SetScrollArea(recycledOldest || isForce);
            _ITC.transform.localScale = Vector3.one;
            // Runs after the row's text was assigned, so it changes only the stored label, not
            // what this row displays.
            msg.label = msg.label.Replace(" ", Image_Text.no_breaking_space);
        }
        ));
    }

    /// <summary>
    /// Waits one fixed update so that RealSizeDelta holds the laid-out text height. It then sets
    /// the row's height to that value before running the positioning callback.
    /// </summary>
    private IEnumerator RefreshRealHeight(ImageTextControl itc, Action call)
    {
        yield return new WaitForFixedUpdate();
        Vector2 sizeDelta = itc._ImageText.rectTransform.sizeDelta;
        sizeDelta.y = itc._ImageText.RealSizeDelta.y;
        itc._ImageText.rectTransform.sizeDelta = sizeDelta;
        call();
    }

    /// <summary>
    /// Target of a click on a row outside any link. It respects the same lock but raises no
    /// Chat_Big event.
    /// </summary>
    void ShowBig()
    {
        if (isChatBigClickLock) return;
        ChatContol.IsShowBig(true);
    }

    /// <summary>
    /// Applies the same stacking rule as InsertMessage to every child, starting from child 0, after
    /// the first row has been removed.
    /// </summary>
    public override void ResetUpdatePosition(ScrollRect scrollRect)
    {
        Image_Text imageText = scrollRect.content.GetChild(0).GetComponent<Image_Text>();
        Vector2 position = imageText.rectTransform.anchoredPosition;
        position.y = -imageText.RealSizeDelta.y / 2;
        imageText.rectTransform.anchoredPosition = position;
        for (int i = 1; i < scrollRect.content.childCount; i++)
        {
            float AnchoredPosition, SizeDeltay, RealSizeDeltay;
            RectTransform tmpRT =
                Scroll.content.GetChild(i - 1).GetComponent<RectTransform>();
            AnchoredPosition = tmpRT.anchoredPosition.y;



            SizeDeltay = tmpRT.sizeDelta.y;
            RectTransform rct = scrollRect.content.GetChild(i) as RectTransform;
            RealSizeDeltay = rct.GetComponent<Image_Text>().RealSizeDelta.y;
            Vector2 rtPosition = rct.anchoredPosition;
            rtPosition.y = AnchoredPosition - SizeDeltay / 2 - RealSizeDeltay / 2 -
                           messageLine;
            rct.anchoredPosition = rtPosition;
        }
    }

    /// <summary>
    /// Total height is the sum of each row's measured height plus messageLine. The rows are moved
    /// out of the content before it is resized and put back afterwards, so the resize does not
    /// shift them.
    /// </summary>
    public override void SetScrollArea(bool isForce)
    {
        List<RectTransform> removeRectTransform = new List<RectTransform>();
        float _height = 0;

        foreach (RectTransform rt in Scroll.content)
        {
            _height += rt.GetComponent<Image_Text>().RealSizeDelta.y + (messageLine);
            removeRectTransform.Add(rt);
        }

        foreach (RectTransform child in removeRectTransform)
        {
            child.SetParent(Scroll.transform);
        }

        // Example: initRectHeight 136 and five rows of 40 with a messageLine of 4 give _height
        // 220. Since 136 < 216, the content height becomes 220 + 4 - 136 = 88. Without force, a
        // shorter list leaves the size unchanged.
        if (initRectHeight < _height - messageLine || isForce)
        {
            // Despite its name, this holds the content position, which is saved and restored
            // around the size change.
            Vector2 sizeDelta = Scroll.content.anchoredPosition;
            Scroll.content.sizeDelta = new Vector2(Scroll.content.sizeDelta.x, -(initRectHeight - _height - messageLine));
            Scroll.content.anchoredPosition = sizeDelta;
        }

        foreach (RectTransform child in removeRectTransform)
        {
            child.SetParent(Scroll.content);
        }

        removeRectTransform.Clear();
        // Scrolls to the bottom so the newest message is in view.
        Scroll.verticalNormalizedPosition = 0;
        IsScroll = false;
    }

    protected override void CacheMessage(ChatBase.MessageData data)
    {
        base.CacheMessage(data);
        _CacheSelf(data);
    }

    /// <summary>
    /// Appends while the queue holds at most MaxMessageCount items, and otherwise drops the oldest
    /// first. The queue therefore settles at MaxMessageCount + 1 items.
    /// </summary>
    void _CacheSelf(MessageData data)
    {
        if (ChatContol.CacheMessages.Count <= ChatContol.MaxMessageCount)
        {
            ChatContol.CacheMessages.Enqueue(data);
        }
        else
        {
            ChatContol.CacheMessages.Dequeue();
            ChatContol.CacheMessages.Enqueue(data);
        }
    }

    /// <summary>
    /// Draws only when the base call allows it, yet always returns true. With -1, every cached
    /// message is assembled and drawn. For one channel, messages with empty content are assembled,
    /// and the others are drawn from their stored label.
    /// </summary>
    protected override bool UpdateAllMessage(int channel, bool isUpdate = false)
    {
        if (base.UpdateAllMessage(channel, isUpdate))
        {
            var arry = ChatContol.CacheMessages.ToArray();
            foreach (var item in arry)
            {
                if (channel == -1)
                {
                    MessageData data = AssemblyMessage(item);
                    InsertMessage(data, true);
                }
                else
                {
                    if ((int)item.channel == channel)
                    {
                        if (string.IsNullOrEmpty(item.content))
                        {
                            MessageData data = AssemblyMessage(item);
                            InsertMessage(data, true);
                        }
                        else
                        {
                            InsertMessage(item, true);
                        }
                    }
                }
            }

            Scroll.verticalNormalizedPosition = 0;
        }

        return true;
    }

    #endregion
}
