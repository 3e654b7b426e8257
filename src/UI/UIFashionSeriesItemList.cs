/*
 * Builds the list of fashion series entries and picks the one that starts selected. An equipped
 * series is selected as it is created. When UIFashionPanel.openUIModelId is positive, the entry
 * for that fashion is selected instead, falling back to the first entry. With no equipped series,
 * the first entry is selected. UpdateItemListWithoutDestroy refreshes the entries in place when
 * the counts match and rebuilds them otherwise.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UIFashionSeriesItemList : MonoBehaviour
    {
        public UIFashionSeriesItem uiitemPrefab;
        List<UIFashionSeriesItem> uiItemList = new List<UIFashionSeriesItem>();

        public void UpdateItemList(List<Game.FashionSeries> itemList)
        {
            foreach(var item in uiItemList)
            {
                Destroy(item.gameObject);
            }
            uiItemList.Clear();

            bool equiped = false;

            foreach (var item in itemList)
            {
                var uiitem = Instantiate(uiitemPrefab);
                uiitem.gameObject.SetActive(true);
                uiitem.transform.SetParent(this.transform);
                uiitem.transform.localScale = Vector3.one;
                // Entries whose series is null are destroyed and left out of uiItemList, so
                // uiItemList indices can differ from itemList indices.
                if (uiitem.UpdateItem(item))
                {
                    uiItemList.Add(uiitem);
                }
                else
                {
                    Destroy(uiitem.gameObject);
                }

                if(item.isEquip)
                {
                    equiped = true;
                    uiitem.GetComponent<Toggle>().isOn = true;
                }
            }

            // The jump target wins: even with an equipped series, a positive openUIModelId
            // reselects below.
            if((equiped == false && uiItemList.Count > 0) || UIFashionPanel.openUIModelId > 0)
            {
                bool haveSlot = false;
                //默认时装 可跳转
                if (UIFashionPanel.openUIModelId > 0)
                {
                    var cityDef = Util.SingleInstance.SingleInstance<FashionDefManager>.instance.GetDataByID(UIFashionPanel.openUIModelId);
                    // Builds the same key as a series' slotIndex: m_itemType 2 with m_slotIndex 5
                    // gives 2005.
                    var slotIndex = cityDef.m_slotIndex + cityDef.m_itemType * 1000;

                    foreach (var item in uiItemList)
                    {
                        UIFashionSeriesItem serie = item.GetComponent<UIFashionSeriesItem>();
                        if (serie.targetSeries == null)
                            continue;

                        if (serie.targetSeries.slotIndex == slotIndex)
                        {
                            item.GetComponent<Toggle>().isOn = true;
                            haveSlot = true;
                            break;
                        }

                        // If the slot key differs, the series still matches when any of its items
                        // contains the requested id.
                        foreach (var series in serie.targetSeries.itemList)
                        {
                            if (series.InId(UIFashionPanel.openUIModelId))
                            {
                                item.GetComponent<Toggle>().isOn = true;
                                haveSlot = true;
                                break;
                            }
                        }
                        if(haveSlot)
                            break;
                    }

                    // With no match, the first entry is selected.
                    if (!haveSlot && uiItemList.Count > 0)
                    {
                        uiItemList[0].GetComponent<Toggle>().isOn = true;
                    }
                }
                else
                {
                    uiItemList[0].GetComponent<Toggle>().isOn = true;
                }


            }
        }

        public void UpdateItemListWithoutDestroy(List<Game.FashionSeries> itemList)
        {
            // A count change means entries were added or removed, so the list is rebuilt and the
            // default selection runs again; otherwise the current selection is kept.
            if(uiItemList.Count != itemList.Count)
            {
                UpdateItemList(itemList);
                return;
            }

            for(int i = 0; i < itemList.Count; i++)
            {
                uiItemList[i].UpdateItem(itemList[i]);
            }
        }
    }
}
