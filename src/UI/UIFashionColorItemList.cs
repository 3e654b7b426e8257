/*
 * Builds the row of colour swatches for a list of fashion items and keeps them current.
 * UpdateItemList replaces every swatch under this object with a new one per item. A
 * FashionStateUpdate event refreshes only the swatch whose item has the same config id. The
 * handler is registered in Awake and removed in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UIFashionColorItemList : MonoBehaviour
    {
        public UIFashionColorItem uiitemPrefab;
        List<UIFashionColorItem> uiItemList = new List<UIFashionColorItem>();

        void Awake()
        {
            //收到关于颜色的消息
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent<Game.FashionItem>(Game.GameEventEnum.FashionStateUpdate, OnFashionState);
        }
        private void OnDestroy()
        {
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent<Game.FashionItem>(Game.GameEventEnum.FashionStateUpdate, OnFashionState);
        }

        public void UpdateItemList(List<Game.FashionItem> itemList)
        {
            uiItemList.Clear();

            // Searches the children rather than uiItemList, so swatches put under this object in
            // any other way are destroyed too.
            var allColorItem = GetComponentsInChildren<UIFashionColorItem>();
            foreach (var item in allColorItem)
            {
                Destroy(item.gameObject);
            }

            for (int i = 0; i < itemList.Count; i++)
            {
                var uiitem = Instantiate(uiitemPrefab);
                uiitem.gameObject.SetActive(true);
                uiitem.transform.SetParent(this.transform);
                uiitem.transform.localScale = Vector3.one;

                uiitem.UpdateItem(itemList[i]);

                //默认模式 第一颜色选中
                if(i == 0)
                {
                    // Setting isOn on the first toggle makes the first colour the default
                    // selection; an empty list selects nothing.
                    uiitem.GetComponent<Toggle>().isOn = true;
                }

                uiItemList.Add(uiitem);
            }

        }

        void OnFashionState(Game.FashionItem item)
        {
            foreach (var colorItem in uiItemList)
            {

                if (colorItem.targetItem != null && colorItem.targetItem.ConfigIdStr == item.ConfigIdStr)
                {
                    colorItem.UpdateItem(item);
                    // Stops at the first match, so each event updates at most one swatch.
                    break;
                }
            }
        }
    }
}
