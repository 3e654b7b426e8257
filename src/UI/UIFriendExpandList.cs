/*
 * Lays out the friend panel's contact groups: three fixed groups (main, ignore, enemy) plus any
 * number of extra groups built from FriendInfoManager. UpdateContacts refreshes them and then
 * resizes the scroll content by summing group heights, and the resize is repeated whenever a
 * Friend_Contact_List_Pop event arrives. An extra group's edit button records its group id, which
 * a later EditGroup or DeleteGroup call acts on.
 */
using System.Collections.Generic;
using Game;
using Util;
using UnityEngine;

namespace UI
{
    public class UIFriendExpandList : MonoBehaviour
    {
        public RectTransform containerContent;
        public UIFriendExpandListItem uiMainContact;
        public UIFriendExpandListItem uiIngoreContact;
        public UIFriendExpandListItem uiEnemyContact;
        public RectTransform anchorOtherContactContainer;
        public RectTransform anchorAddGroup;
        public UIFriendExpandListItem itemPrefab;
        public GameObject boardEditOrDelete;

        void Awake()
        {
            GameEventManager.Instance.AddEvent(GameEventEnum.Friend_Contact_List_Pop,OnContactPop);
        }

        void OnDestroy()
        {
            GameEventManager.Instance.RemoveEvent(GameEventEnum.Friend_Contact_List_Pop,OnContactPop);
        }

        /// <summary>
        /// Extra group items created by the last UpdateContacts call; destroyed and rebuilt each
        /// time.
        /// </summary>
        List<UIFriendExpandListItem> uiOtherContacts = new List<UIFriendExpandListItem>();

        public void UpdateContacts()
        {
            ContactGroupItem mainCItem = FriendInfoManager.Instance.GetMainContact();
            ContactGroupItem ignoreCItem = FriendInfoManager.Instance.GetIngoreContact();
            Dictionary<long, ContactGroupItem> otherCItems = FriendInfoManager.Instance.GetOtherContactList();
            ContactGroupItem enemyCItem = FriendInfoManager.Instance.GetEnemyContact();

            uiMainContact.UpdateContent(mainCItem);
            uiIngoreContact.UpdateContent(ignoreCItem);
            uiEnemyContact.UpdateContent(enemyCItem);

            foreach (var item in uiOtherContacts)
            {
                // Deactivating first matters because Destroy is deferred to the end of the frame.
                // GetComponentsInChildren in UpdateTotalHeight skips inactive objects, so the old
                // items are not counted in this same call.
                item.gameObject.SetActive(false);
                GameObject.Destroy(item.gameObject);
            }
            uiOtherContacts.Clear();
            foreach (ContactGroupItem item in otherCItems.Values)
            {
                UIFriendExpandListItem ui = Instantiate(itemPrefab);
                ui.UpdateContent(item);
                ui.transform.SetParent(anchorOtherContactContainer.transform);
                ui.transform.localScale = Vector3.one;
                ui.gameObject.SetActive(true);
                // The lambda captures this loop's group, so each edit button records its own group
                // id for the edit or delete board.
                ui.buttonEdit.onClick.AddListener(() =>
                {
                    boardEditOrDelete.SetActive(true);
                    long cid = item.targetItem.groupID;
                    curOperationGroupId = cid;
                });
                uiOtherContacts.Add(ui);
            }

            //这是个残次的适应性调整
            UpdateTotalHeight();
        }

        void OnContactPop()
        {
            UpdateTotalHeight();
        }

        /// <summary>
        /// Heights are summed from sizeDelta.y. First the active extra-group items set their
        /// container's height; then the three fixed groups, that container and the add-group row
        /// set the content height. For example, two extra groups of 80, three fixed groups of 60
        /// and a 50 add row give 160, then 160 + 180 + 50 = 390.
        /// </summary>
        void UpdateTotalHeight()
        {
            float height = 0;

            var uiExpandLists = anchorOtherContactContainer.GetComponentsInChildren<UIFriendExpandListItem>();
            foreach (var item in uiExpandLists)
            {
                height += item.GetComponent<RectTransform>().sizeDelta.y;
            }
            anchorOtherContactContainer.sizeDelta = new Vector2(anchorOtherContactContainer.sizeDelta.x, height);

            height = 0;
            height += uiMainContact.GetComponent<RectTransform>().sizeDelta.y;
            height += uiIngoreContact.GetComponent<RectTransform>().sizeDelta.y;
            height += uiEnemyContact.GetComponent<RectTransform>().sizeDelta.y;
            height += anchorOtherContactContainer.GetComponent<RectTransform>().sizeDelta.y;
            height += anchorAddGroup.GetComponent<RectTransform>().sizeDelta.y;

            containerContent.sizeDelta = new Vector2(containerContent.sizeDelta.x, height);
        }

        public void AddNewGroup()
        {
            // Opens the group panel with 1L, whereas EditGroup passes the chosen group id.
            UIFrameWork.UIManager.Instance.ShowUI("ui_friend_group_panel", new object[] { 1L });
        }

        public void EditGroup()
        {
            boardEditOrDelete.SetActive(false);
            UIFrameWork.UIManager.Instance.ShowUI("ui_friend_group_panel", new object[] { curOperationGroupId });
        }

        public void DeleteGroup()
        {
            boardEditOrDelete.SetActive(false);
            FriendInfoManager.instance.RequestGroupDelete(curOperationGroupId);
        }

        /// <summary>
        /// Group id set by the last edit button pressed; 0 until one is pressed.
        /// </summary>
        long curOperationGroupId;
    }
}
