/*
 * Rebuilds the growth task list. UpdateList destroys the active UIGrowthItem children, then
 * creates a row from itemPrefab for each GrowthItem, fills it and parents it. Finally it sorts the
 * rows by SortWeight and applies that order as sibling indices.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Util;
using UIFrameWork;

namespace UI
{
    public class UIGrowthItemList : MonoBehaviour
    {
        public GameObject itemPrefab;

        List<UIGrowthItem> uiItemList = new List<UIGrowthItem>();

        private void Awake()
        {

        }

        public void UpdateList(List<Game.GrowthItem> itemList)
        {
            var items = transform.GetComponentsInChildren<UIGrowthItem>();
            foreach (var item in items)
            {
                // Inactive rows are left in place; Unity removes the destroyed active ones at the
                // end of the frame.
                if (item.gameObject.activeSelf)
                    GameObject.Destroy(item.gameObject);
            }

            uiItemList.Clear();

            foreach (var cellData in itemList)
            {
                var uiItem = GameObject.Instantiate(itemPrefab).GetComponent<UIGrowthItem>();
                uiItem.gameObject.SetActive(true);
                uiItem.UpdateItem(cellData);
                Helper.AddChild(transform, uiItem.transform);
                uiItemList.Add(uiItem);
            }

            uiItemList.Sort((a, b) =>
            {
                return a.SortWeight.CompareTo(b.SortWeight);
            });

            for (int i = 0; i < uiItemList.Count; ++i)
            {
                uiItemList[i].transform.SetSiblingIndex(i);
            }
        }
    }
}
