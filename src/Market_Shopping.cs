/*
 * Runs the market buy page: a category filter bar, an optional equipment filter, and a scrolling
 * list of stall listings. Listings arrive through the PreviewInData event with a page number, and
 * OnFilterList reuses content children by position as Market_ShopItem rows. Dragging the list far
 * enough up detaches the content, shows a loading spinner and asks MarketData for the next page,
 * using the key built from the current main, second and child categories. isOpen allows only one
 * request per pull, and it is cleared one second after a page has been drawn. The RecoverFilter
 * event hides all rows and shows the initial empty state again.
 */
using Game;
using ProtoMessage;
using System;
using System.Collections;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

/// <summary>
/// 市场 - 购买 脚本
/// </summary>
public class Market_Shopping : MonoBehaviour
{
    private Market_ShoppingFilter filterView;
    private GameObject empty;
    private GameObject empty1;
    private ScrollRect view;
    private Market_ShoppingBuy buyPanel;
    private GameObject buy;
    private GameObject equipFilter;
    private Market_ShoppingEquip_Filter _equipFilter;
    private GameObject loading;
    /// <summary>
    /// Kept here because OnViewChanged sets view.content to null while a page is loading, and
    /// OnFilterList puts it back.
    /// </summary>
    private RectTransform content;
    /// <summary>
    /// True while a page request is pending, and for one second after a page is drawn; while it is
    /// set, OnViewChanged sends nothing.
    /// </summary>
    private bool isOpen;

    private void Awake()
    {
        filterView = UITools.AddMissComponent<Market_ShoppingFilter>(UITools.RecursionSearch(transform, "FilterView").gameObject);
        buyPanel = UITools.AddMissComponent<Market_ShoppingBuy>(UITools.RecursionSearch(transform, "BuyPanel").gameObject);
        empty = UITools.RecursionSearch(transform, "Empty").gameObject;
        buy = UITools.RecursionSearch(transform, "Buy").gameObject;
        empty1 = UITools.RecursionSearch(transform, "Empty1").gameObject;
        view = UITools.RecursionSearch(transform, "Scroll View").GetComponent<ScrollRect>();
        equipFilter = UITools.RecursionSearch(transform, "EquipFilter").gameObject;
        _equipFilter = UITools.AddMissComponent<Market_ShoppingEquip_Filter>(equipFilter);
        equipFilter.SetActive(true);
        loading = UITools.RecursionSearch(transform, "Loading").gameObject;
        UITools.AddMissComponent<Market_LoadingAutoRotate>(loading);

        content = view.content;
    }

    private void Start()
    {
        _equipFilter.Show();
        UIEventListener.Get(buy).OnClick = (go) =>
        {
            buyPanel.Show();
        };
        //添加视口改变的监听
        view.onValueChanged.AddListener(OnViewChanged);
    }

    /// <summary>
    /// Each subscription made here is removed in OnDisable with the same generic types and handler,
    /// so a page that is shown several times does not stack up handlers.
    /// </summary>
    private void OnEnable()
    {
        BaseManager<MarketData>.Instance.ShowEquipFilterEvent += ShowEquipFilter;
        buy.SetActive(false);
        empty.SetActive(true);
        //添加事件监听
        SingleInstance<GameEventManager>.Instance.AddEvent<Market_ShoppingFilterItem.Type>(GameEventEnum.RecoverFilter, OnRecover);
        SingleInstance<GameEventManager>.Instance.AddEvent<List<StallItemAttribute>, int>(GameEventEnum.PreviewInData, OnFilter);
        // Rebuilds the category bar on every enable; the list itself stays on the empty
        // placeholder until data arrives.
        filterView.UpdateShow();
    }

    private void OnDisable()
    {
        BaseManager<MarketData>.Instance.ShowEquipFilterEvent -= ShowEquipFilter;
        //移除事件监听
        SingleInstance<GameEventManager>.Instance.RemoveEvent<List<StallItemAttribute>, int>(GameEventEnum.PreviewInData, OnFilter);
        SingleInstance<GameEventManager>.Instance.RemoveEvent<Market_ShoppingFilterItem.Type>(GameEventEnum.RecoverFilter, OnRecover);
    }

    /// <summary>
    /// Rows are drawn first, and the equipment filter is applied to them afterwards.
    /// </summary>
    private void OnFilter(List<StallItemAttribute> arg1, int arg2)
    {
        //筛选数据显示
        OnFilterList(arg1, arg2);
        _equipFilter.Filter();
    }

    /// <summary>
    /// The category level is ignored: closing any level hides every listing row.
    /// </summary>
    private void OnRecover(Market_ShoppingFilterItem.Type type)
    {
        foreach (Transform item in content)
        {
            item.gameObject.SetActive(false);
        }
        //显示empty
        empty.SetActive(true);
        empty1.SetActive(false);
    }

    /// <summary>
    /// The content is restored before the null check, so a finished load reattaches the content
    /// even when no list came back. Only page 1 jumps to the top; later pages keep the scroll
    /// position so that new rows appear below.
    /// </summary>
    public void OnFilterList(List<StallItemAttribute> itemList, int page)
    {
        //隐藏loading
        loading.GetComponent<Market_LoadingAutoRotate>().Hide();
        view.content = content;
        if (itemList == null)
            return;
        if (page == 1)
        {
            //回到顶部
            view.verticalNormalizedPosition = 1;
        }

        //关闭empty
        empty.SetActive(false);
        //显示empty1
        empty1.SetActive(itemList.Count == 0);
        // An empty result shows the "nothing found" placeholder and hides every row.
        if (empty1.activeSelf)
        {
            //关闭所有item view显示
            foreach (Transform t in content)
            {
                t.gameObject.SetActive(false);
            }
            return;
        }

        // Rows are reused by position: with 10 listings, children 0 to 9 are filled, and the loop
        // after this block hides any child from index 10 onward.
        int index = 0;
        if (itemList.Count > 0)
        {
            foreach (var item in itemList)
            {
                //从池子中取出来
                var obj = UITools.InstantiateChild(index, view.content);
                // The row is deactivated first so that SetActive(true) inside Show fires OnEnable
                // and refreshes the row.
                obj.gameObject.SetActive(false);
                //设置父节点
                UITools.AddChild(obj.gameObject, view.content);
                var shopitem = UITools.AddMissComponent<Market_ShopItem>(obj.gameObject);
                shopitem.Show(item, buy);
                index++;
            }
        }
        //关闭没有用的
        for (int i = index; i < view.content.childCount; i++)
        {
            view.content.GetChild(i).gameObject.SetActive(false);
        }
        // Stays set for one second, so that layout changes from the refill do not trigger another
        // page load at once.
        isOpen = true;
        //重新设置视口滚动范围大小
        UITools.SetScrollViewArea(view, index);
        StartCoroutine(WaitScrollView());
    }

    IEnumerator WaitScrollView()
    {
        yield return new WaitForSeconds(1);
        isOpen = false;
    }

    /// <summary>
    /// Equipment mode moves the loading placeholder to y -66 at 0.9 scale, and shrinks the
    /// no-result area and the viewport from 400 to 345 high to leave room for the equipment filter.
    /// </summary>
    private void ShowEquipFilter(bool isEquip, string arg1, int index)
    {
        //顶部loading位置
        var anchor = empty.GetComponent<RectTransform>().anchoredPosition;
        anchor.y = isEquip ? -66 : -47;
        empty.GetComponent<RectTransform>().anchoredPosition = anchor;
        empty.transform.localScale = isEquip ? Vector3.one * 0.9f : Vector3.one;
        //empty显示大小
        anchor = empty1.GetComponent<RectTransform>().sizeDelta;
        anchor.y = isEquip ? 345 : 400;
        empty1.GetComponent<RectTransform>().sizeDelta = anchor;
        //视口大小
        var view_size = view.GetComponent<RectTransform>().sizeDelta;
        view_size.y = isEquip ? 345 : 400;
        view.GetComponent<RectTransform>().sizeDelta = view_size;

        equipFilter.SetActive(isEquip);
        _equipFilter.ResetView();
    }

    /// <summary>
    /// Fires on every scroll change, but acts only when the content's lower offset has reached 100
    /// or more and no load is in progress.
    /// </summary>
    private void OnViewChanged(Vector2 arg0)
    {
        if (view.content.offsetMin.y >= 100 && !isOpen)
        {
            view.StopMovement();
            isOpen = true;
            loading.SetActive(true);
            // Detaching the content stops the scroll rect from moving it while the spinner shows,
            // and OnFilterList reattaches it.
            view.content = null;
            // The key is "main|child" when no second category is selected, otherwise
            // "main|second|child", which matches the key Market_ShoppingFilter sends for page 1.
            string key = string.Empty;
            if (string.IsNullOrEmpty(BaseManager<MarketData>.Instance.currentSecond))
            {
                key = BaseManager<MarketData>.Instance.currentMain + "|" + BaseManager<MarketData>.Instance.currentChild;
            }
            else
            {
                key = BaseManager<MarketData>.Instance.currentMain + "|" + BaseManager<MarketData>.Instance.currentSecond + "|" + BaseManager<MarketData>.Instance.currentChild;
            }
            StartCoroutine(SendPage(key));
        }
    }

    /// <summary>
    /// After a 0.3 second delay, asks for the page after MarketData.currentPage, with 10 listings
    /// per page.
    /// </summary>
    private IEnumerator SendPage(string key)
    {
        yield return new WaitForSeconds(0.3f);
        BaseManager<MarketData>.Instance.SendStallGoodsListRequest(key, BaseManager<MarketData>.Instance.currentPage + 1, 10);
    }
}
