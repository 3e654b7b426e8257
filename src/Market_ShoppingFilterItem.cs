/*
 * Makes up one row of the market category tree. Show sets the row's level, tag and equipment flag
 * and writes its label. When the toggle turns on, the row resets MarketData's paging and listings,
 * tells MarketData whether the equipment filter should show, and raises FilterStall with its
 * level, tag and sibling index plus one. When it turns off, it raises RecoverFilter so that deeper
 * rows are pooled and the listing view is cleared.
 */
using Game;
using ProtoMessage;
using System;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

/// <summary>
/// 市场 - 购买 - 筛选 - 单个 脚本
/// </summary>
public class Market_ShoppingFilterItem : MonoBehaviour
{
    /// <summary>
    /// All is used only as a wildcard when rows are returned to the pool.
    /// </summary>
    public enum Type
    {
        All,
        Main,
        Second,
        Child
    }

    public Type type;
    public string filterTag;
    private bool isEquip;

    private void Awake()
    {
        UIEventListener.ToggleListener(gameObject, OnClickTab);
    }

    /// <summary>
    /// Listeners use the sibling index plus one as the place where child rows are inserted.
    /// </summary>
    public void OnClickTab(GameObject arg1, bool arg2)
    {
        if (arg2)
        {
            //清空当前数据
            BaseManager<MarketData>.Instance.currentPage = 0;
            BaseManager<MarketData>.Instance.MarketDatas.Clear();
            //处理子级关闭赋值
            if (type == Type.Main)
            {
                // Picking a new main category drops the second level, so later keys take the form
                // "main|child".
                BaseManager<MarketData>.Instance.currentSecond = string.Empty;
            }
            //二级分类判断是否为装备
            else if ((type == Type.Second || type == Type.Child) && isEquip)
            {
                // Only Second or Child rows that are flagged as equipment show the equipment
                // filter; all other cases hide it.
                BaseManager<MarketData>.Instance.DispathShowEquipFilter(true, filterTag, transform.GetSiblingIndex() + 1);
            }
            else
            {
                BaseManager<MarketData>.Instance.DispathShowEquipFilter(false, string.Empty, transform.GetSiblingIndex() + 1);
            }

            //自动生成子级
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.FilterStall, type, filterTag, transform.GetSiblingIndex() + 1);
        }
        else
        {
            if (type == Type.Main)
            {
                BaseManager<MarketData>.Instance.DispathShowEquipFilter(false, string.Empty, transform.GetSiblingIndex() + 1);
            }
            //回收子级
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.RecoverFilter, type);
        }
    }

    public void Show(Type type, string filterTag, bool isEquip = false)
    {
        this.isEquip = isEquip;
        gameObject.SetActive(true);
        // Starts a reused pooled row unselected.
        GetComponent<Toggle>().isOn = false;
        this.type = type;
        this.filterTag = filterTag;
        switch (type)
        {
            case Type.Main:
                var texts = GetComponentsInChildren<Text>(true);
                foreach (Text t in texts)
                {
                    t.text = filterTag;
                }
                break;
            case Type.Second:
                var text2s = GetComponentsInChildren<Text>(true);
                foreach (Text t in text2s)
                {
                    t.text = filterTag;
                }
                break;
            case Type.Child:
                // A Child row's label hides any "*", but filterTag keeps it, so the request key
                // still contains the "*".
                transform.Find("Name").GetComponent<Text>().text = filterTag.Replace("*", string.Empty);
                break;
            default:
                break;
        }
    }
}
