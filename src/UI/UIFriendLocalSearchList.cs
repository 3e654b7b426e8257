using DG.Tweening;
using Game;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;

namespace UI
{
    /// <summary>
    /// Local search results, rebuilt in full on each UpdateList.
    /// </summary>
    public class UIFriendLocalSearchList : MonoBehaviour
    {
        public UIFriendListItem itemPrefab;
        private List<UIFriendListItem> uiItemList = new List<UIFriendListItem>();

        public void UpdateList(List<FriendItem> friendList)
        {
            foreach(var item in uiItemList)
            {
                Destroy(item.gameObject);
            }
            uiItemList.Clear();

            foreach(FriendItem item in friendList)
            {
                UIFriendListItem itemFriend = Instantiate(itemPrefab);
                if (itemFriend.UpdateItem(item.targetItem))
                {
                    itemFriend.transform.SetParent(transform);
                    itemFriend.transform.localScale = Vector3.one;
                    itemFriend.gameObject.SetActive(true);
                    uiItemList.Add(itemFriend);
                }
                else
                {
                    Destroy(itemFriend.gameObject);
                }
            }

            // 更新框体高度
            RectTransform transformTable = transform.GetComponent<RectTransform>();
            GridLayoutGroup backendLayout = GetComponent<GridLayoutGroup>();
            // The height uses friendList.Count, so rows that failed UpdateItem still take up
            // space. Example: cell 100 with 4 friends gives 400.
            float tableHeight = backendLayout.cellSize.y * friendList.Count;
            transformTable.sizeDelta = new Vector2(transformTable.sizeDelta.x, tableHeight);
        }
    }

}
