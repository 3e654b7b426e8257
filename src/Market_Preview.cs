/*
 * Lists market items in a scroll view in one of two modes, Preview_Out or Preview_In. Each mode
 * toggles its header node and fills the rows from a MarketData list. Back reloads the Preview_Out
 * view from GetAllDef. While the panel is enabled, PreviewInData events with value 0 or 1 load the
 * Preview_In view from GetItemAllServerMarket. Batch buy opens the child Market_BatchBuyPanel with
 * the first MarketData entry, and that panel listens to the same PreviewInData event.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Game;
using UIFrameWork;
using Util;

public class Market_Preview : MonoBehaviour {

    ScrollRect scroll;
    GameObject item_Prefab;

    GameObject preview_Out;
    GameObject preview_In;
    GameObject back;
    GameObject batchBuy;
    GameObject buy;
    Market_BatchBuyPanel batchBuyPanel;
    GameObject empty;
	
    void Awake()
    {
        scroll = UITools.RecursionSearch(transform, "Scroll View").GetComponent<ScrollRect>();
        batchBuyPanel= UITools.RecursionSearch(transform, "BatchBuyPanel").GetComponent<Market_BatchBuyPanel>();
        // The row template is searched for under the parent, not under this panel.
        item_Prefab = UITools.RecursionSearch(transform.parent, "Item_Prefab").gameObject;
        preview_Out = UITools.RecursionSearch(transform, "Preview_Out").gameObject;
        preview_In = UITools.RecursionSearch(transform, "Preview_In").gameObject;
        back = UITools.RecursionSearch(transform, "Back").gameObject;
        batchBuy = UITools.RecursionSearch(transform, "BatchBuy").gameObject;
        buy = UITools.RecursionSearch(transform, "Buy").gameObject;
        empty = UITools.RecursionSearch(transform, "Empty").gameObject;
    }

	// Use this for initialization
	void Start () {
        UIEventListener.Get(back).OnClick = OnClickBack;
        UIEventListener.Get(batchBuy).OnClick = OnClickBatchBuy;
        UIEventListener.Get(buy).OnClick = OnClickBuy;
	}

    void OnClickBuy(GameObject obj)
    {
        MarketData.MarketItem satData = BaseManager<MarketData>.Instance.GetFirstData();
    }

    void OnClickBatchBuy(GameObject obj)
    {
        // The panel is activated before Show, so its Awake has run and its widget references exist
        // when Show fills them.
        batchBuyPanel.gameObject.SetActive(true);
        batchBuyPanel.Show(BaseManager<MarketData>.Instance.GetFirstData());
    }
    void OnClickBack(GameObject obj)
    {
        Show(MarketItem.PanelType.Preview_Out, BaseManager<MarketData>.Instance.GetAllDef());
    }

    void OnEnable()
    {
        GameEventManager.Instance.AddEvent<int>(GameEventEnum.PreviewInData, ShowPreviewIn);
    }

    void OnDisable()
    {
        GameEventManager.Instance.RemoveEvent<int>(GameEventEnum.PreviewInData, ShowPreviewIn);
    }

    private void ShowPreviewIn(int type)
    {
        // Other event values leave the current view unchanged.
        if (type == 0 || type == 1)
            Show(MarketItem.PanelType.Preview_In, BaseManager<MarketData>.Instance.GetItemAllServerMarket);
    }

    public void Show(MarketItem.PanelType type, List<MarketData.MarketItem> list)
    {
        switch (type)
        {
            case MarketItem.PanelType.Preview_Out:
                preview_Out.SetActive(true);
                preview_In.SetActive(false);
                break;
            case MarketItem.PanelType.Preview_In:
                preview_Out.SetActive(false);
                preview_In.SetActive(true);
                break;
            // Any other panel type leaves both headers as they are but still fills the list.
            default:
                break;
        }
       
        InitMarketShow(list, type);
    }

    void InitMarketShow(List<MarketData.MarketItem> list,MarketItem.PanelType type)
    {
        int index = 0;
        // A non-empty list shows the rows and both buy buttons; a null or empty list shows Empty
        // and hides the buttons.
        if (list != null&&list.Count>0)
        {
            empty.SetActive(false);
            batchBuy.SetActive(true);
            buy.SetActive(true);
            // When content has no children, one instance of item_Prefab is added first; the rows
            // are then obtained through UITools.InstantiateChild at each index.
            if (scroll.content.childCount == 0)
            {
                GameObject obj = Instantiate(item_Prefab);
                UITools.AddChild(obj, scroll.content, true);
                obj.SetActive(true);
            }
            foreach (MarketData.MarketItem data in list)
            {
                Transform tr = UITools.InstantiateChild(index, scroll.content, true);
                tr.gameObject.SetActive(true);
                tr.GetComponent<MarketItem>().Show(type,data);
                index++;
            }
        }
        else
        {
            empty.SetActive(true);
            batchBuy.SetActive(false);
            buy.SetActive(false);
        }
        // This loop runs in both branches and hides every row from index onward, so an empty list
        // hides all rows.
        for (int i = index; i < scroll.content.childCount; i++)
        {
           
            scroll.content.GetChild(i).gameObject.SetActive(false);
        }
        // The scroll area is sized from the count of rows shown, which is 0 for an empty list.
        UITools.SetScrollViewArea(scroll, index);
    }
}
