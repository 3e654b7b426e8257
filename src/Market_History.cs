/*
 * Shows the player's market trade records in a scroll list with two tabs. Enabling the panel
 * subscribes Show to GetMarketRecord events and then selects the sell tab. Selecting a tab
 * restyles both tab buttons, sends a StallTradeRecordListRequest over TCP and changes the time
 * column label. When the response event arrives, Show fills reusable rows through
 * Market_RecordItem and hides the leftover ones.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Util;
using Util.Network;
using ProtoMessage;
using Game;
using ProtoBuf;
public class Market_History : MonoBehaviour {
    GameObject sellRecord;
    GameObject buyRecord;
    GameObject close;
    GameObject active;
    GameObject empty;
    ScrollRect scroll;
    /// <summary>
    /// The clicked tab always gets icons[0] and the other tab icons[1], so at least two sprites
    /// must be assigned in the inspector.
    /// </summary>
    public Sprite[] icons;
    Text sellTimeLabel;

    void Awake()
    {
        sellRecord = UITools.RecursionSearch(transform, "SellRecord").gameObject;
        buyRecord = UITools.RecursionSearch(transform, "BuyRecord").gameObject;
        close = UITools.RecursionSearch(transform, "Close").gameObject;
        active = UITools.RecursionSearch(transform, "Active").gameObject;
        empty = UITools.RecursionSearch(transform, "Empty").gameObject;
        scroll = UITools.RecursionSearch(transform, "Scroll View").GetComponent<ScrollRect>();
        sellTimeLabel = UITools.RecursionSearch(transform, "SellTimeLabel").GetComponent<Text>();
    }
    // Use this for initialization
    void Start () {
        UIEventListener.Get(sellRecord).OnClick = OnClickSellRec;
        UIEventListener.Get(buyRecord).OnClick = OnClickBuyRec;
        UIEventListener.Get(close).OnClick = OnClickClose;
    }
    void OnClickClose(GameObject obj)
    {
        gameObject.SetActive(false);
    }
    void OnClickSellRec(GameObject obj)
    {
        sellRecord.GetComponent<Image>().sprite = icons[0];
        buyRecord.GetComponent<Image>().sprite = icons[1];
        // Each colour component is a 0–255 value divided by 255f to fit Unity's 0–1 range; the
        // clicked tab gets (96,69,46) and the other (48,80,123).
        sellRecord.GetComponentInChildren<Text>().color = new Color(96 / 255f, 69 / 255f, 46 / 255f);
        buyRecord.GetComponentInChildren<Text>().color = new Color(48 / 255f, 80 / 255f, 123 / 255f);
        //发出请求
        StallTradeRecordListRequest req = new StallTradeRecordListRequest();
        // The buy tab sends the same request with type 2, so this field alone selects which record
        // list is asked for.
        req.type = 1;
        TCPConnection.Instance.Send(ProtoMessage.MID.StallTradeRecordListReq, req);
        sellTimeLabel.text = Helper.GetLanguage(50010372);
    }

    void OnClickBuyRec(GameObject obj)
    {
        sellRecord.GetComponent<Image>().sprite = icons[1];
        buyRecord.GetComponent<Image>().sprite = icons[0];
        buyRecord.GetComponentInChildren<Text>().color = new Color(96 / 255f, 69 / 255f, 46 / 255f);
        sellRecord.GetComponentInChildren<Text>().color = new Color(48 / 255f, 80 / 255f, 123 / 255f);
        //发出请求
        StallTradeRecordListRequest req = new StallTradeRecordListRequest();
        req.type = 2;
        TCPConnection.Instance.Send(ProtoMessage.MID.StallTradeRecordListReq,req);
        sellTimeLabel.text = Helper.GetLanguage(50010373);
    }

    void OnEnable()
    {
        GameEventManager.Instance.AddEvent<StallTradeRecordListResponse>(GameEventEnum.GetMarketRecord, Show);
        // OnEnable runs after Awake, so the tab references are already set, but on first
        // activation it runs before Start attaches the click handlers.
        OnClickSellRec(sellRecord);
    }

    void OnDisable()
    {
        GameEventManager.Instance.RemoveEvent<StallTradeRecordListResponse>(GameEventEnum.GetMarketRecord, Show);
    }

    void Show(StallTradeRecordListResponse obj)
    {
        // A null or empty list shows the Empty node and hides Active; rows are only rebuilt or
        // hidden when records exist.
        bool isEmpty = obj.itemList == null || obj.itemList.Count == 0;
        empty.SetActive(isEmpty);
        active.SetActive(!isEmpty);
        int index = 0;
        if (!isEmpty)
        {
            foreach (StallItemAttribute data in obj.itemList)
            {
                // Null records are skipped without advancing the index, so the rows shown stay
                // contiguous.
                if(data==null)
                    continue;
                // The row at the current index is obtained through UITools.InstantiateChild, and
                // the row then shows its own position as its record number.
                Transform tr = UITools.InstantiateChild(index, scroll.content, true);
                tr.gameObject.SetActive(true);
                tr.GetComponent<Market_RecordItem>().Show(data);
                index++;
            }
            // Rows left from a longer earlier list are deactivated; for example, with 5 existing
            // rows and 3 records, children 3 and 4 are hidden.
            for (int i = index; i < scroll.content.childCount; i++)
            {

                scroll.content.GetChild(i).gameObject.SetActive(false);
            }
            // The scroll area is sized from the number of rows actually shown.
            UITools.SetScrollViewArea(scroll, index);
        }
       
    }
}
