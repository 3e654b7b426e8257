/*
 * Drives the player's own market page: a bag scroll of sellable items and a stall scroll of listed
 * goods. Show requests the stall list and draws the bag. UpdateStall redraws the stall on the
 * StallData event, and UpdateBagScroll redraws the bag on BackPackUI_UpdateItem, while the page is
 * enabled. Both redraws reuse children by index through InstantiateChild and hide any left over.
 * GetMoney and History buttons open the income and history panels.
 */
using System.Collections.Generic;
using Game;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using UnityEngine;
using UnityEngine.UI;

public class Market_Show : MonoBehaviour
{
    private ScrollRect bag, stall;
    private GameObject empty;
    // Show
    private GameObject item_Prefab;
    private Text stallCount;
    // 领钱
    private GameObject getMoney;

    private GameObject history;

    private Market_History _marketHistory;
    private Market_Income _marketIncome;
    void Awake()
    {
        bag             = UITools.RecursionSearch(transform,"Scroll View_Bag").GetComponent<ScrollRect>();
        stall           = UITools.RecursionSearch(transform,"Scroll View_Stall").GetComponent<ScrollRect>();
        empty           = UITools.RecursionSearch(transform,"Empty").gameObject;

        // The item template is searched under the parent, outside this panel.
        item_Prefab     = UITools.RecursionSearch(transform.parent,"Item_Prefab").gameObject;

        getMoney        = UITools.RecursionSearch(transform,"GetMoney").gameObject;
        history        = UITools.RecursionSearch(transform, "History").gameObject;
        stallCount      = UITools.RecursionSearch(transform,"StallCount").GetComponent<Text>();
        _marketHistory = UITools.RecursionSearch(transform, "History_Panel").GetComponent<Market_History>();
        _marketIncome         = UITools.RecursionSearch(transform,"Income").GetComponent<Market_Income>();

    }
    private void OnEnable()
    {
        // Events are only handled while the page is enabled and are removed again in OnDisable.
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.StallData, UpdateStall);
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateBagScroll);
    }
    private void OnDisable()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.StallData, UpdateStall);
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateBagScroll);
    }

    private void Start()
    {
        UIEventListener.Get(getMoney).OnClick = OnClickGetMoney;
        UIEventListener.Get(history).OnClick = OnClickHistory;
    }

    private void OnClickGetMoney(GameObject obj)
    {
        _marketIncome.gameObject.SetActive(true);
    }

    private void OnClickHistory(GameObject obj)
    {
        _marketHistory.gameObject.SetActive(true);
    }

    private void UpdateBagScroll()
    {
        UpdateBag(BaseManager<MarketData>.Instance.GetBagMarket());
    }

    private void UpdateStall()
    {
        // 当前摆摊珍品
        var list = BaseManager<MarketData>.Instance.GetAllStall;
        
        int infoNum = 0;// 有信息的 == 当前摆摊珍品
        int viewCOunt = 0;
        if (list != null && list.Count > 0)
        {
            empty.SetActive(false);
            // When the stall content has no children yet, one copy of item_Prefab is added first.
            if (stall.content.childCount == 0)
            {
                GameObject go = Instantiate(item_Prefab);
                UITools.AddChild(go, stall.content, true);
                go.SetActive(true);
            }
            foreach (var info in list)
            {
                Transform item = UITools.InstantiateChild(viewCOunt,stall.content,true);
                item.gameObject.SetActive(true);
                // Null entries are free slots shown as Empty. Only non-null entries count toward
                // infoNum, so [a, null, b] gives 2 of 3.
                if (info != null)
                {
                    item.GetComponent<MarketItem>().Show(MarketItem.PanelType.Show, info);
                    infoNum++;
                }
                else
                {
                    item.GetComponent<MarketItem>().Show(MarketItem.PanelType.Empty, null);
                }
                viewCOunt++;
            }

            empty.SetActive(viewCOunt <= 0);
        }
        else
        {
            empty.SetActive(true);
        }

        // Children left from a longer earlier list are hidden.
        for (int i = viewCOunt; i < stall.content.childCount; i++)
        {
            stall.content.GetChild(i).gameObject.SetActive(false);
        }
        // The label is the language text followed by filled/total, for example "2/3".
        stallCount.text = string.Format(Helper.GetLanguage(50010375) + "{0}/{1}",infoNum,list != null ? list.Count : 0);

        // This lock slot is made after the hiding loop, so it stays active. It sits at index
        // viewCOunt + 1 and is not counted in the scroll area.
        Transform last = UITools.InstantiateChild(viewCOunt+1, stall.content, true);
        last.gameObject.SetActive(true);
        last.GetComponent<MarketItem>().Show(MarketItem.PanelType.Lock,null);
        // Scroll View_Stall
        UITools.SetScrollViewArea(stall, viewCOunt);
    }

    public void Show()
    {
        // The stall list itself is drawn by UpdateStall when StallData fires, not here.
        BaseManager<MarketData>.Instance.GetMyStallList();
        var list = BaseManager<MarketData>.Instance.GetBagMarket();

        UpdateBag(list);
    }

    private void UpdateBag(List<MarketData.MarketItem> list)
    {
        int itemCount = 0;
        foreach (var VARIABLE in list)
        {
            Transform item = UITools.InstantiateChild(itemCount,bag.content,true);
            item.gameObject.SetActive(true);
            item.GetComponent<Market_BagItem>().Show(VARIABLE);
            itemCount++;
        }
        for (int i = itemCount ; i < bag.content.childCount; i++)
        {
            bag.content.GetChild(i).gameObject.SetActive(false);
        }
        
        UITools.SetScrollViewArea(bag,itemCount);
        // Switching the content off and on re-runs OnDisable and OnEnable on it and its active
        // children.
        bag.content.gameObject.SetActive(false);
        bag.content.gameObject.SetActive(true);
    }
}
