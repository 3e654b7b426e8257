using System.Collections.Generic;
using Game;
using ProtoMessage;
using UI;
using UnityEngine;
using UnityEngine.UI;
using Util.SingleInstance;

/// <summary>
/// Base of the mini and big chat views under the ChatController. It takes every chat message the
/// server sends (GameEventEnum.Chat_ResChat), lets the view assemble and insert it, and keeps the
/// history in the controller; the scroll view rows come from the controller's ChatMessagePooling.
/// </summary>
public abstract class ChatBase : MonoBehaviour
{
    /// <summary>
    /// One chat message as the views keep it: the server fields, then label, the text the view
    /// built for it. Messages sort by time (a private chat's list is kept in that order).
    /// </summary>
    public struct MessageData : System.IComparable<MessageData>
    {
        public Protos_ChatType channel;
        public PersonInfo sender;
        public string content;
        public string label;
        public string json;
        public string voiceJson;
        public bool isVoice;
        public bool isLaba;
        public int labaType;
        public int languageId;
        public List<string> parmList;
        public List<GoodsInfo> goodsInfo;
        public bool PrivateChat;
        public long time;

        public int CompareTo(MessageData other)
        {
            return time.CompareTo(other.time);
        }
    }

    /// <summary>
    /// Rich-text colours (#RRGGBBAA) of the sender name and of the message text.
    /// </summary>
    public static Dictionary<string, string> _Colors = new Dictionary<string, string>
    {
        { "RoleName", "#117AFCFF" },
        { "Content", "#1C2A3AFF" },
    };

    /// <summary>
    /// The height the row's text really takes, from its Image_Text; the row's own height when it
    /// has none.
    /// </summary>
    public static float GetRealHeight(RectTransform rt)
    {
        Image_Text imageText = rt.GetComponentInChildren<Image_Text>(true);
        return imageText != null ? imageText.RealSizeDelta.y : rt.sizeDelta.y;
    }

    protected ScrollRect Scroll;
    protected ChatMessagePooling Pooling;
    protected ChatController ChatContol;
    /// <summary>
    /// Gap between two rows.
    /// </summary>
    protected float messageLine = 4f;
    /// <summary>
    /// True while the reader has scrolled up from the newest row.
    /// </summary>
    protected bool IsScroll;
    protected int unreadCount;
    protected GameObject unreadMsg;

    protected void Awake()
    {
        ChatContol = GetComponentInParent<ChatController>();
        Pooling = GetComponentInParent<ChatMessagePooling>();
        if (Pooling == null)
        {
            Pooling = FindObjectOfType<ChatMessagePooling>();
        }
        Transform scroll = UITools.RecursionSearch(transform, "Scroll");
        Scroll = scroll != null ? scroll.GetComponent<ScrollRect>() : null;
        if (Scroll == null)
        {
            Scroll = GetComponentInChildren<ScrollRect>(true);
        }
        Transform unread = UITools.RecursionSearch(transform, "Unread");
        unreadMsg = unread != null ? unread.gameObject : null;
    }

    protected void Start()
    {
        Scroll.onValueChanged.AddListener((Vector2 pos) =>
        {
            IsScroll = Scroll.verticalNormalizedPosition > 0.01f;
            if (!IsScroll)
            {
                ClearUnread();
            }
        });
        if (unreadMsg != null)
        {
            unreadMsg.SetActive(false);
            UIEventListener.Get(unreadMsg).OnClick = (GameObject g) =>
            {
                Scroll.verticalNormalizedPosition = 0f;
                IsScroll = false;
                ClearUnread();
            };
        }
    }

    protected void OnEnable()
    {
        SingleInstance<GameEventManager>.instance.AddEvent<Chat_ResChatMessage>(GameEventEnum.Chat_ResChat, OnMessageACK);
    }

    protected void OnDisable()
    {
        SingleInstance<GameEventManager>.instance.RemoveEvent<Chat_ResChatMessage>(GameEventEnum.Chat_ResChat, OnMessageACK);
    }

    private void ClearUnread()
    {
        unreadCount = 0;
        if (unreadMsg != null)
        {
            unreadMsg.SetActive(false);
        }
    }

    public abstract MessageData AssemblyMessage(MessageData msg);

    protected abstract void InsertMessage(MessageData msg, bool isForce = false);

    public abstract void ResetUpdatePosition(ScrollRect scrollRect);

    public abstract void SetScrollArea(bool isForce);

    /// <summary>
    /// A message from the server: shown at once in this view.
    /// </summary>
    protected virtual void OnMessageACK(Chat_ResChatMessage msg)
    {
        MessageData data = new MessageData();
        data.channel = msg.chatType;
        data.sender = msg.sender;
        data.content = msg.content;
        data.goodsInfo = msg.goods;
        data.json = msg.json;
        data.voiceJson = msg.voice;
        data.isVoice = !string.IsNullOrEmpty(msg.voice);
        data.isLaba = msg.isLaBa;
        data.labaType = msg.labaType;
        data.languageId = msg.languageId;
        data.parmList = msg.pram;
        PushMessageShow(data);
    }

    protected virtual void PushMessageShow(MessageData msg)
    {
        MessageData message = AssemblyMessage(msg);
        InsertMessage(message);
        CacheMessage(message);
    }

    /// <summary>
    /// Keeps the message in the controller's full history, the newest MaxMessageCount * 3.
    /// </summary>
    protected virtual void CacheMessage(MessageData data)
    {
        Queue<MessageData> total = ChatContol.TotalMessages;
        total.Enqueue(data);
        while (total.Count > ChatContol.MaxMessageCount * 3)
        {
            total.Dequeue();
        }
    }

    /// <summary>
    /// Returns every row of the view to the pool, ready for the view to insert the messages
    /// again; true when the view may go on.
    /// </summary>
    protected virtual bool UpdateAllMessage(int channel, bool isUpdate = false)
    {
        bool isBig = ChatContol.big == gameObject;
        for (int i = Scroll.content.childCount - 1; i >= 0; i--)
        {
            GameObject row = Scroll.content.GetChild(i).gameObject;
            string key = !isBig ? ChatController.NORMALKEY
                : row.name.Contains("_Self") ? ChatController.BIGKEYSELF
                : row.name.Contains("_System") ? ChatController.BIGKEYSELF_SYS
                : ChatController.BIGKEY;
            Pooling.Recover(key, row);
        }
        ClearUnread();
        return true;
    }

    /// <summary>
    /// Replaces each "quality:N" parameter with the colour of item quality N.
    /// </summary>
    protected void CheckQuality(List<string> msgParmList)
    {
        for (int i = 0; i < msgParmList.Count; i++)
        {
            if (msgParmList[i].Contains("quality:"))
            {
                int quality = int.Parse(msgParmList[i].Split(':')[1]);
                msgParmList[i] = UITools.ColorToInt(ItemBagPack.GetItemQualityColor(quality));
            }
        }
    }

    /// <summary>
    /// Shows the voice mark of a voice message row. The client has no voice playback.
    /// </summary>
    protected void RegisterVoiceEvent(MessageData msg, GameObject voice)
    {
        voice.SetActive(msg.isVoice);
    }
}
