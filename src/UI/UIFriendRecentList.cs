using Game;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

namespace UI
{
    /// <summary>
    /// Recent contacts, keyed by player id; existing rows are refreshed in place and never removed
    /// here.
    /// </summary>
    public class UIFriendRecentList : MonoBehaviour
    {

        #region 组件接口
        private bool hasInit;
        public UIFriendListItem itemPrefab;
        public GameObject anchorNoRecent;       // 无联系人提示
        #endregion

        #region 组件属性
        private Dictionary<long, UIFriendListItem> uiItemList = new Dictionary<long, UIFriendListItem>();
        #endregion

        private void Awake()
        {
        }

        void Start()
        {
        }

        private void OnEnable()
        {
            // The handler is registered only while the panel is enabled, so unread updates that
            // arrive while it is hidden are missed until UpdateList runs.
            GameEventManager.Instance.AddEvent<long, int>(GameEventEnum.Private_Chat_New_Message_Update, OnMessageRead);
        }

        private void OnDisable()
        {
            GameEventManager.Instance.RemoveEvent<long, int>(GameEventEnum.Private_Chat_New_Message_Update, OnMessageRead);
        }

        /// <summary>
        /// 收到读取消息更新阅读状态
        /// </summary>
        /// <param name="playerId"></param>
        /// <param name="messageCount"></param>
        private void OnMessageRead(long playerId, int messageCount)
        {
            // Stops at the first match; the dictionary key already makes ids unique.
            foreach(var item in uiItemList.Values)
            {
                if(item.targetPlayerId == playerId)
                {
                    item.UpdateReadState(messageCount);
                    break;
                }
            }
        }

        /// <summary>
        /// 选择某个玩家
        /// </summary>
        /// <param name="playerId"></param>
        public void SelectPlayer(long playerId)
        {
            foreach (var item in uiItemList.Values)
            {
                if (item.targetPlayerId == playerId)
                {
                    // Turning the toggle on fires OnFriendSelect through the toggle's callback, if
                    // it is wired that way.
                    item.GetComponent<Toggle>().isOn = true;
                    break;
                }
            }
        }

        /// <summary>
        /// 刷新列表显示
        /// </summary>
        public void UpdateList()
        {
            List<FriendItem> contactList = FriendInfoManager.Instance.GetRecentList();
            foreach (var item in contactList)
            {
                //已存在的条目直接刷新
                if (uiItemList.ContainsKey(item.targetItem.playerId))
                {
                    // Uses the cached newMessageCount; the chat store is read only on the first
                    // pass.
                    uiItemList[item.targetItem.playerId].UpdateItem(item.targetItem, item.newMessageCount);
                    continue;
                }

                // 首次初始化查询聊天数据库
                if (!hasInit)
                {
                    var chatListOri = ChatInfoManager.Instance.GetFriendChatByPlayerId(item.targetItem.playerId);
                    if (chatListOri != null)
                    {
                        item.newMessageCount = chatListOri.Count;
                    }
                }

                // 强制初始化添加
                UIFriendListItem itemFriend = Instantiate(itemPrefab);
                if (itemFriend.UpdateItem(item.targetItem, item.newMessageCount))
                {
                    itemFriend.transform.SetParent(transform);
                    itemFriend.transform.localScale = Vector3.one;
                    itemFriend.gameObject.SetActive(true);
                    // A duplicate playerId would throw here, but the ContainsKey check above
                    // prevents it.
                    uiItemList.Add(itemFriend.targetPlayerId, itemFriend);
                }
                else
                {
                    Destroy(itemFriend.gameObject);
                }
            }

            // Sorting sets sibling order, which GridLayoutGroup uses as the display order.
            SortList();

            // 更新框体高度
            RectTransform transformTable = transform.GetComponent<RectTransform>();
            GridLayoutGroup backendLayout = GetComponent<GridLayoutGroup>();
            // The height follows contactList.Count, while rows of contacts no longer listed stay
            // as children.
            float tableHeight = backendLayout.cellSize.y * contactList.Count;
            transformTable.sizeDelta = new Vector2(transformTable.sizeDelta.x, tableHeight);

            hasInit = true;

            anchorNoRecent.SetActive(contactList.Count == 0);
        }

        public void SortList()
        {
            // Example: weights 11000, 995 and 1000 become sibling indexes 2, 0 and 1.
            List<UIFriendListItem> ren = uiItemList.Values.ToList();
            ren.Sort((a, b) =>
            {
                return a.SortWeight.CompareTo(b.SortWeight);
            });

            for (int i = 0; i < ren.Count; i++)
            {
                ren[i].transform.SetSiblingIndex(i);
            }
        }
    }
}
