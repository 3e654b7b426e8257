/*
 * Turns the large chat panel into a channel-tabbed message list, and turns typed text with
 * embedded item links into chat requests for the server. Incoming messages arrive through the
 * overridden ChatBase hooks. AssemblyMessage builds display text, CacheMessage keeps per-channel
 * queues in ChatContol.BigCacheMessages, and InsertMessage places pooled rows in the scroll
 * content. Switching tabs (OnClickChannel) rebuilds the list from those queues. On the sending
 * side, OnInputFieldChange keeps inputMessage in step with the input text. SetGoodsInfo then turns
 * that state into a request with a JSON piece array, and Generate rebuilds the item links from
 * that array on receipt.
 */
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using System.Collections;
using ProtoMessage;
using Game;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.UI;
using UI;
using Util.Network;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using LitJson;
using UnityEngine.Events;

public class Chat_Big : ChatBase
{
    private GameObject close;
    private GameObject _MessageTemp = null;
    private GameObject _MessageTemp_SYS = null;
    private GameObject _MessageTemp_Self = null;
    /// <summary>
    /// Selected tab. It decides which messages InsertMessage shows, which layout it uses, the input
    /// length limit and which cache queue UpdateAllMessage replays.
    /// </summary>
    public Protos_ChatType currentTag = Protos_ChatType.WORLD;
    /// <summary>
    /// Content height captured in Awake before any rows exist; SetScrollArea grows the content only
    /// by what exceeds this baseline.
    /// </summary>
    private float initRectHeight;
    private Transform menuGrid;
    private Chat_TopMessage _topMessage;
    private bool isLaba;
    /// <summary>
    /// Highlight child of the selected menu tab; its sibling at index 1 holds the label whose
    /// colour OnClickChannel swaps.
    /// </summary>
    private GameObject currentSelctActive;
    private GameObject send;
    private InputField inputField;
    private GameObject keyBoard;
    private GameObject hotWords;
    private GameObject hotWordsUI;
    private GameObject labaUI;
    /// <summary>
    /// Pending outgoing text split into plain pieces, item placeholders and linked goods, kept in
    /// step by OnInputFieldChange and consumed by SetGoodsInfo.
    /// </summary>
    public Message inputMessage;
    private GameObject laba;
    private GameObject itemLink;
    private GameObject warning;
    private Transform bottom;
    private GameObject funtionArea;
    private GameObject warningSecret;

    /// <summary>
    /// Whether the emoji panel is open; it also selects which of two vertical positions the panel
    /// sits at.
    /// </summary>
    private bool isOpenChatFace = false;
    private GameObject chatFacePanel;
    /// <summary>
    /// Set after the oldest row has been trimmed; nothing in this class clears it, so from then on
    /// every SetScrollArea call is forced.
    /// </summary>
    private bool isForceSet;

    /// <summary>
    /// Lazily finds the menu grid in case it is read before Awake has assigned it.
    /// </summary>
    public Transform MenuGrid
    {
        get
        {
            if (menuGrid == null)
            {
                menuGrid = UITools.RecursionSearch(transform,"MenuGrid");
            }
            return menuGrid;
        }
    }

    void Awake()
    {
        // Every child is looked up by name, so renaming a scene object breaks these lookups.
        // labaUI, TopMessage and ChatFacePanel are searched under the parent rather than this
        // panel.
        base.Awake();
        _MessageTemp = UITools.RecursionSearch(transform, "Message_Templete").gameObject;
        _MessageTemp_Self = UITools.RecursionSearch(transform, "Message_Templete_Self").gameObject;
        _MessageTemp_SYS = UITools.RecursionSearch(transform, "Message_System").gameObject;
        keyBoard = UITools.RecursionSearch(transform, "KeyBoard").gameObject;
        hotWords = UITools.RecursionSearch(transform, "HotWords").gameObject;
        hotWordsUI = UITools.RecursionSearch(transform, "HotWordsUI").gameObject;
        funtionArea = UITools.RecursionSearch(transform, "FunctionArea").gameObject;
        warningSecret = UITools.RecursionSearch(transform, "WarningSecret").gameObject;
        laba = UITools.RecursionSearch(transform, "LaBa").gameObject;
        labaUI = UITools.RecursionSearch(transform.parent, "LaBaUI").gameObject;
        warning = UITools.RecursionSearch(transform, "Warning").gameObject;
        send = UITools.RecursionSearch(transform, "Send").gameObject;        
        close = UITools.RecursionSearch(transform, "Close").gameObject;
        menuGrid = UITools.RecursionSearch(transform, "MenuGrid");

        // Read before any message row is added, so it reflects the empty viewport height used as
        // the scroll baseline.
        initRectHeight = Scroll.content.rect.height;
        inputField = UITools.RecursionSearch(transform, "InputField").GetComponent<InputField>();
        _topMessage = UITools.RecursionSearch(transform.parent, "TopMessage").GetComponent<Chat_TopMessage>();
        bottom = keyBoard.transform.parent;
        itemLink = UITools.RecursionSearch(transform, "ItemLink").gameObject;
        chatFacePanel = UITools.RecursionSearch(transform.parent, "ChatFacePanel").gameObject;
        // Each menu child's name must parse as a Protos_ChatType name, because OnClickChannel
        // converts the clicked object's name into the channel.
        foreach (Transform child in menuGrid)
        {
            UIEventListener.Get(child.gameObject).OnClick = OnClickChannel;
        }
    }
    void Start()
    {
        // The input buffers are created here, so OnInputFieldChange, OnItemLink and the send paths
        // depend on Start having run before they are used.
        inputMessage = new Message();
        inputMessage.contents = new List<string>();
        inputMessage.insertGoods = new List<GoodsInfo>();

        base.Start();
        UIEventListener.Get(close).OnClick = OnClickClose;        
        UIEventListener.Get(laba).OnClick = OnClickLaBa;
        UIEventListener.Get(hotWords).OnClick = OnClickHotWords;
        UIEventListener.Get(send).OnClick = OnClickSend;
        UIEventListener.Get(keyBoard.transform.Find("ChatFace").gameObject).OnClick = OnClickChatFace;
        inputField.onValueChange.AddListener(OnInputFieldChange);
        UIEventListener.Get(UITools.RecursionSearch(warningSecret.transform, "Join").gameObject).OnClick = delegate (GameObject g)
        {
            UIManager.Instance.ShowUI("ui_guild_panel","1");            
        };
        UIEventListener.Get(itemLink).OnClick = delegate (GameObject g) { UIManager.Instance.ShowUI("ui_item_link_panel", Game.ItemLinkData.Type.Chat); };
        // On displays flagged by UIAdapter, the panel is moved to a fixed x of 60 while its y is
        // kept.
        if (UIAdapter.IsInfinityDisplay())
        {
            var pos = GetComponent<RectTransform>().anchoredPosition;
            GetComponent<RectTransform>().anchoredPosition = new Vector2(60f, pos.y);
        }
    }

    /// <summary>
    /// Toggles between the closed and open vertical positions, reading the flag before flipping it,
    /// and shows the emoji panel to match the new state.
    /// </summary>
    private void OnClickChatFace(GameObject obj)
    {
        var pos = transform.localPosition;
        pos.y = isOpenChatFace ? 3.47f : 231.44f;
        transform.localPosition = pos;
        isOpenChatFace = !isOpenChatFace;
        chatFacePanel.SetActive(isOpenChatFace);
    }

    void OnEnable()
    {
        base.OnEnable();
        // The big-panel cache is rebuilt from the shared total history before the tab is
        // reselected, so the replay in OnClickChannel sees every stored message.
        GetTotalMessageData();
        GameEventManager.instance.AddEvent(GameEventEnum.Guild_Self_Update, OnGuildEvent);
        GameEventManager.Instance.AddEvent<Game.ItemLinkData.Type, List<ItemLink>>(GameEventEnum.OnItemLink, OnItemLink);
        ChatContol.currentUI = 1;
        // Reselects the remembered tab by its enum name. That refreshes the footer, input limit
        // and visible rows each time the panel is enabled.
        OnClickChannel(menuGrid.Find(currentTag.ToString()).gameObject);
    }

    /// <summary>
    /// Clears BigCacheMessages and refills it through _CacheSelf, so team and guild messages land
    /// in their combined queues and the size caps apply again.
    /// </summary>
    private void GetTotalMessageData()
    {
        ChatBase.MessageData[] messageDatas = ChatContol.TotalMessages.ToArray();
        ChatContol.BigCacheMessages.Clear();
        for (int i = 0; i < messageDatas.Length; i++)
        {
            _CacheSelf(messageDatas[i]);
        }
    }

    void OnDisable()
    {
        base.OnDisable();
        GameEventManager.instance.RemoveEvent(GameEventEnum.Guild_Self_Update, OnGuildEvent);
        GameEventManager.Instance.RemoveEvent<Game.ItemLinkData.Type, List<ItemLink>>(GameEventEnum.OnItemLink, OnItemLink);
    }

    /// <summary>
    /// Only item links requested for chat are inserted. Each selected item appends its bracketed
    /// name to the input field and its goods entry to inputMessage.
    /// </summary>
    void OnItemLink(Game.ItemLinkData.Type type, List<ItemLink> list)
    {
        if (type == Game.ItemLinkData.Type.Chat)
        {
            foreach (ItemLink itemLink in list)
            {
                InsertItem(inputMessage,inputField,itemLink.item);
            }
        }
    }

    /// <summary>
    /// When guild membership changes while the guild channel is shown, the tab at menu index 1 is
    /// selected, which rebuilds the footer and rows.
    /// </summary>
    void OnGuildEvent()
    {
        if (currentTag == Protos_ChatType.SECRET)
        {
            OnClickChannel(menuGrid.GetChild(1).gameObject);
        }
    }

    /// <summary>
    /// Fills label and content for display. Server-templated notices (laba type 2 or system-like
    /// channels) use the language table. Team and guild recruit messages use the json as a format
    /// string. Everything else goes through Generate. Emoji codes are then converted and
    /// team-system senders are replaced by a fixed localized name.
    /// </summary>
    public override MessageData AssemblyMessage(MessageData msg)
    {
        if ((msg.isLaba && msg.labaType == 2) || (msg.channel == Protos_ChatType.SYSTEM || msg.channel == Protos_ChatType.PERSONAGE || msg.channel == Protos_ChatType.SECRET || msg.channel == Protos_ChatType.SLANDER || msg.channel == Protos_ChatType.TEAMSYSTEM))
        {
            // A nonzero languageId means the text is a language-table template filled from
            // parmList; with zero the message is treated like ordinary chat.
            if(msg.languageId != 0)
            {
                string channel = msg.channel.ToString().ToLower();
                //语言表id添加颜色.
                LanguageDef def = SingleInstance<LanguageDefManager>.instance.GetDataByID(msg.languageId);
                if (def != null)
                {
                    CheckQuality(msg.parmList);
                    string content = string.Empty;
                    try
                    {
                        // Channels other than SYSTEM, PERSONAGE and SLANDER get the template
                        // wrapped in a colour tag first, and the parameters are formatted into
                        // that wrapped string.
                        if (msg.channel != Protos_ChatType.SYSTEM && msg.channel != Protos_ChatType.PERSONAGE && msg.channel != Protos_ChatType.SLANDER)
                        {
                            content = string.Format(string.Format("<color={0}{1}{2}>{3}</color>", "#", "1C2A3A", "FF", def.m_chinese), msg.parmList.ToArray());
                        }
                        else
                        {
                            content = string.Format(def.m_chinese, msg.parmList.ToArray());
                        }
                    }
                    catch(System.Exception e)
                    {
                        Debug.Log(def.m_chinese + "|服务器和语言表的参数数量不一致!!!");
                        msg.labaType = -1;
                        return msg;
                    }
                    // The server's own content, when present, is appended after the formatted
                    // template.
                    msg.label = content + (!string.IsNullOrEmpty(msg.content)?msg.content : string.Empty);
                    string dynamicItem = string.Empty;
                    // A [dy] marker is replaced by a list built from parameters of the form
                    // "modelId|count". For example, "3|2","7|5" becomes "Name3*2,Name7*5", using
                    // the goods names; parameters without '|' are skipped.
                    if (def.m_chinese.Contains("[dy]"))
                    {
                        int k = 0;
                        foreach(var goodsInfo in msg.parmList)
                        {
                            if (goodsInfo.Contains("|"))
                            {
                                var info = goodsInfo.Split('|');
                                dynamicItem += SingleInstance<GoodsDefManager>.instance.GetDataByID(int.Parse(info[0])).m_name + "*" + info[1] + (k == msg.parmList.Count - 1 ? string.Empty : ",");
                            }
                            k++;
                        }
                        if (string.IsNullOrEmpty(dynamicItem))
                        {
                            Debug.Log("动态掉落道具服务器格式没发对");
                        }
                        else
                        {
                            msg.label=msg.label.Replace("[dy]", dynamicItem);
                        }                       
                    }
                    // For these three channels the stored content carries a "/channel" prefix and
                    // a non-breaking space, matching the prefix InsertMessage adds for
                    // system-style rows.
                    if (msg.channel == Protos_ChatType.SYSTEM || msg.channel == Protos_ChatType.PERSONAGE || msg.channel == Protos_ChatType.SLANDER)
                    {
                        msg.content = "/" + channel + "\u00A0" + msg.label;
                    }
                    else
                    {
                        msg.content = msg.label;
                    }
                }
                else
                {
                    Debug.Log("languageID:" + msg.languageId + "not existance!!!!");
                }
            }
            else
            { 
                Generate(ref msg);
            }
        }
        else if (msg.channel == Protos_ChatType.TEAMRECRUIT)
        {
            // The json is a format string whose arguments are the comma-separated content. For
            // example, content "A,B" fills {0} with A and {1} with B; the raw content is kept as
            // the label.
            if (BaseManager<TeamInfoManager>.instance.HasJoinedTeam())
            {
                msg.label = msg.content;
                msg.content = string.Format(msg.json, msg.content.Split(','));
            }
            else
            {
                msg.label = msg.content;
                msg.content = string.Format(msg.json, msg.content.Split(','));
            }
        }
        else if ((msg.channel == Protos_ChatType.SECRET && msg.json.Contains("Team|")) ||
            (msg.channel == Protos_ChatType.SECRETRECRUIT && msg.json.Contains("Team|")))
        {
            msg.label = msg.content;
            msg.content = string.Format(msg.json, msg.content.Split(','));
        }
        else
        {
            Generate(ref msg);
        }
        // Emoji conversion runs last, after every branch has produced its final content text.
        msg.content = BaseManager<ChatFaceData>.Instance.ConverToFaceContent(msg.content);
        // Team-system notices lose their real sender: job -1, id 0 and a localized name taken from
        // the language table.
        if (msg.channel == Protos_ChatType.TEAMSYSTEM)
        {
            msg.sender.job = -1;
            msg.sender.name = Helper.GetLanguage(50010226);
            msg.sender.id = 0;
        }
        return msg;
    }
    /// <summary>
    /// Builds display text for ordinary messages. Messages with goods have their JSON piece array
    /// rebuilt with clickable item links. Plain chat is wrapped in the default colour. Laba type 2
    /// and system-like channels get a "/channel" prefix and a clickable sender name.
    /// </summary>
    private void Generate(ref MessageData msg)
    {
        msg.isVoice = !string.IsNullOrEmpty(msg.voiceJson);
        if (msg.goodsInfo != null && msg.goodsInfo.Count > 0)
        {
            // The json has the shape produced by SetGoodsInfo, {"none":[...]}, so jdata[0] is the
            // array of text pieces and "/item" markers.
            var jdata = JsonMapper.ToObject(msg.json);
            string oldLable = string.Empty;
            int index = 0;
            foreach (var item in jdata[0])
            {
                string id = item.ToString();
                // Each "/item" marker consumes the next goodsInfo entry in order. Markers beyond
                // the list, or whose model has no definition, add no text to the rebuilt content.
                if (id == "/item" && index < msg.goodsInfo.Count)
                {
                    GoodsDef goodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(msg.goodsInfo[index].modelId);
                    if (goodsDef != null)
                    {
                        Color color = ItemBagPack.GetItemQualityColor(goodsDef.m_quality);
                        // Quality 1 items use the same fixed colour as plain text; other qualities
                        // take their colour from ItemBagPack.
                        string colorStr = goodsDef.m_quality == 1 ? "1C2A3AFF" : UITools.ColorToInt(color);
                        string str = string.Format("<link value={0}|Item|{1} color=#{2}>[{3}]</link>",
                                           msg.goodsInfo[index].id, msg.sender.id, colorStr, goodsDef.m_name);
                        index++;
                        oldLable += str;
                    }
                }
                else
                {
                    oldLable += id;
                }
            }
            msg.content = oldLable;
            string lable = string.Format("<color={0}>{1}</color>", "#1C2A3AFF", msg.content);
            msg.label = lable;
        }
        else if (msg.labaType != 2 &&
            msg.channel != Protos_ChatType.SLANDER &&
            msg.channel != Protos_ChatType.SYSTEM &&
            msg.channel != Protos_ChatType.PERSONAGE)
        {
            // Plain messages without goods keep content unchanged and get a coloured label.
            var content = string.Format("<color={0}>{1}</color>", "#1C2A3AFF", msg.content);
            msg.label = content;
        }
        else
        {
            // Laba messages take the laba colour instead of their channel colour; the sender part
            // is omitted when sender is null.
            var channel = msg.channel.ToString().ToLower();
            var channelType = msg.isLaba ? Protos_ChatType.LABA : msg.channel;
            string colorStr = UI.UIHelper.GetMiniChatColorByChannel(channelType);
            msg.label = string.Format("/{0}{1}\u00A0{2}<color={3}>{4}</color>", channel, string.Empty, msg.sender != null ? string.Format("<link value={0} color={1}>{2}:\u00A0</link>", msg.sender.id + "|player", ChatBase._Colors["RoleName"], msg.sender.name) : string.Empty, colorStr, msg.content);
            msg.label = msg.label;
        }
    }

    /// <summary>
    /// 插入一条消息
    /// </summary>
    /// <param name="msg"></param>
    override protected void InsertMessage(MessageData msg, bool isForce = false)
    {
        // labaType -1 is set by AssemblyMessage when the language template could not be formatted.
        if (msg.labaType == -1)//出错的语言表不显示在聊天界面.
        {
            return;
        }
        // Team recruit and team system messages, and messages whose content, json and label are
        // all empty, are shown only on the TEAM tab.
        if (msg.channel == Protos_ChatType.TEAMRECRUIT || msg.channel == Protos_ChatType.TEAMSYSTEM || (msg.content == string.Empty && msg.json == string.Empty && msg.label == string.Empty))
        {
            if (currentTag != Protos_ChatType.TEAM)
            {
                return;
            }
        }
        else if (msg.channel == Protos_ChatType.SECRETRECRUIT || (msg.content == string.Empty && msg.json == string.Empty && msg.label == string.Empty))
        {
            // Guild recruit messages need both the guild tab and current guild membership.
            if (currentTag != Protos_ChatType.SECRET)
            {
                return;
            }
            if (!BaseManager<GuildInfoManager>.instance.HasJoinedGuild())
                return;
        }
        else if (msg.channel != currentTag && currentTag != Protos_ChatType.LABA)
        {//消息类型，和当前显示的无关的消息不用显示
            // Any other message must match the current tab, except on the LABA tab, which lets
            // everything through.
            return;
        }
        RectTransform newMsg = null;
        Vector2 position = Vector2.zero;
        int index = 0;
        string pool = string.Empty;

        // System-style rows use their own pool and template and stack by their real text heights
        // with a 5-unit gap.
        if (currentTag == Protos_ChatType.SYSTEM || currentTag == Protos_ChatType.PERSONAGE|| msg.channel == Protos_ChatType.SLANDER)
        {
            ImageTextControl newMsgObj = Pooling.Get("BigSelf_Sys", _MessageTemp_SYS).GetComponent<ImageTextControl>();
            var content = string.Format("/{0}\u00A0{1}", msg.channel.ToString().ToLower(), msg.label);
            // The text is first set with the "/channel" prefix so GetRealHeight can measure the
            // row before it is positioned; the final content is assigned after layout.
            var text = newMsgObj._ImageText.GetOutputText(content);
            newMsgObj.Text = text;
            UITools.AddChild(newMsgObj.gameObject, Scroll.content, false);
            newMsgObj.gameObject.SetActive(true);
            newMsg = newMsgObj.GetComponent<RectTransform>();
            RectTransform sys = _MessageTemp_SYS.GetComponent<RectTransform>();
            Vector2 s = sys.sizeDelta;
            s.y = ChatBase.GetRealHeight(newMsg);
            newMsg.sizeDelta = s;
            //设置坐标

            index = newMsg.GetSiblingIndex();

            // Rows are centre-anchored. The first sits half its height below the top, for example
            // y = -15 for a 30-high row.
            if (index == 0)
            {
                position = new Vector2(-9, -ChatBase.GetRealHeight(newMsg) / 2f);
            }
            else
            {
                RectTransform lastMsg = Scroll.content.GetChild(index - 1).GetComponent<RectTransform>();
                position = lastMsg.anchoredPosition;
                float lastMsgPosY = lastMsg.anchoredPosition.y;
                float lastMsgSizeY = lastMsg.sizeDelta.y;
                float newMsgSizeY = ChatBase.GetRealHeight(newMsg);
                // Each row goes below the previous one. For a previous row at y -20 with height 40
                // and a new row 30 high: -20 - 20 - 15 - 5 = -60.
                position.y = lastMsgPosY - lastMsgSizeY / 2f - newMsgSizeY / 2f - 5f;
            }
            newMsg.anchoredPosition = position;
            // The system-style list keeps three times BigMaxMessageCount rows. Beyond that the top
            // row goes back to its pool and the remaining rows are laid out again.
            if (index >= ChatContol.BigMaxMessageCount * 3)
            {
                Pooling.Recover("BigSelf_Sys", Scroll.content.GetChild(0).gameObject);
                ChatContol.big.GetComponent<ChatBase>().ResetUpdatePosition(Scroll);
                isForceSet = true;
                Scroll.verticalNormalizedPosition = 0f;
            }
            SetScrollArea(isForceSet || isForce);
            // Overwrites the measured prefixed text with the message's stored content once layout
            // and scroll sizing are done.
            newMsgObj.Text = msg.content;
        }
        else
        {
            Message_Big newMsgObj = null;
            // Messages from the local player use the self template and pool; everyone else uses
            // the generic one.
            if (msg.sender != null && msg.sender.id == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID)
            {
                newMsgObj = Pooling.Get("BigSelf", _MessageTemp_Self).GetComponent<Message_Big>();
                pool = "BigSelf";
            }
            else
            {
                newMsgObj = Pooling.Get("Big", _MessageTemp).GetComponent<Message_Big>();
                pool = "Big";
            }
            newMsgObj.gameObject.SetActive(true);
            var text = newMsgObj._ITC._ImageText.GetOutputText(msg.content);
            newMsgObj._ITC.Text = text;
            UITools.AddChild(newMsgObj.gameObject, Scroll.content, true);
            // The row stays at zero scale while it is filled, parented and positioned, and is only
            // restored once its place is set.
            newMsgObj.transform.localScale = Vector3.zero;
            newMsgObj.Show(msg);
            newMsg = newMsgObj.GetComponent<RectTransform>();
            newMsg.sizeDelta = _MessageTemp.GetComponent<RectTransform>().sizeDelta;

            //设置坐标
            index = newMsg.GetSiblingIndex();
            // Unlike system rows, these take the template's size and advance by the previous row's
            // GetHeight value minus messageLine, so the stacking depends on GetHeight's sign.
            position = newMsg.anchoredPosition;
            if (index == 0)
            {
                position.y = -(newMsg.sizeDelta.y / 2f + 3);
            }
            else
            {
                RectTransform lastMsg = Scroll.content.GetChild(index - 1).GetComponent<RectTransform>();
                float lastMsgPosY = lastMsg.anchoredPosition.y;
                float gap = lastMsg.GetComponent<Message_Big>().GetHeight();
                position.y = lastMsgPosY + gap - messageLine;
            }
            newMsg.anchoredPosition = position;
            // Past BigMaxMessageCount rows, the top row is returned to the pool matching its
            // template name and every remaining row is repositioned.
            if (index >= ChatContol.BigMaxMessageCount)
            {
                GameObject lastObj = Scroll.content.GetChild(0).gameObject;
                if (lastObj.name.Contains("_Self"))
                {
                    Pooling.Recover("BigSelf", lastObj);
                }
                else if (lastObj.name.Contains("_System"))
                {
                    Pooling.Recover("BigSelf_Sys", lastObj);
                }
                else
                {
                    Pooling.Recover("Big", lastObj);
                }
                Message_Big lastMessage = lastObj.GetComponent<Message_Big>();
                // A recycled row may still be downloading its head icon; that download is stopped
                // so it does not land on the reused object.
                if (lastMessage != null && lastMessage.GetHeadIconId() != 0)
                {
                    AsyncImageDownload.GetInstance().StopLoadImage(lastMessage.GetHeadIconId());
                }
                ResetUpdatePosition(Scroll);
                isForceSet = true;
            }
            // The row is made visible only after positioning and any trimming.
            newMsgObj.transform.localScale = Vector3.one;
            SetScrollArea(isForceSet || isForce);
            newMsgObj._ITC.Text = msg.content;
        }
    }
    /// <summary>
    /// 重置下一条的坐标
    /// </summary>
    /// <param name="scrollRect"></param>
    override public void ResetUpdatePosition(ScrollRect scrollRect)
    {
        // Lays out every row again from the top after the first one has been removed, using the
        // same rules as InsertMessage for the current tab's layout.
        if (currentTag == Protos_ChatType.PERSONAGE || currentTag == Protos_ChatType.SLANDER || currentTag == Protos_ChatType.SYSTEM)
        {
            for (int index = 0; index < scrollRect.content.childCount; index++)
            {
                RectTransform newMsg = scrollRect.content.GetChild(index).GetComponent<RectTransform>();
                RectTransform sys = _MessageTemp_SYS.GetComponent<RectTransform>();
                Vector2 s = sys.sizeDelta;
                s.y = ChatBase.GetRealHeight(newMsg);
                newMsg.sizeDelta = s;
                //设置坐标
                index = newMsg.GetSiblingIndex();
                Vector2 position = Vector2.zero;
                if (index == 0)
                {
                    position = new Vector2(-9, -ChatBase.GetRealHeight(newMsg) / 2f);
                }
                else
                {
                    RectTransform lastMsg = Scroll.content.GetChild(index - 1).GetComponent<RectTransform>();
                    position = lastMsg.anchoredPosition;
                    float lastMsgPosY = lastMsg.anchoredPosition.y;
                    float lastMsgSizeY = ChatBase.GetRealHeight(lastMsg);
                    float newMsgSizeY = ChatBase.GetRealHeight(newMsg);
                    position.y = lastMsgPosY - lastMsgSizeY / 2f - newMsgSizeY / 2f - 5f;
                }
                newMsg.anchoredPosition = position;
            }
        }
        else
        {
            // The non-system path reads child 0 without a count check, so it expects at least one
            // row to remain.
            RectTransform firstMsg = scrollRect.content.GetChild(0).GetComponent<RectTransform>();
            Vector2 position = firstMsg.anchoredPosition;
            position.y = -(firstMsg.sizeDelta.y / 2f + 3);
            firstMsg.anchoredPosition = position;
            for (int index = 1; index < scrollRect.content.childCount; index++)
            {
                RectTransform lastMsg = Scroll.content.GetChild(index - 1).GetComponent<RectTransform>();
                float lastMsgPosY = lastMsg.anchoredPosition.y;
                float gap = lastMsg.GetComponent<Message_Big>().GetHeight();
                RectTransform newMsg = scrollRect.content.GetChild(index) as RectTransform;
                position = newMsg.anchoredPosition;
                position.y = lastMsgPosY + gap - messageLine;
                newMsg.anchoredPosition = position;
            }
        }
    }
    /// <summary>
    /// 设置滚动范围
    /// </summary>
    /// <param name="isForce"></param>
    override public void SetScrollArea(bool isForce)
    {
        // Computes the total content height and resizes the scroll content so the newest row can
        // be scrolled into view.
        float height = 0;
        int count = 0;
        bool isTarget = currentTag == Protos_ChatType.SLANDER || currentTag == Protos_ChatType.SYSTEM || currentTag == Protos_ChatType.PERSONAGE;
        if (isTarget)
        {
            // For system-style tabs the height is the bottom edge of the last row. A row at y -60
            // with height 30 gives -(-60 - 15) = 75. This path requires at least one child.
            RectTransform rt = Scroll.content.GetChild(Scroll.content.childCount - 1).GetComponent<RectTransform>();
            height = -(rt.anchoredPosition.y - rt.sizeDelta.y / 2);
        }
        else
        {
            foreach (RectTransform rect in Scroll.content)
            {
                float gap = rect.GetComponent<Message_Big>().GetHeight();
                // For chat tabs the height is the sum of each row's absolute GetHeight plus
                // messageLine.
                height += Mathf.Abs(gap) + messageLine;
                count++;
            }
        }
        if (isTarget)
        {
            // Only the part taller than the initial viewport is added to the top offset; shorter
            // lists keep zero.
            Scroll.content.offsetMax = new Vector2(Scroll.content.offsetMax.x, height > initRectHeight ? height - initRectHeight : 0);
            Scroll.content.offsetMin = new Vector2(Scroll.content.offsetMin.x, 0);
        }
        else
        {
            // Chat content is resized when it outgrows the viewport or when forced. With
            // initRectHeight 400 and height 500, sizeDelta.y becomes 105. The anchored position is
            // restored so the resize does not shift the list.
            if (initRectHeight < height - messageLine || isForce)
            {
                Vector2 pos = Scroll.content.anchoredPosition;
                Scroll.content.sizeDelta = new Vector2(Scroll.content.sizeDelta.x, -(initRectHeight - height - 5)); ;
                Scroll.content.anchoredPosition = pos;
            }
        }

        // Always ends scrolled to the bottom, where the newest message is.
        Scroll.verticalNormalizedPosition = 0;
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void OnClickClose(GameObject obj)
    {
        // Besides hiding the big chat, closing always resets the emoji panel to closed and moves
        // the panel back to its closed height.
        GameEventManager.Instance.OnEvent(GameEventEnum.Chat_Big,false);
        ChatContol.IsShowBig(false);
        this.isOpenChatFace = false;
        var pos = this.transform.localPosition;
        pos.y = 3.47f;
        this.transform.localPosition = pos;
        this.chatFacePanel.SetActive(false);
    }

    /// <summary>
    /// 选择频道
    /// </summary>
    /// <param name="go"></param>
    private void OnClickChannel(GameObject go)
    {
        // Restores the previous tab's highlight and label colour before the new tab is parsed from
        // the clicked object's name.
        if (currentSelctActive != null)
        {
            currentSelctActive.SetActive(false);
            currentSelctActive.transform.parent.GetChild(1).GetComponent<Text>().color = new Color(0.10980392f, 0.3137255f, 0.48235294f, 1);
        }
        currentTag = (Protos_ChatType)System.Enum.Parse(typeof(Protos_ChatType), go.name);
        // The footer depends on the channel. Guild chat shows input only to guild members and a
        // join prompt otherwise. System-style channels are read-only with a notice. Team chat
        // shows input only while in a team.
        if (currentTag == Protos_ChatType.SECRET)
        {
            bool joinedGuild = BaseManager<GuildInfoManager>.instance.HasJoinedGuild();
            funtionArea.SetActive(false);
            bottom.gameObject.SetActive(joinedGuild);
            warningSecret.SetActive(!joinedGuild);
            warning.SetActive(false);
        }
        else if (currentTag == Protos_ChatType.SYSTEM || currentTag == Protos_ChatType.PERSONAGE || currentTag == Protos_ChatType.SLANDER)
        {
            warning.GetComponent<Text>().text = Helper.GetLanguage(60001263);
            warning.SetActive(true);
            funtionArea.SetActive(false);
            warningSecret.SetActive(false);
            keyBoard.transform.parent.gameObject.SetActive(false);
        }
        else if (currentTag == Protos_ChatType.TEAM)
        {
            bool joinedTeam = BaseManager<TeamInfoManager>.Instance.HasJoinedTeam();
            warning.GetComponent<Text>().text = Helper.GetLanguage(60000240);
            warning.SetActive(!joinedTeam);
            keyBoard.transform.parent.gameObject.SetActive(joinedTeam);
            funtionArea.SetActive(false);
            warningSecret.SetActive(false);
        }

        else
        {
            warning.SetActive(false);
            keyBoard.transform.parent.gameObject.SetActive(true);
            bottom.gameObject.SetActive(true);
            funtionArea.SetActive(false);
            warningSecret.SetActive(false);

        }
        // The new tab's highlight is its first child and its label is the second; the label takes
        // the selected colour.
        currentSelctActive = go.transform.GetChild(0).gameObject;
        currentSelctActive.transform.parent.GetChild(1).GetComponent<Text>().color = new Color(0.3764706f, 0.27058825f, 0.18039216f, 1);

        currentSelctActive.SetActive(true);

        // Viewport and input limit are set before UpdateAllMessage refills the rows, and listeners
        // are told about the switch last.
        SetPanelViewport(currentTag);
        SetInputLimit();
        UpdateAllMessage((int)currentTag, true);
        GameEventManager.Instance.OnEvent(GameEventEnum.Chat_ChannelSwitch, currentTag);
    }
    private void SetInputLimit()
    {
        if (currentTag == Protos_ChatType.WORLD)
        {
            inputField.characterLimit = GameDefine.CHAT_WORLD_INPUT_LIMIT;
        }
        else
        {
            inputField.characterLimit = GameDefine.CHAT_OTHER_INPUT_LIMIT;
        }
    }
    private void SetPanelViewport(Protos_ChatType tag)
    {
        // Zeroing the offsets makes the scroll rect fill its anchors and resets the content before
        // it is refilled.
        RectTransform rect = Scroll.GetComponent<RectTransform>();
        if (tag == Protos_ChatType.SECRET)
        {
            rect.anchorMax = new Vector2(0.89f, 0.975f);
        }
        else
        {
            rect.anchorMax = new Vector2(0.89f, 0.975f);
        }
        Scroll.content.offsetMax = Vector2.zero;
        Scroll.content.offsetMin = Vector2.zero;
        rect.offsetMax = Vector2.zero;
        rect.offsetMin = Vector2.zero;
    }
    /// <summary>
    /// 发送
    /// </summary>
    public void OnClickSend(GameObject obj)
    {
        // The raw input is passed to GMMa.Send before any chat request is built.
        GMMa.Send(inputField.text);

        if (isOpenChatFace)
        {
            this.OnClickChatFace(this.chatFacePanel);
        }

        // Send only builds the request. SetGoodsInfo fills and transmits it, and must run before
        // the input text and buffers are cleared below, because it reads them.
        var msg = Send(currentTag, false);
        SetGoodsInfo(inputMessage, msg, inputField);
        inputField.text = string.Empty;
        inputMessage.contents.Clear();
        inputMessage.insertGoods.Clear();
        GameEventManager.Instance.OnEvent(GameEventEnum.SendItemLink);
    }
    /// <summary>
    /// Sends with an explicit channel and laba flag. Unlike the button version, it clears the item
    /// buffers but leaves the input field text.
    /// </summary>
    public void OnClickSend(Protos_ChatType type, bool isLaba)
    {
        var msg = Send(type, isLaba);
        SetGoodsInfo(inputMessage, msg, inputField);
        inputMessage.contents.Clear();
        inputMessage.insertGoods.Clear();
        GameEventManager.Instance.OnEvent(GameEventEnum.SendItemLink);
    }
    /// <summary>
    /// 发送团队密语
    /// </summary>
    public static void SendTeamMessage(string linkValue, params string[] contents)
    {
        // The recipient's AssemblyMessage splits content on commas and formats them into json as
        // arguments, so each value fills one numbered slot in linkValue.
        MainCharacterInfo info = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
        Chat_ReqChatMessage req = new Chat_ReqChatMessage();
        req.chatType = Protos_ChatType.TEAMRECRUIT;
        req.sender = new PersonInfo();
        req.sender.id = info.ID;
        req.sender.name = info.Name;
        req.sender.sex = (int)info.m_sex;
        req.sender.job = (int)info.m_career;
        req.sender.level = info.Level;
        req.isLaBa = false;
        req.sender.campId = 0;
        req.json = linkValue;
        // Values are joined with commas between them and none at the end: "A","B" gives "A,B".
        for (int i = 0; i < contents.Length; i++)
        {
            var value = contents[i];
            req.content += value + (i < contents.Length - 1 ? "," : string.Empty);
        }
        SingleInstance<TCPConnection>.Instance.Send(MID.Chat_ReqChat, req);
    }
    /// <summary>
    /// 发送军团密语
    /// </summary>
    public static void SendGuildMessage(string linkValue, params string[] contents)
    {
        // Same as SendTeamMessage, but on the guild recruit channel, which InsertMessage shows
        // only to guild members on the guild tab.
        MainCharacterInfo info = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
        Chat_ReqChatMessage req = new Chat_ReqChatMessage();
        req.chatType = Protos_ChatType.SECRETRECRUIT;
        req.sender = new PersonInfo();
        req.sender.id = info.ID;
        req.sender.name = info.Name;
        req.sender.sex = (int)info.m_sex;
        req.sender.job = (int)info.m_career;
        req.sender.level = info.Level;
        req.isLaBa = false;
        req.sender.campId = 0;
        for (int i = 0; i < contents.Length; i++)
        {
            var value = contents[i];
            req.content += value + (i < contents.Length - 1 ? "," : string.Empty);
        }
        req.json = linkValue;
        SingleInstance<TCPConnection>.Instance.Send(MID.Chat_ReqChat, req);
    }

    public Chat_ReqChatMessage Send(Protos_ChatType type, bool isLaba)
    {
        // Only fills the sender fields and channel; content, json and goods are added by the
        // caller, which also does the sending.
        MainCharacterInfo info = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
        Chat_ReqChatMessage req = new Chat_ReqChatMessage();
        req.chatType = type;
        req.sender = new PersonInfo();
        req.sender.id = info.ID;
        req.sender.name = info.Name;
        req.sender.sex = (int)info.m_sex;
        req.sender.job = (int)info.m_career;
        req.sender.level = info.Level;
        req.isLaBa = isLaba;
        req.sender.campId = 0;
        return req;
    }
    public void SetGoodsInfo(Message data, Chat_ReqChatMessage req, InputField input)
    {
        // With linked items, the request gets a JSON piece array. For input "hi[Sword]yo" the
        // buffer holds currentJson "c0/item5c1" and contents "hi","yo". Replacing /item5 with "|"
        // and then expanding the placeholders gives json {"none":["hi","/item","yo"]} and content
        // "hiyo".
        if (data.insertGoods.Count > 0)
        {
            // History gets its own copies of the lists, since the caller clears inputMessage's
            // lists right after this call.
            List<GoodsInfo> lastGoodsInfo = new List<GoodsInfo>();
            foreach (var item in data.insertGoods)
            {
                lastGoodsInfo.Add(item);
            }
            List<string> lastContent = new List<string>();
            foreach (var item in data.contents)
            {
                lastContent.Add(item);
            }
            // Laba messages are not saved to the hot-words history.
            if (req.chatType != Protos_ChatType.LABA)
            {
                if (hotWordsUI == null)
                {
                    hotWordsUI = UITools.RecursionSearch(transform, "HotWordsUI").gameObject;
                }
                hotWordsUI.GetComponent<Chat_HotWords>().SaveHistory(new Chat_HotWords.Data { json = data.currentJson, goods = lastGoodsInfo, contents = lastContent });
            }
            // Goods are attached to the request in the same order as the "/item" markers they
            // become, which is the order Generate pairs them on receipt.
            foreach (var goodInfo in data.insertGoods)
            {
                req.goods.Add(goodInfo);
                data.currentJson = data.currentJson.Replace(string.Format("/item{0}", goodInfo.modelId), "|");
            }
            string json = data.currentJson.Replace("|", "\"/item\",");
            foreach (var content in data.contents)
            {
                req.content += content;
            }
            // Every placeholder cN is filled in one pass, so a piece's own text is never rewritten.
            json = Regex.Replace(json, "c(\\d+)", m => string.Format("\"{0}\",", data.contents[int.Parse(m.Groups[1].Value)]));
            // The placeholder expansion leaves a trailing comma after the last piece; it is cut so
            // the array parses.
            if (json[json.Length - 1] == ',')
            {
                json = json.Substring(0, json.Length - 1);
            }
            req.json = "{\"none\":[" + json + "]}";
            Debug.Log(req.json);
        }
        else //无道具
        {
            // Without items, the raw input text is both the history entry and the content, and no
            // json is set.
            if (req.chatType != Protos_ChatType.LABA)
            {
                hotWordsUI.GetComponent<Chat_HotWords>().SaveHistory(new Chat_HotWords.Data { json = input.text, goods = null });
            }
            req.content = input.text;
        }
        SingleInstance<TCPConnection>.Instance.Send(MID.Chat_ReqChat, req);
    }
    public void SendLinkItem(string value, List<GoodsInfo> goodsList, List<string> contentList)
    {
        MainCharacterInfo info = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
        Chat_ReqChatMessage req = new Chat_ReqChatMessage();
        req.chatType = currentTag;
        req.sender = new PersonInfo();
        req.sender.id = info.ID;
        req.sender.name = info.Name;
        req.sender.sex = (int)info.m_sex;
        req.sender.job = (int)info.m_career;
        req.sender.level = info.Level;
        req.sender.campId = 0;
        // A non-null goods list is sent through the item-link path, but only when it has entries;
        // an empty list sends nothing. A null list sends the value as plain content.
        if (goodsList != null)//新的发送方式
        {
            Message lastInputMessage = new Message();
            lastInputMessage.currentJson = value;
            lastInputMessage.contents = contentList;
            lastInputMessage.insertGoods = goodsList;
            if (goodsList.Count > 0)
            {
                SetGoodsInfo(lastInputMessage, req, inputField);
            }
        }
        else
        {
            req.content = value;
            SingleInstance<TCPConnection>.Instance.Send(MID.Chat_ReqChat, req);
        }
    }
    private string ItemSafeCheck(List<GoodsInfo> goodsList, string json)
    {
        // Walks backwards so RemoveAt does not shift entries not yet checked. Goods whose id does
        // not appear in the json are dropped, and the /item marker of each one kept is replaced by
        // '|'.
        for (int i = goodsList.Count - 1; i >= 0; i--)
        {
            string itemID = goodsList[i].id.ToString();
            if (!json.Contains(itemID))
            {
                goodsList.RemoveAt(i);
            }
            else
            {
                json = json.Replace(string.Format("/item{0}", itemID), "|");
            }
        }
        return json;
    }
    /// <summary>
    /// 监听输入框
    /// </summary>
    /// <param name="value"></param>
    public void OnInputFieldChange(string value)
    {
        // Clearing the field also drops all linked items, since there is no text left to carry
        // them.
        if (value == string.Empty)
        {
            inputMessage.insertGoods.Clear();
            return;
        }
        inputMessage.currentJson = string.Empty;
        inputMessage.contents.Clear();
        // '|' is the internal separator for item slots, so a typed '|' is stripped from the field
        // instead of being parsed.
        if (value.Contains("|"))
        {
            inputField.text = value.Replace("|", string.Empty);
            return;
        }
        string lable = value;//统一进行转变的字符
        string content = value;//单纯检测
        List<GoodsInfo> needRemove = new List<GoodsInfo>();
        // Rebuilds currentJson in three passes. First, each linked item's "[Name]" is replaced
        // with '|' and items whose name is gone are dropped. Next, plain pieces become c0, c1 …
        // with their text in contents. Finally, the '|' slots become "/item" plus the model id in
        // order.
        if (inputMessage.insertGoods.Count > 0)
        {
            List<string> ids = new List<string>();
            string lastLabel = lable;
            int i = 0;
            foreach (var message in inputMessage.insertGoods)
            {
                GoodsDef goodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(message.modelId);
                var source = string.Format("[{0}]", goodsDef.m_name);
                var target = string.Format("/item{0}", goodsDef.m_id);
                if (!content.Contains(source))
                {
                    needRemove.Add(message);
                }
                else
                {
                    content = content.Substring(source.Length, content.Length - source.Length);
                    ids.Add(target);
                }
                inputMessage.currentJson = lastLabel.Replace(source, "|");
                lastLabel = inputMessage.currentJson;
                lable = lable.Replace(source, "|");
                i++;
            }
            foreach (var item in needRemove)
            {
                inputMessage.insertGoods.Remove(item);
            }
            needRemove.Clear();
            // Read before splitting because a leading '|' produces an empty first piece, and the
            // rebuild below must put the slot before the text instead of after it.
            bool isStartWithFlag = lable[0] == '|';
            var labelList = lable.Split(new char[] { '|' });
            i = 0;
            inputMessage.currentJson = string.Empty;
            // Empty pieces, which occur between adjacent items or at the ends, stay empty and get
            // no placeholder number.
            for (int n = 0; n < labelList.Length; n++)
            {
                var str = labelList[n];
                if (!string.IsNullOrEmpty(str))
                {
                    labelList[n] = "c" + i;
                    inputMessage.contents.Add(str);
                    i++;
                }
            }
            // For "hi|yo" with one item, the pieces c0 and c1 are rejoined as "c0|c1": a '|'
            // follows each of the first insertGoods.Count pieces.
            i = 0;
            foreach (var item in labelList)
            {
                var lastFlag = i < inputMessage.insertGoods.Count ? "|" : string.Empty;
                if (isStartWithFlag)
                    inputMessage.currentJson += lastFlag + item;
                else
                    inputMessage.currentJson += item + lastFlag;
                i++;
            }
            // Each '|' is then replaced by the matching /item id, giving "c0/item5c1"; surplus
            // slots get an empty string.
            var itemStr = inputMessage.currentJson.Split(new char[] { '|' });
            isStartWithFlag = inputMessage.currentJson[0] == '|';
            i = 0;
            inputMessage.currentJson = string.Empty;
            foreach (var item in itemStr)
            {
                var lastFlag = i < ids.Count ? ids[i] : string.Empty;//超出id部分用空替代
                if (isStartWithFlag)
                    inputMessage.currentJson += lastFlag + item;
                else
                    inputMessage.currentJson += item + lastFlag;
                i++;
            }
        }
    }
    private void OnClickHotWords(GameObject obj)
    {
        hotWordsUI.SetActive(true);
    }
    private void OnClickLaBa(GameObject obj)
    {
        labaUI.SetActive(true);
    }
    override protected void CacheMessage(MessageData data)
    {
        _CacheSelf(data);
    }
    private void _CacheSelf(MessageData data)
    {
        // Team, team recruit and team system share one "TeamAll" queue, and guild chat and guild
        // recruit share "SecretAll", so their tabs replay them together.
        if (data.channel == Protos_ChatType.TEAM || data.channel == Protos_ChatType.TEAMRECRUIT || data.channel == Protos_ChatType.TEAMSYSTEM)
        {
            if (ChatContol.BigCacheMessages.ContainsKey("TeamAll"))
            {
                // Once a queue holds more than BigMaxMessageCount entries, the oldest is dropped
                // before adding, so it stays at BigMaxMessageCount + 1 entries.
                if (ChatContol.BigCacheMessages["TeamAll"].Count <= ChatContol.BigMaxMessageCount)
                {
                    ChatContol.BigCacheMessages["TeamAll"].Enqueue(data);
                }
                else
                {
                    ChatContol.BigCacheMessages["TeamAll"].Dequeue();
                    ChatContol.BigCacheMessages["TeamAll"].Enqueue(data);
                }
            }
            else
            {
                ChatContol.BigCacheMessages["TeamAll"] = new Queue<MessageData>();
                ChatContol.BigCacheMessages["TeamAll"].Enqueue(data);
            }
        }
        else if (data.channel == Protos_ChatType.SECRET || data.channel == Protos_ChatType.SECRETRECRUIT)
        {
            if (ChatContol.BigCacheMessages.ContainsKey("SecretAll"))
            {
                if (ChatContol.BigCacheMessages["SecretAll"].Count <= ChatContol.BigMaxMessageCount)
                {
                    ChatContol.BigCacheMessages["SecretAll"].Enqueue(data);
                }
                else
                {
                    ChatContol.BigCacheMessages["SecretAll"].Dequeue();
                    ChatContol.BigCacheMessages["SecretAll"].Enqueue(data);
                }
            }
            else
            {
                ChatContol.BigCacheMessages["SecretAll"] = new Queue<MessageData>();
                ChatContol.BigCacheMessages["SecretAll"].Enqueue(data);
            }
        }
        else
        {
            // Other channels are keyed by enum name and allowed three times as many entries,
            // matching the larger system-style row limit in InsertMessage.
            if (ChatContol.BigCacheMessages.ContainsKey(data.channel.ToString()))
            {
                if (ChatContol.BigCacheMessages[data.channel.ToString()].Count <= ChatContol.BigMaxMessageCount * 3)
                {
                    ChatContol.BigCacheMessages[data.channel.ToString()].Enqueue(data);
                }
                else
                {
                    ChatContol.BigCacheMessages[data.channel.ToString()].Dequeue();
                    ChatContol.BigCacheMessages[data.channel.ToString()].Enqueue(data);
                }
            }
            else
            {
                ChatContol.BigCacheMessages[data.channel.ToString()] = new Queue<MessageData>();
                ChatContol.BigCacheMessages[data.channel.ToString()].Enqueue(data);
            }
        }
    }
    /// <summary>
    /// 刷新所有消息
    /// </summary>
    /// <param name="channel"></param>
    override protected bool UpdateAllMessage(int channel, bool isUpdate = false)
    {
        // Refills the list only when the base call returns true. Cached messages are assembled
        // again and inserted with forced scroll sizing.
        if (base.UpdateAllMessage(channel, isUpdate))
        {
            // A channel of -1 stands for the current tab.
            channel = channel == -1 ? (int)currentTag : channel;
            if (channel == (int)Protos_ChatType.TEAM)
            {
                if (ChatContol.BigCacheMessages.ContainsKey("TeamAll"))
                {
                    var array = ChatContol.BigCacheMessages["TeamAll"].ToArray();
                    foreach (var data in array)
                    {
                        var message = AssemblyMessage(data);
                        InsertMessage(message, true);
                    }
                }
                Scroll.verticalNormalizedPosition = 0f;
            }
            else if (channel == (int)Protos_ChatType.SECRET)
            {
                if (ChatContol.BigCacheMessages.ContainsKey("SecretAll"))
                {
                    var array = ChatContol.BigCacheMessages["SecretAll"].ToArray();
                    foreach (var data in array)
                    {
                        var message = AssemblyMessage(data);
                        InsertMessage(message, true);
                    }
                }
                Scroll.verticalNormalizedPosition = 0f;
            }
            else
            {
                // Guild membership is read only on this general path, where the per-channel queue
                // named after the channel is replayed.
                bool hasJoined = BaseManager<GuildInfoManager>.instance.HasJoinedGuild();          
                if (channel == (int)Protos_ChatType.SECRET && hasJoined == false)
                {
                    ChatContol.BigCacheMessages.Remove(Protos_ChatType.SECRETRECRUIT.ToString());
                    ChatContol.BigCacheMessages.Remove(Protos_ChatType.SECRET.ToString());
                }
                if (channel == (int)Protos_ChatType.SECRET && hasJoined == true)
                {
                    if (ChatContol.BigCacheMessages.ContainsKey(Protos_ChatType.SECRETRECRUIT.ToString()))
                    {
                        var array = ChatContol.BigCacheMessages[Protos_ChatType.SECRETRECRUIT.ToString()].ToArray();
                        foreach (var data in array)
                        {
                            var message = AssemblyMessage(data);
                            InsertMessage(message, true);
                        }
                    }
                }
                if (ChatContol.BigCacheMessages.ContainsKey(((Protos_ChatType)channel).ToString()))
                {
                    var array = ChatContol.BigCacheMessages[((Protos_ChatType)channel).ToString()].ToArray();
                    foreach (var data in array)
                    {
                        // Only entries whose channel equals the requested one are inserted, even
                        // though the queue is keyed by that channel.
                        if ((int)data.channel == channel)
                        {
                            var message = AssemblyMessage(data);
                            InsertMessage(message, true);
                        }
                    }
                    Scroll.verticalNormalizedPosition = 0f;
                }

            }
        }
        return true;
    }

    override protected void OnMessageACK(Chat_ResChatMessage msg)
    {
        base.OnMessageACK(msg);
        // The server response is copied into a MessageData. Only laba messages are assembled here,
        // for the top banner.
        MessageData data = new MessageData();
        data.isLaba = msg.isLaBa;
        data.channel = msg.chatType;
        data.sender = msg.sender;
        data.content = msg.content;
        data.goodsInfo = msg.goods;
        data.json = msg.json;
        data.voiceJson = msg.voice;
        // World-channel laba messages also appear in the top banner, along with the currently
        // selected tab.
        if (msg.isLaBa)
        {
            //显示到顶部
            MessageData msgData = AssemblyMessage(data);
            if (msgData.channel == (int)Protos_ChatType.WORLD && msgData.isLaba)
            {
                _topMessage.Show(msgData, currentTag);
            }
        }
        // The head frame and URL come from the same sender object that was assigned to data.sender
        // above.
        if (data.sender != null)
        {
            data.sender.headFrame = msg.sender.headFrame;
            data.sender.headUrl = msg.sender.headUrl;
        }
    }
    /// <summary>
    /// A struct holding list references. Copies passed to InsertItem or SetGoodsInfo share the same
    /// lists, so list changes reach the caller but a changed currentJson does not.
    /// </summary>
    public struct Message
    {
        public string currentJson;
        public List<string> contents;
        public List<GoodsInfo> insertGoods;
    }
    /// <summary>
    /// Inserts a linked item by appending "[Name]" to the input text. OnInputFieldChange later
    /// finds that bracketed name to place the item's slot.
    /// </summary>
    public static void InsertItem(Message _inputMessage, InputField _inputField, Item item)
    {//插入物品
        GoodsInfo goods = new GoodsInfo();
        goods.id = item.ID;
        goods.modelId = item.m_defInfo.m_id;
        // The goods entry is added even when the item has no definition, but then no name goes
        // into the text, so the next input change drops that entry again.
        _inputMessage.insertGoods.Add(goods);
        GoodsDef def = item.m_defInfo;
        if (def != null)
        {
            _inputField.text += string.Format("[{0}]", def.m_name);
        }
    }
    override protected void PushMessageShow(MessageData msg)
    {
        // The assembled message is what gets inserted and cached.
        var message = AssemblyMessage(msg);
        // When the user is not scrolled back, the message is inserted and the view snaps to the
        // bottom.
        if (!IsScroll)
        {
            InsertMessage(message);
            Scroll.verticalNormalizedPosition = 0;
        }
        else
        {
            // While scrolled back, messages for other channels are only cached, and the early
            // return skips the cache call at the end. Messages for the current channel bump the
            // unread counter instead of being inserted.
            if (currentTag != msg.channel)
            {
                CacheMessage(message);
                return;
            }
            unreadCount++;
            unreadMsg.SetActive(true);
            unreadMsg.transform.GetChild(0).GetComponent<Text>().text = string.Format("未读消息{0}条", unreadCount);
        }
        // Every other path caches the message once here, so the tab replay in UpdateAllMessage can
        // show it later.
        CacheMessage(message);
    }
}
