/*
 * Creates a friend group or edits an existing one. The id passed at show decides the mode. Id 1
 * means create: main contacts are listed as toggles and the ticks are counted. Any other id means
 * edit: that group's members are listed pre-ticked, followed by the main contacts unticked.
 * ApplyAdd sends the name with the ticked main contacts. ApplyEdit sends the ticked main contacts
 * to add and the unticked members to remove. Both then hide the panel.
 */
using Game;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace UI
{
    public class UIFriendGroupPanel : UIFrameWork.UIBase
    {
        public Button buttonClose;
        public RectTransform containerFriends;
        public Text textTitle;
        public Text textNumber;
        public InputField textGroupName;
        public Button buttonApplyAdd;
        public Button buttonApplyEdit;

        /// <summary>
        /// 1 selects create mode; any other value is the id of the group being edited.
        /// </summary>
        private long targetGroupId;
        /// <summary>
        /// Items for main-contact friends; uiTargetItemList holds items for the edited group's
        /// members. UpdateList destroys and refills both.
        /// </summary>
        private List<UIFriendGroupEditItem> uiMainItemList = new List<UIFriendGroupEditItem>();
        private List<UIFriendGroupEditItem> uiTargetItemList = new List<UIFriendGroupEditItem>();

        public UIFriendGroupEditItem itemPrefab;

        public override void OnLoaded()
        {
            base.OnLoaded();
            buttonClose.onClick.AddListener(delegate () {
                HideSelf();
            });
        }

        public override void OnShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);

            // The argument must be a boxed long; unboxing a boxed int here throws
            // InvalidCastException.
            targetGroupId = (long)_args[0];
            if(targetGroupId == 1)
            {
                textTitle.text = Helper.GetLanguage(60001233);
                textNumber.enabled = true;
                textGroupName.text = Helper.GetLanguage(60001233);
                textNumber.text = Helper.GetLanguage(60001234);

                buttonApplyAdd.gameObject.SetActive(true);
                buttonApplyEdit.gameObject.SetActive(false);
            }
            else
            {
                ContactGroupItem contactGroupItem = BaseManager<FriendInfoManager>.Instance.GetContactByGroupId(targetGroupId);

                textTitle.text = Helper.GetLanguage(60001235);
                textNumber.enabled = false;
                textGroupName.text = contactGroupItem.targetItem.groupingName;

                buttonApplyAdd.gameObject.SetActive(false);
                buttonApplyEdit.gameObject.SetActive(true);
            }

            UpdateList();
        }

        /// <summary>
        /// Destroys the previous items, rebuilds them from the friend manager, then resizes the
        /// container to fit.
        /// </summary>
        private void UpdateList()
        {
            foreach (UIFriendGroupEditItem item in uiMainItemList)
            {
                GameObject.Destroy(item.gameObject);
            }
            foreach (UIFriendGroupEditItem item in uiTargetItemList)
            {
                GameObject.Destroy(item.gameObject);
            }
            uiMainItemList.Clear();
            uiTargetItemList.Clear();

            if(targetGroupId == 1)
            {
                ContactGroupItem mainGroupItem = BaseManager<FriendInfoManager>.Instance.GetMainContact();

                foreach (FriendItem item in mainGroupItem.friendList)
                {
                    UIFriendGroupEditItem uiItem = GameObject.Instantiate(itemPrefab);
                    // When UpdateItem returns false, the friend is not listed and the clone is
                    // destroyed instead of added.
                    if (uiItem.UpdateItem(item.targetItem))
                    {
                        uiItem.transform.SetParent(containerFriends);
                        uiItem.transform.localScale = Vector3.one;
                        uiItem.gameObject.SetActive(true);
                        // Only create mode recounts on toggle changes, since UpdateNumber acts
                        // only when targetGroupId is 1.
                        uiItem.toggle.onValueChanged.AddListener(UpdateNumber);
                        uiMainItemList.Add(uiItem);
                    }
                    else
                    {
                        GameObject.Destroy(uiItem.gameObject);
                    }
                }
            }
            else
            {
                ContactGroupItem targetGroupItem = BaseManager<FriendInfoManager>.Instance.GetContactByGroupId(targetGroupId);

                foreach (FriendItem item in targetGroupItem.friendList)
                {
                    UIFriendGroupEditItem uiItem = GameObject.Instantiate(itemPrefab);
                    if (uiItem.UpdateItem(item.targetItem))
                    {
                        uiItem.transform.SetParent(containerFriends);
                        uiItem.transform.localScale = Vector3.one;
                        uiItem.gameObject.SetActive(true);
                        // Current members start ticked, so ApplyEdit treats an unticked member as
                        // removed.
                        uiItem.toggle.isOn = true;
                        uiTargetItemList.Add(uiItem);
                    }
                    else
                    {
                        GameObject.Destroy(uiItem.gameObject);
                    }
                }

                ContactGroupItem mainGroupItem = BaseManager<FriendInfoManager>.Instance.GetMainContact();

                foreach (FriendItem item in mainGroupItem.friendList)
                {
                    UIFriendGroupEditItem uiItem = GameObject.Instantiate(itemPrefab);
                    if (uiItem.UpdateItem(item.targetItem))
                    {
                        uiItem.transform.SetParent(containerFriends);
                        uiItem.transform.localScale = Vector3.one;
                        uiItem.gameObject.SetActive(true);
                        uiMainItemList.Add(uiItem);
                    }
                    else
                    {
                        GameObject.Destroy(uiItem.gameObject);
                    }
                }
            }

            GridLayoutGroup gridLayoutGroup = containerFriends.GetComponent<GridLayoutGroup>();
            // Sizes the container for two cells per row plus one. For example, 5 items give 5 / 2
            // + 1 = 3, so the height is 3 cell heights plus 2 spacings; 4 items also give 3.
            int column = (uiMainItemList.Count + uiTargetItemList.Count) / 2 + 1;
            float height = gridLayoutGroup.cellSize.y * column + gridLayoutGroup.spacing.y * (column - 1);
            containerFriends.sizeDelta = new Vector2(containerFriends.sizeDelta.x, height);
        }

        /// <summary>
        /// The toggle value is ignored; the count is taken afresh from every main-contact item's
        /// isSelect.
        /// </summary>
        public void UpdateNumber(bool state)
        {
            if(targetGroupId == 1)
            {
                int number = 0;
                foreach (UIFriendGroupEditItem item in uiMainItemList)
                {
                    if (item.isSelect)
                        number++;
                }
                textNumber.text = Util.Helper.GetLanguage(60001236) + "："+ number;
            }
        }

        /// <summary>
        /// Collects the ids of ticked main-contact items and requests a new group with the typed
        /// name. An empty selection still sends the request.
        /// </summary>
        public void ApplyAdd()
        {
            List<long> targetPlayers = new List<long>();
            foreach (UIFriendGroupEditItem item in uiMainItemList)
            {
                if (item.isSelect)
                    targetPlayers.Add(item.targetPlayerId);
            }

            BaseManager<FriendInfoManager>.instance.RequestGroupNew(textGroupName.text, targetPlayers);

            HideSelf();
        }

        /// <summary>
        /// Diffs against the starting state. Ticked main contacts are additions, and group members
        /// that are no longer ticked are removals, sent together with the possibly renamed group
        /// name.
        /// </summary>
        public void ApplyEdit()
        {
            List<long> addTargetPlayers = new List<long>();
            List<long> reduceStartPlayers = new List<long>();
            foreach (UIFriendGroupEditItem item in uiMainItemList)
            {
                if (item.isSelect)
                    addTargetPlayers.Add(item.targetPlayerId);
            }
            foreach (UIFriendGroupEditItem item in uiTargetItemList)
            {
                if (!item.isSelect)
                    reduceStartPlayers.Add(item.targetPlayerId);
            }

            BaseManager<FriendInfoManager>.instance.RequestGroupEdit(targetGroupId, addTargetPlayers, reduceStartPlayers, textGroupName.text);

            HideSelf();
        }
    }
}
