/*
 * Rebuilds the pending-request list from FriendInfoManager's audit list, one UIFriendAuditItem per
 * entry, and resizes its own RectTransform to fit the rows. CheckList switches between the
 * bulk-action button and the empty-state anchor depending on whether rows exist. AcceptAll and
 * RefuseAll remove every row and send one bulk operation each. The empty-state anchor is left for
 * a later UpdateList.
 */
using Game;
using ProtoMessage;
using System;
using Util;
using Util.Resources;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI
{
    public class UIFriendAuditList : MonoBehaviour
    {
        public UIFriendAuditItem itemPrefab;
        public GameObject buttonOperationAll;
        public GameObject anchorNoAudit;

        public UIFriendAuditList()
        {
        }

        private void Awake()
        {

        }

        public void UpdateList()
        {
            List<FriendItem> auditList = BaseManager<FriendInfoManager>.Instance.GetAuditList();

            // GetComponentsInChildren skips inactive children by default, so this clears every
            // currently active row.
            UIFriendAuditItem[] array = base.transform.GetComponentsInChildren<UIFriendAuditItem>();
            for (int i = 0; i < array.Length; i++)
            {
                UIFriendAuditItem c = array[i];
                c.gameObject.SetActive(false);
                UnityEngine.Object.Destroy(c.gameObject);
            }
          
            foreach (FriendItem current in auditList)
            {
                // Rows are created unparented and then attached with worldPositionStays true.
                // localScale is then reset to one, so the parent's scale does not distort the row.
                UIFriendAuditItem uIFriendAuditItem = UnityEngine.Object.Instantiate<UIFriendAuditItem>(this.itemPrefab);
                // A row is kept only if UpdateItem returns true, and is destroyed otherwise.
                if (uIFriendAuditItem.UpdateItem(current.targetItem))
                {
                    uIFriendAuditItem.transform.SetParent(base.transform, true);
                 
                    uIFriendAuditItem.transform.localScale = UnityEngine.Vector3.one;
                    uIFriendAuditItem.gameObject.SetActive(true);
                }
                else
                {
                    UnityEngine.Object.Destroy(uIFriendAuditItem.gameObject);
                }
            }
            // Old rows were deactivated before their deferred destroys, so only the new rows are
            // counted here.
            CheckList();

            //滚动区域
            RectTransform component = transform.GetComponent<RectTransform>();
            GridLayoutGroup slGrid = this.GetComponent<GridLayoutGroup>();
            // Height is cell height times entry count. For example, 4 entries with cellSize.y 100
            // give 400; the grid's spacing and padding are not included.
            float height = slGrid.cellSize.y * auditList.Count;
            component.sizeDelta = new Vector2(component.sizeDelta.x, height);
        }

        private void CheckList()
        {
            // Any active row shows the bulk-action button; otherwise the empty-state anchor shows.
            UIFriendAuditItem[] array = base.transform.GetComponentsInChildren<UIFriendAuditItem>();
            if (array.Length > 0)
            {
                this.buttonOperationAll.SetActive(true);
                this.anchorNoAudit.gameObject.SetActive(false);
            }
            else
            {
                this.buttonOperationAll.SetActive(false);
                this.anchorNoAudit.gameObject.SetActive(true);
            }
        }

        public void AcceptAll()
        {
            // The bulk button hides at once. The rows stay until Unity's deferred destroy at the
            // end of the frame.
            this.buttonOperationAll.SetActive(false);
            UIFriendAuditItem[] array = base.transform.GetComponentsInChildren<UIFriendAuditItem>();
            for (int i = 0; i < array.Length; i++)
            {
                UIFriendAuditItem uIFriendAuditItem = array[i];
                UnityEngine.Object.Destroy(uIFriendAuditItem.gameObject);
            }
            // One request with operation 6 and player id 0 covers all pending requests. RefuseAll
            // sends the same request with operation 7.
            BaseManager<FriendInfoManager>.instance.RequestFriendsOperation(6, 0L, 1L);
        }

        public void RefuseAll()
        {
            this.buttonOperationAll.SetActive(false);
            UIFriendAuditItem[] array = base.transform.GetComponentsInChildren<UIFriendAuditItem>();
            for (int i = 0; i < array.Length; i++)
            {
                UIFriendAuditItem uIFriendAuditItem = array[i];
                UnityEngine.Object.Destroy(uIFriendAuditItem.gameObject);
            }
            BaseManager<FriendInfoManager>.instance.RequestFriendsOperation(7, 0L, 1L);
        }

    }
}
