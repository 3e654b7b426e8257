/*
 * Top-level chat UI that holds the Small and Big child panels. Awake stores a static instance,
 * which the static ShowBigChat and Send use to reach Big. Start shows Small with Big hidden.
 * IsShowBig switches views by moving Small off screen and toggling Big. The controller also keeps
 * message queues that are created lazily, and a mask shown while the main character is dead.
 */
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using Game;
using ProtoMessage;
using UnityEngine.Events;

namespace UI
{
    /// <summary>
    /// 聊天总控制
    /// <para>Mini和Big两种聊天结构,均为逻辑处理</para>
    /// <para>聊天内容写入为Small,Big缓存在对应事件,无需每次刷新UI和写入对应信息</para>
    /// </summary>
    public class ChatController : UIBase
    {
        /// <summary>
        /// Set in Awake, so ShowBigChat and Send work only after a ChatController has awakened.
        /// </summary>
        static ChatController instance;

        public const string NORMALKEY = "Normal";
        public const string BIGKEY = "Big";
        public const string BIGKEYSELF = "BigSelf";
        public const string BIGKEYSELF_SYS = "BigSelf_Sys";
        public const string WORLD_VOICE = "World";

        /// <summary>
        /// The Range attribute limits the inspector value to between 5 and 100.
        /// </summary>
        [SerializeField, Header("Mini消息最大信息数量缓存"), Range(5, 100)]
        private int maxMessageCount = 10;
        public int MaxMessageCount { get { return maxMessageCount; } }
        [SerializeField, Header("Big消息最大信息数量缓存"), Range(5, 100)]
        private int bigMaxMessageCount = 10;
        public int BigMaxMessageCount { get { return bigMaxMessageCount; } }
        private Queue<ChatBase.MessageData> totalMessages;
        /// <summary>
        /// Each message getter creates its queue on first access, so it never returns null.
        /// </summary>
        public Queue<ChatBase.MessageData> TotalMessages
        {
            get
            {
                if (totalMessages == null)
                {
                    totalMessages = new Queue<ChatBase.MessageData>();
                }
                return totalMessages;
            }
        }
        public bool initVoice;

        [HideInInspector]
        public GameObject small;
        [HideInInspector]
        public GameObject big;
        [HideInInspector]
        public Chat_Recordings recordings;
        [HideInInspector]
        public Button whenDeadTipMask;

        private Queue<ChatBase.MessageData> cacheMessages;
        public Queue<ChatBase.MessageData> CacheMessages
        {
            get
            {
                if (cacheMessages == null)
                {
                    cacheMessages = new Queue<ChatBase.MessageData>();
                }
                return cacheMessages;
            }
        }

        private Dictionary<string, Queue<ChatBase.MessageData>> bigCacheMessages;
        /// <summary>
        /// The getter creates only the dictionary. Queues inside it must be added by whoever uses a
        /// key.
        /// </summary>
        public Dictionary<string, Queue<ChatBase.MessageData>> BigCacheMessages
        {
            get
            {
                if (bigCacheMessages == null)
                {
                    bigCacheMessages = new Dictionary<string, Queue<ChatBase.MessageData>>();
                }
                return bigCacheMessages;
            }
        }

        [HideInInspector]
        public int currentUI;

        private void Awake()
        {
            instance = this;
            small = UITools.RecursionSearch(transform, "Small").gameObject;
            big = UITools.RecursionSearch(transform, BIGKEY).gameObject;
            recordings = UITools.RecursionSearch(transform, "Recordings").GetComponent<Chat_Recordings>();
            whenDeadTipMask = UITools.RecursionSearch(transform, "WhenDeadTipMask").GetComponent<Button>();

            small.SetActive(false);
            big.SetActive(false);

            // Clicking the mask shows language text 512 as a moving tip.
            whenDeadTipMask.onClick.AddListener(() =>
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(512));
            });
            // The dead-state listener is added here and removed in OnDestroy, so it keeps tracking
            // death while the panel is disabled. The reconnect listener is bound only while the
            // panel is enabled.
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.MainCharacterDeadStateUpdate, OnDeadStateChanged);
        }

        private void OnDestroy()
        {
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.MainCharacterDeadStateUpdate, OnDeadStateChanged);
        }

        private void OnEnable()
        {
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.ReconnectSocketSuccess, ResetDead);
        }

        private void OnDisable()
        {
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.ReconnectSocketSuccess, ResetDead);
        }

        private void ResetDead()
        {
            // After a socket reconnect the mask is hidden whatever the dead state is. The next
            // MainCharacterDeadStateUpdate sets it again.
            if (whenDeadTipMask.gameObject.activeSelf)
            {
                whenDeadTipMask.gameObject.SetActive(false);
            }
        }

        private void Start()
        {
            small.gameObject.SetActive(true);
            IsShowBig(false);
            UIManager.Instance.ShowUI("ui_dynamic_option_panel");
        }

        public override void OnSortingOrderChange(int _newOrder)
        {
            base.OnSortingOrderChange(_newOrder);

            // The canvas sits 100 orders above the order it is given; for example, 20 becomes 120.
            GetComponent<Canvas>().sortingOrder = _newOrder + 100;
        }

        public void IsShowBig(bool isShow)
        {
            // Small stays active and is moved 1000 units down while Big shows, then moved back to
            // the origin. Only Big is switched on and off.
            small.transform.position = isShow ? Vector3.down * 1000 : Vector3.zero;
            big.SetActive(isShow);
        }

        public static void ShowBigChat(Protos_ChatType type)
        {
            // The requested chat type is stored in Chat_Big's currentTag before Big is shown.
            instance.big.GetComponent<Chat_Big>().currentTag = type;
            instance.IsShowBig(true);
        }

        /// <summary>
        /// 由其他界面提供数据发送,比如装备/道具
        /// </summary>
        public static void Send(List<Item> itemList, Protos_ChatType type, bool isLaba)
        {
            // Sender fields come from the main character's info, and campId is fixed at 0.
            var myInfo = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
            Chat_ReqChatMessage message = new Chat_ReqChatMessage();
            message.chatType = type;
            message.sender = new PersonInfo();
            message.sender.id = myInfo.ID;
            message.sender.name = myInfo.Name;
            message.sender.sex = (int)myInfo.m_sex;
            message.sender.job = (int)myInfo.m_career;
            message.sender.level = myInfo.Level;
            message.isLaBa = isLaba;
            message.sender.campId = 0;

            string equipName = string.Empty;
            Chat_Big big = instance.big.GetComponent<Chat_Big>();
            // Big's pending input lists are created if missing and then appended to. They are not
            // cleared first.
            if (big.inputMessage.insertGoods == null)
            {
                big.inputMessage.insertGoods = new List<GoodsInfo>();
            }
            if (big.inputMessage.contents == null)
            {
                big.inputMessage.contents = new List<string>();
            }
            foreach (var item in itemList)
            {
                // Each item adds its refine name and item name in brackets, so two items give
                // "[xA][yB]". It also adds a GoodsInfo with the item's ID and config ID.
                equipName += string.Format("[{0}]", EquipRefineUtils.Instance.GetEquipRefineName(item.refineLevel) + item.m_defInfo.m_name);
                GoodsInfo goodsInfo = new GoodsInfo() { id = item.ID, modelId = item.configID };
                big.inputMessage.insertGoods.Add(goodsInfo);
            }
            // The built text goes into Big's input and is sent through Big's own send path, with
            // the given type and isLaba.
            big.OnInputFieldChange(equipName);
            big.OnClickSend(type, isLaba);
        }

        private void OnDeadStateChanged()
        {
            whenDeadTipMask.gameObject.SetActive(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.isDead);
        }
    }
}
