/*
 * Shows one bag item as a quality frame, an icon and a count badge, and starts listing it on the
 * player's stall. Clicking the icon checks MarketData's stall list for a free (null) slot and, if
 * one exists, sends GetStallDetailREQ. While enabled, the item listens for the GetStallItem reply
 * and opens the StallPanel with the merged item data. Show must run before any click or reply,
 * since both read data.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;

public class Market_BagItem : MonoBehaviour
{
	private Image quality;
	private Image icon;
	private Text count;
    private MarketData.MarketItem data;
	private Market_UpStallPanel upStallPanel;
	void Awake()
	{
		quality = UITools.RecursionSearch(transform, "Quality").GetComponent<Image>();
		icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
		count = UITools.RecursionSearch(transform, "Count").GetComponent<Text>();
	}

	void Start()
	{
        // This lookup depends on the panel hierarchy: StallPanel is searched for under the fourth
        // ancestor of this item.
        upStallPanel = UITools.RecursionSearch(transform.parent.parent.parent.parent, "StallPanel").GetComponent<Market_UpStallPanel>(); 
        UIEventListener.Get(icon.gameObject).OnClick = OnClickItem;
    }

    private void OnEnable()
    {
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent<int, MarketData.MarketItem>(Game.GameEventEnum.GetStallItem, ShowUpStall);
    }

    private void OnDisable()
    {
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent<int, MarketData.MarketItem>(Game.GameEventEnum.GetStallItem, ShowUpStall);
    }

    private void ShowUpStall(int type, MarketData.MarketItem _data)
    {
        // Every enabled bag item receives GetStallItem, but only a type 1 reply for this item's
        // itemID is handled. The price flows from the reply into data, while def, count and
        // currency flow from data into the reply before it is shown.
        if (type != 1 || data.itemID != _data.itemID) return;
        data.price = _data.price;
        _data.def = data.def;
        _data.count = data.count;
        _data.currencyType = data.currencyType;
        upStallPanel.gameObject.SetActive(true);
        upStallPanel.Show(_data);
    }

    void OnClickItem(GameObject obj)
	{
		var myStall = Util.BaseManager<MarketData>.Instance.GetAllStall;
        if (myStall == null)
        {
            Debug.Log("集市列表消息服务器没有回来!!");
            return;
        }

        // A free slot is a null entry. An empty stall list leaves isAllPrice true, so it is
        // treated as full.
        bool isAllPrice = true;
        foreach(var item in myStall)
        {
            if(item == null)
            {
                isAllPrice = false;
                break;
            }
        }

        if (isAllPrice)//判断是否列表已满
        {
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.OnEvent(Game.GameEventEnum.MoveTips, Util.Helper.GetLanguage(50010371));
            return;
        }

        Util.BaseManager<MarketData>.Instance.GetStallDetailREQ(0, data.def.m_id, data.itemID);
	}

	public void Show(MarketData.MarketItem item)
	{
        data = item;

        Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(Game.ItemBagPack.GetItemQualityRes(item.def.m_quality), SetQualitySprite, true);
        Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(item.def.m_icon, SetIconSprite, true);

        // Counts of 0 or 1 show no number, and the "Image" badge is hidden along with the empty
        // text.
        count.text = item.count > 1 ? item.count.ToString() : string.Empty;
        UITools.RecursionSearch(transform, "Image").gameObject.SetActive(!string.IsNullOrEmpty(count.text));
    }

    private void SetQualitySprite(Sprite sprite)
    {
        quality.sprite = sprite;
    }

    private void SetIconSprite(Sprite sprite)
    {
        icon.sprite = sprite;
    }
}
