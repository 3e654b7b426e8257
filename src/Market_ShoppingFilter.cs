/*
 * Builds the market's three-level category tree inside a single scroll list. Main rows come from
 * the keys of MarketData.FilterDatas. Turning on a row raises FilterStall, and OnFilter inserts
 * the next-level rows right under that row, or, for a Child row, requests the first page of
 * listings. Each goods m_maket_filter string, split on '|', decides whether it adds a Second row
 * or a Child row. Turning a row off raises RecoverFilter, which moves the deeper rows into a
 * per-type pool parented to the viewport, where GetItemObject takes them out again before cloning
 * new ones.
 */
using Game;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

/// <summary>
/// 市场 - 购买 - 筛选栏 脚本
/// </summary>
public class Market_ShoppingFilter : MonoBehaviour
{
    private Market_ShoppingFilterItem main;
    private Market_ShoppingFilterItem second;
    private Market_ShoppingFilterItem child;
    private ScrollRect view;
    /// <summary>
    /// Inactive rows kept by level; they sit under the viewport, so loops over view.content never
    /// see them.
    /// </summary>
    private Dictionary<Market_ShoppingFilterItem.Type, List<GameObject>> pooling = new Dictionary<Market_ShoppingFilterItem.Type, List<GameObject>>();

    private void Awake()
    {
        view = UITools.RecursionSearch(transform, "FilterView").GetComponent<ScrollRect>();
        main = UITools.AddMissComponent<Market_ShoppingFilterItem>(UITools.RecursionSearch(transform, "MainItem").gameObject);
        second = UITools.AddMissComponent<Market_ShoppingFilterItem>(UITools.RecursionSearch(transform, "SecondItem").gameObject);
        child = UITools.AddMissComponent<Market_ShoppingFilterItem>(UITools.RecursionSearch(transform, "ChildItem").gameObject);
        // Registers this bar with MarketData so that other code can reach OnClickTab.
        BaseManager<MarketData>.Instance.Market_ShoppingFilter = this;
    }

    private void OnEnable()
    {
        SingleInstance<GameEventManager>.Instance.AddEvent<Market_ShoppingFilterItem.Type, string, int>(GameEventEnum.FilterStall, OnFilter);
        SingleInstance<GameEventManager>.Instance.AddEvent<Market_ShoppingFilterItem.Type>(GameEventEnum.RecoverFilter, OnRecover);
    }

    private void OnDisable()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent<Market_ShoppingFilterItem.Type, string, int>(GameEventEnum.FilterStall, OnFilter);
        SingleInstance<GameEventManager>.Instance.RemoveEvent<Market_ShoppingFilterItem.Type>(GameEventEnum.RecoverFilter, OnRecover);
    }

    /// <summary>
    /// Closing a Main row removes both deeper levels, closing a Second row removes only Child rows,
    /// and Child rows have nothing below them.
    /// </summary>
    private void OnRecover(Market_ShoppingFilterItem.Type type)
    {
        switch (type)
        {
            case Market_ShoppingFilterItem.Type.Main:
                RecoverAllItem(Market_ShoppingFilterItem.Type.Second);
                RecoverAllItem(Market_ShoppingFilterItem.Type.Child);
                break;
            case Market_ShoppingFilterItem.Type.Second:
                RecoverAllItem(Market_ShoppingFilterItem.Type.Child);
                break;
            case Market_ShoppingFilterItem.Type.Child:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// selectIndex is the clicked row's sibling index plus one, so inserted rows follow directly
    /// after it. tempDic collects names already added during this call so that each appears once;
    /// its values are always null.
    /// </summary>
    private void OnFilter(Market_ShoppingFilterItem.Type type, string tag, int selectIndex)
    {
        Dictionary<string, GoodsDef> tempDic = new Dictionary<string, GoodsDef>();
        switch (type)
        {
            case Market_ShoppingFilterItem.Type.Main:
                //自动查找筛选数据
                int count = 0;
                var list = BaseManager<MarketData>.Instance.Filter(type, new string[] { tag });
                foreach (var item in list)
                {
                    // One segment adds a Child row named after the goods. Two segments make the
                    // second segment a Second row, or a Child row if it contains "*". Strings with
                    // any other number of segments add nothing.
                    var msg_array = item.m_maket_filter.Split('|');
                    if (msg_array.Length == 1)
                    {
                        var obj = GetItemObject(Market_ShoppingFilterItem.Type.Child).GetComponent<Market_ShoppingFilterItem>();
                        UITools.AddChild(obj.gameObject, view.content);
                        //插入
                        obj.transform.SetSiblingIndex(selectIndex + count);
                        obj.Show(Market_ShoppingFilterItem.Type.Child, item.m_name);
                        count++;
                    }
                    else if (msg_array.Length == 2)
                    {
                        //判断次级lei
                        var dictionaryKey = msg_array[1];
                        if (!tempDic.ContainsKey(dictionaryKey))
                        {
                            if (!dictionaryKey.Contains("*"))
                            {
                                var obj = GetItemObject(Market_ShoppingFilterItem.Type.Second).GetComponent<Market_ShoppingFilterItem>();
                                UITools.AddChild(obj.gameObject, view.content);
                                //插入
                                obj.transform.SetSiblingIndex(selectIndex + count);
                                obj.Show(Market_ShoppingFilterItem.Type.Second, dictionaryKey, item.m_type == (int)ProtoMessage.Item_MainType.Equip);
                            }
                            else
                            {
                                var obj = GetItemObject(Market_ShoppingFilterItem.Type.Child).GetComponent<Market_ShoppingFilterItem>();
                                UITools.AddChild(obj.gameObject, view.content);
                                //插入
                                obj.transform.SetSiblingIndex(selectIndex + count);
                                obj.Show(Market_ShoppingFilterItem.Type.Child, dictionaryKey, true);
                            }
                            tempDic.Add(dictionaryKey, null);
                            count++;
                        }
                    }
                }
                //设置滚动范围
                UITools.SetScrollViewArea(view, selectIndex + count + 1);
                BaseManager<MarketData>.Instance.currentMain = tag;
                break;
            case Market_ShoppingFilterItem.Type.Second:
                //根据二级分类过滤相关数据
                List<GoodsDef> secondDatas = BaseManager<MarketData>.Instance.Filter(type, new string[] { BaseManager<MarketData>.Instance.currentMain, tag });
                BaseManager<MarketData>.Instance.selectIndex = selectIndex;
                // tempDic is still empty on this path, so names are removed as duplicates only
                // within secondDatas.
                UpdateChild(secondDatas, selectIndex, ref tempDic);
                BaseManager<MarketData>.Instance.currentSecond = tag;
                break;
            case Market_ShoppingFilterItem.Type.Child:
                BaseManager<MarketData>.Instance.currentChild = tag;
                string key = string.Empty;
                if (string.IsNullOrEmpty(BaseManager<MarketData>.Instance.currentSecond))
                {
                    key = BaseManager<MarketData>.Instance.currentMain + "|" + tag;
                }
                else
                {
                    key = BaseManager<MarketData>.Instance.currentMain + "|" + BaseManager<MarketData>.Instance.currentSecond + "|" + tag;
                }
                // The key is built the same way as in Market_Shopping.OnViewChanged; here the
                // request always asks for page 1 with 10 listings.
                BaseManager<MarketData>.Instance.SendStallGoodsListRequest(key, 1, 10);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Adds one Child row for each goods name that is not yet in dic, placing them in order from
    /// selectIndex. Each added name is also written into the caller's dictionary.
    /// </summary>
    public void UpdateChild(List<GoodsDef> datas, int selectIndex, ref Dictionary<string, GoodsDef> dic)
    {
        int count = 0;
        foreach (var item in datas)
        {
            if (!dic.ContainsKey(item.m_name))
            {
                var obj = GetItemObject(Market_ShoppingFilterItem.Type.Child).GetComponent<Market_ShoppingFilterItem>();
                UITools.AddChild(obj.gameObject, view.content);
                //插入
                obj.transform.SetSiblingIndex(selectIndex + count);
                obj.Show(Market_ShoppingFilterItem.Type.Child, item.m_name, item.m_type == (int)ProtoMessage.Item_MainType.Equip);
                dic.Add(item.m_name, null);
                count++;
            }
        }
        //设置滚动范围
        UITools.SetScrollViewArea(view);
    }

    /// <summary>
    /// Returns every row to the pool and then builds the Main rows. When the filter data has not
    /// been loaded yet, Show runs only from the load callback.
    /// </summary>
    public void UpdateShow()
    {
        RecoverAllItem(Market_ShoppingFilterItem.Type.All);
        //生成数据
        if (BaseManager<MarketData>.Instance.FilterDatas.Count == 0)
        {
            BaseManager<MarketData>.Instance.InitFilterItemData(() =>
            {
                Show();
            });
        }
        else
        {
            Show();
        }
    }

    private void Show()
    {
        //初始化显示
        var datas = BaseManager<MarketData>.Instance.FilterDatas;
        foreach (var item in datas)
        {
            var obj = GetItemObject(Market_ShoppingFilterItem.Type.Main).GetComponent<Market_ShoppingFilterItem>();
            UITools.AddChild(obj.gameObject, view.content);
            obj.Show(Market_ShoppingFilterItem.Type.Main, item.Key);
        }
        //设置滚动范围
        UITools.SetScrollViewArea(view);
    }

    /// <summary>
    /// Matching rows are collected first and moved afterwards, because reparenting them while
    /// iterating view.content would change the set being iterated. Type.All matches every row.
    /// </summary>
    private void RecoverAllItem(Market_ShoppingFilterItem.Type type)
    {
        List<Market_ShoppingFilterItem> list = new List<Market_ShoppingFilterItem>();
        foreach (Transform t in view.content)
        {
            var m = t.GetComponent<Market_ShoppingFilterItem>();
            if (m.type == type || type == Market_ShoppingFilterItem.Type.All)
            {
                list.Add(m);
            }
        }
        foreach (Market_ShoppingFilterItem m in list)
        {
            if (!pooling.ContainsKey(m.type))
            {
                pooling.Add(m.type, new List<GameObject>());
            }
            var pool = pooling[m.type];
            m.transform.SetParent(view.viewport);
            pool.Add(m.gameObject);
            m.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Takes the first pooled row of the given type, or else clones its template. For Type.All no
    /// template exists, and InstantiateFilterItem returns null.
    /// </summary>
    private GameObject GetItemObject(Market_ShoppingFilterItem.Type type)
    {
        GameObject obj = null;
        if (pooling.ContainsKey(type))
        {
            var pool = pooling[type];
            if (pool.Count > 0)
            {
                obj = pool[0];
                pool.Remove(obj);
            }
            else
            {
                obj = InstantiateFilterItem(type);
            }
        }
        else
        {
            obj = InstantiateFilterItem(type);
        }
        return obj;
    }

    /// <summary>
    /// Clones the template rows found in Awake by name; each clone is still unparented when it is
    /// returned.
    /// </summary>
    private GameObject InstantiateFilterItem(Market_ShoppingFilterItem.Type type)
    {
        GameObject obj = null;
        switch (type)
        {
            case Market_ShoppingFilterItem.Type.Main:
                obj = Instantiate(main.gameObject);
                break;
            case Market_ShoppingFilterItem.Type.Second:
                obj = Instantiate(second.gameObject);
                break;
            case Market_ShoppingFilterItem.Type.Child:
                obj = Instantiate(child.gameObject);
                break;
            default:
                break;
        }
        return obj;
    }

    /// <summary>
    /// Turns on the first row in the list whose tag equals tab, which raises that row's toggle
    /// handler exactly like a click. Rows that are pooled are not searched.
    /// </summary>
    public void OnClickTab(string tab)
    {
        foreach (Transform t in view.content)
        {
            if (t.GetComponent<Market_ShoppingFilterItem>().filterTag == tab)
            {
                t.GetComponent<Toggle>().isOn = true;
                break;
            }
        }
    }
}
