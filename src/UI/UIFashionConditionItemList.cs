/*
 * Rebuilds the unlock-condition rows for a fashion item and combines their results. Each call
 * destroys the rows it made before and clones the hidden prefab once per condition. allEnough
 * becomes false if any row is not met; CloseList only destroys the rows.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    public class UIFashionConditionItemList : MonoBehaviour
    {
        public UIFashionConditionItem uiitemPrefab;

        List<UIFashionConditionItem> uiItemList = new List<UIFashionConditionItem>();

        private void Awake()
        {
            // The prefab sits in the scene as a template, so it is hidden here and each clone is
            // made active after Instantiate.
            if(uiitemPrefab != null)
            {
                uiitemPrefab.gameObject.SetActive(false);
            }
        }

        public void CloseList()
        {
            foreach (var item in uiItemList)
            {
                Destroy(item.gameObject);
            }
            uiItemList.Clear();
        }

        public void UpdateItemList(List<Game.FashionLockCondition> itemList, out bool allEnough)
        {
            foreach(var item in uiItemList)
            {
                Destroy(item.gameObject);
            }
            uiItemList.Clear();

            // Starts true, so an empty condition list counts as fully met.
            allEnough = true;

            foreach (var item in itemList)
            {
                var uiitem = Instantiate(uiitemPrefab);
                uiitem.gameObject.SetActive(true);
                uiitem.transform.SetParent(this.transform);
                uiitem.transform.localScale = Vector3.one;
                bool enough = false;
                uiitem.UpdateItem(item, out enough);

                uiItemList.Add(uiitem);

                if (!enough)
                {
                    allEnough = false;
                }
            }
        }
    }
}
