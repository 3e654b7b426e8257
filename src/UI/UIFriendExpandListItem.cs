using DG.Tweening;
using Game;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    /// One collapsible friend group: a title bar plus one UIFriendListItem per member, sized by
    /// hand to fit its open or closed state.
    /// </summary>
    public class UIFriendExpandListItem : MonoBehaviour
    {
        public Image imageArrow;            // 分组展开、收起图标
        public Text textGroupName;          // 分组名称
        public Text textNumber;             // 分组在线人数
        public RectTransform titleAnchor;   // 标题栏高度
        public UIFriendListItem itemPrefab; // 成员条目预设
        public Button buttonEdit;           // 编辑按钮

        private ContactGroupItem targetContact;
        private List<UIFriendListItem> groupMemberList = new List<UIFriendListItem>();

        /// <summary>
        /// Rebuilds every member row from scratch on each call, so rows from an earlier call are
        /// never reused.
        /// </summary>
        public void UpdateContent(ContactGroupItem contact)
        {
            targetContact = contact;

            // 清除之前条目
            foreach (var item in groupMemberList)
            {
                // Destroy is deferred to the end of the frame, so the old rows still exist while
                // the new ones are added after them.
                Destroy(item.gameObject);
            }

            groupMemberList.Clear();
            foreach (var item in contact.friendList)
            {
                UIFriendListItem itemFriend = Instantiate(itemPrefab);
                // A row whose UpdateItem returns false is dropped, so the height counts only the
                // rows kept, not contact.friendList.Count.
                if (itemFriend.UpdateItem(item.targetItem, 0, contact.grounpID))
                {
                    itemFriend.transform.SetParent(transform);
                    itemFriend.transform.localScale = Vector3.one;
                    groupMemberList.Add(itemFriend);
                }
                else
                {
                    Destroy(itemFriend.gameObject);
                    Debug.Log("生成好友列表失败，检查数据刷新");
                }
            }

            textGroupName.text = contact.targetItem.groupingName;
            textNumber.text = string.Format("{0}/{1}", contact.onlineCount.ToString(), contact.totalCount.ToString());
            // Visibility must be set before UpdateHeight, which reads isOpen and the kept-row
            // count.
            UpdateExpandState();
            UpdateHeight();
        }

        /// <summary>
        /// 更新收起展开状态
        /// </summary>
        private void UpdateExpandState()
        {
            foreach (var item in groupMemberList)
            {
                item.gameObject.SetActive(targetContact.isOpen);
            }

            if (targetContact.isOpen)
            {
                imageArrow.transform.localScale = Vector3.one;
            }
            else
            {
                // Flipping Y on the same arrow sprite shows the collapsed state instead of using a
                // second sprite.
                imageArrow.transform.localScale = new Vector3(1, -1, 1);
            }
        }

        /// <summary>
        /// 点击展开或者收起
        /// </summary>
        public void PopupOrDown()
        {
            // Guards clicks that arrive before the first UpdateContent.
            if (targetContact == null)
            {
                return;
            }

            targetContact.isOpen = !targetContact.isOpen;
            UpdateExpandState();
            UpdateHeight();

            // Raised after the height change so listeners relayout with the new size.
            GameEventManager.Instance.OnEvent(GameEventEnum.Friend_Contact_List_Pop);
        }

        /// <summary>
        /// 根据展开收起状态，更新分组高度
        /// </summary>
        private void UpdateHeight()
        {
            var titleHeight = titleAnchor.sizeDelta.y;
            var itemHeight = itemPrefab.GetComponent<RectTransform>().sizeDelta.y;
            if (targetContact.isOpen)
            {
                // Example: title 60, row 100, 3 members gives a height of 60 + 3 × 100 = 360; a
                // closed group stays at 60.
                this.GetComponent<RectTransform>().sizeDelta = new Vector2(this.GetComponent<RectTransform>().sizeDelta.x, titleHeight + itemHeight * groupMemberList.Count);
            }
            else
            {
                this.GetComponent<RectTransform>().sizeDelta = new Vector2(this.GetComponent<RectTransform>().sizeDelta.x, titleHeight);
            }
        }
    }
}
