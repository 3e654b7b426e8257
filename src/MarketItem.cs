/*
 * Renders one market slot from a MarketData.MarketItem in one of five PanelType states and routes
 * its clicks. Show stores the state and item, fills texts, loads sprites through asynchronous
 * callbacks, then calls SetItemType to toggle child objects and bind the click handler. Clicking a
 * slot in Show state sets isOpen and requests stall details. The reply arrives as a GetStallItem
 * event, which OnGetStallItem matches by stallID and uses to open the detail panel for the reply's
 * tag. Clicking a locked slot opens the VIP panel, and all these panels are found by name under
 * the transform four parents up.
 */
using Game;
using UI;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Resources;

public class MarketItem : MonoBehaviour
{
    /// <summary>
    /// Display state of the slot. Preview_In and Show both show price and count; Show also shows
    /// the tag and opens details on click. Lock and Empty hide the item content.
    /// </summary>
    public enum PanelType
    {
        Preview_Out = 0,

        Preview_In = 1,

        Show = 2,

        Lock = 3,

        Empty = 4,
    }

    /// <summary>
    /// Values start at 1 because Show indexes icons with the tag minus one.
    /// </summary>
    public enum TagType
    {
        Display = 1,

        InStall = 2,

        Overdue = 3,
    }

    private GameObject select;

    private Image quality;

    private Image icon;

    private Image tag;

    private Text name;

    private Text count;

    private Image currencyIcon;

    private Text priceCount;

    private GameObject priceObj;

    /// <summary>
    /// Tag sprites set in the Inspector, ordered by TagType: Display at 0, InStall at 1 and Overdue
    /// at 2. The array needs three entries for slots to use all tags.
    /// </summary>
    public Sprite[] icons;

    private GameObject active;

    private GameObject _lock;

    private GameObject empty;

    /// <summary>
    /// The last state passed to Show. OnGetStallItem acts only in Show, and OnClickItem only in
    /// Show or Lock.
    /// </summary>
    private PanelType type;

    /// <summary>
    /// May be null, and while it is null OnGetStallItem ignores every reply.
    /// </summary>
    private MarketData.MarketItem item;

    /// <summary>
    /// The detail panels are found on first use in OnGetStallItem and kept for later replies.
    /// </summary>
    private Stall_Display _stallDisplay;

    private Stall_InStall _stallInStall;

    private Stall_Overdue _stallOverdue;

    private Market_Vip vipPanel;

    private GameObject countBg;

    /// <summary>
    /// Set by a click in Show state and cleared when the reply opens a panel. A slot therefore
    /// opens details only for a reply that follows its own click, and only once per click.
    /// </summary>
    private bool isOpen;

    /// <summary>
    /// Finds child objects by name with a recursive search; countBg is the child named Image.
    /// </summary>
    private void Awake()
    {
        select = UITools.RecursionSearch(transform, "Select").gameObject;
        empty = UITools.RecursionSearch(transform, "Empty").gameObject;
        active = UITools.RecursionSearch(transform, "Active").gameObject;
        _lock = UITools.RecursionSearch(transform, "Lock").gameObject;
        priceObj = UITools.RecursionSearch(transform, "Price").gameObject;
        quality = UITools.RecursionSearch(transform, "Quality").GetComponent<Image>();
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        tag = UITools.RecursionSearch(transform, "Tag").GetComponent<Image>();
        currencyIcon = UITools.RecursionSearch(transform, "CurrencyIcon").GetComponent<Image>();
        priceCount = UITools.RecursionSearch(transform, "PriceCount").GetComponent<Text>();
        name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
        count = UITools.RecursionSearch(transform, "Count").GetComponent<Text>();
        countBg = UITools.RecursionSearch(transform, "Image").gameObject;
    }

    /// <summary>
    /// The slot listens for stall replies only while enabled, so hidden slots never open panels;
    /// OnDisable removes the same handler.
    /// </summary>
    void OnEnable()
    {
        SingleInstance<GameEventManager>.Instance.AddEvent<int,MarketData.MarketItem>(GameEventEnum.GetStallItem,OnGetStallItem);
    }

    void OnDisable()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent<int, MarketData.MarketItem>(GameEventEnum.GetStallItem, OnGetStallItem);

    }

    /// <summary>
    /// Ignores any channel other than 2 and any stall other than this slot's. Otherwise it fills
    /// the reply from the slot's item and opens the panel that matches the reply's tag.
    /// </summary>
    private void OnGetStallItem(int channel, MarketData.MarketItem data)
    {
        if (channel != 2)
        {
            return;
        }
        if (item == null || data.stallID != item.stallID)
        {
            return;
        }
        // The reply object itself is changed before it is shown. Currency and count always come
        // from the slot, and so does price, except for Overdue, where the reply keeps its own
        // price. With a slot price of 500 and a reply price of 300, Overdue shows 300 and the
        // other tags show 500.
        data.currencyType = item.currencyType;
        data.count = item.count;
        data.price = data.tag == TagType.Overdue ? data.price : item.price;
        // Only a slot still in Show state that was clicked opens a panel. isOpen is cleared first,
        // so a repeated reply is ignored.
        if (isOpen && type == PanelType.Show)
        {
            isOpen = false;
            switch (data.tag)
            {
                case TagType.Display:
                    if (_stallDisplay == null)
                    {
                        // Panels are searched from the ancestor four levels up, so the slot must
                        // sit at least that deep under the object that holds the StallPanel
                        // children.
                        _stallDisplay = UITools.RecursionSearch(transform.parent.parent.parent.parent, "StallPanel_Display").GetComponent<Stall_Display>();
                    }
                    _stallDisplay.gameObject.SetActive(true);
                    _stallDisplay.Show(data);
                    break;
                case TagType.InStall:
                    if (_stallInStall == null)
                    {
                        _stallInStall = UITools.RecursionSearch(transform.parent.parent.parent.parent, "StallPanel_InStall").GetComponent<Stall_InStall>();
                    }
                    _stallInStall.gameObject.SetActive(true);
                    _stallInStall.Show(data);
                    break;
                case TagType.Overdue:
                    if (_stallOverdue == null)
                    {
                        _stallOverdue = UITools.RecursionSearch(transform.parent.parent.parent.parent, "StallPanel_Overdue").GetComponent<Stall_Overdue>();
                    }
                    _stallOverdue.gameObject.SetActive(true);
                    _stallOverdue.Show(data);
                    break;
            }
        }
    }

    /// <summary>
    /// In Show state this requests details and waits for the reply event, and in Lock state it
    /// opens the VIP panel. Any other state does nothing, including Empty, which also binds this
    /// handler.
    /// </summary>
    private void OnClickItem(GameObject obj)
    {
        if (type == PanelType.Show)
        {
            isOpen = true;
            // The third argument is passed as 0. Nothing opens here; the panel appears when
            // OnGetStallItem receives the matching reply.
            Util.BaseManager<MarketData>.Instance.GetStallDetailREQ(this.item.stallID, this.item.def.m_id, 0);
        }
        else if (type == PanelType.Lock)
        {
            // Looked up on every click rather than kept in the vipPanel field.
            var vipPanel = UITools.RecursionSearch(transform.parent.parent.parent.parent, "VipPanel").GetComponent<Market_Vip>();
            vipPanel.Show();
        }
    }

    /// <summary>
    /// With a null item only SetItemType runs, so texts and sprites keep their earlier values.
    /// Sprite loads finish in callbacks, possibly after this method returns.
    /// </summary>
    public void Show(PanelType type,MarketData.MarketItem item)
    {
        this.type = type;
        this.item = item;
        if (item != null)
        {
            if (item.def != null)
            {
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(item.def.m_quality), (sprite) => { this.quality.sprite = sprite; });
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(item.def.m_icon, (sprite) => { this.icon.sprite = sprite; });
                name.text = item.def.m_name;
            }
            // Count, price and currency are filled only for the states that show them. Price uses
            // N0, so 12500 becomes 12,500 under an English culture.
            if (type == PanelType.Preview_In || type == PanelType.Show)
            {
                count.text = item.count.ToString();
                priceCount.text = item.price.ToString("N0");
                // The currency is a goods definition looked up by item.currencyType, and its icon
                // becomes the price sprite.
                GoodsDef def = SingleInstance<GoodsDefManager>.Instance.GetDataByID(item.currencyType);
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(def.m_icon, (sprite) => { this.currencyIcon.sprite = sprite; });
            }
            if (type == PanelType.Show)
            {
                // The tag value minus one picks the sprite, so Overdue (3) uses icons[2].
                tag.sprite = icons[(int)item.tag-1];
            }
        }
        SetItemType(type);
    }

    /// <summary>
    /// Each state makes exactly one of active, _lock and empty visible. The click handler is
    /// replaced, not added, because OnClick is assigned. Lock and Empty leave the children under
    /// active untouched, since active itself is hidden.
    /// </summary>
    void SetItemType(PanelType type)
    {
        // The selection highlight is hidden on every state change.
        select.gameObject.SetActive( false );
        switch (type)
        {
            case PanelType.Preview_Out:
                active.SetActive(true);
                _lock.SetActive(false);
                // anchoredPosition is a value copy, so y is changed on the copy and written back.
                // Preview_Out uses y -4, and the states with price and count use 17.
                var newPos = name.rectTransform.anchoredPosition;
                newPos.y = -4;
                name.rectTransform.anchoredPosition = newPos;
                priceObj.SetActive(false);
                count.gameObject.SetActive(false);
                countBg.SetActive(false);
                tag.gameObject.SetActive(false);
                empty.SetActive(false);
                UIEventListener.Get(gameObject).OnClick = OnClickPreview_In;
                break;
            case PanelType.Preview_In:
                active.SetActive(true);
                _lock.SetActive(false);
                var newPos1 = name.rectTransform.anchoredPosition;
                newPos1.y = 17;
                name.rectTransform.anchoredPosition = newPos1;
                priceObj.SetActive(true);
                count.gameObject.SetActive(true);
                countBg.SetActive(true);
                tag.gameObject.SetActive(false);
                empty.SetActive(false);
                // Preview_In slots do not respond to clicks.
                UIEventListener.Get(gameObject).OnClick = null;
                break;
            case PanelType.Show:
                active.SetActive(true);
                _lock.SetActive(false);
                var newPos2 = name.rectTransform.anchoredPosition;
                newPos2.y = 17;
                name.rectTransform.anchoredPosition = newPos2;
                priceObj.SetActive(true);
                count.gameObject.SetActive(true);
                countBg.SetActive(true);
                tag.gameObject.SetActive(true);
                empty.SetActive(false);
                UIEventListener.Get(gameObject).OnClick = OnClickItem;
                break;
            case PanelType.Lock:
                UIEventListener.Get(gameObject).OnClick = OnClickItem;
                active.SetActive(false);
                _lock.SetActive(true);
                empty.SetActive(false);
                break;
            case PanelType.Empty:
                UIEventListener.Get(gameObject).OnClick = OnClickItem;
                active.SetActive(false);
                _lock.SetActive(false);
                empty.SetActive(true);
                break;
        }
    }

    private void OnClickPreview_In(GameObject obj)
    {
    }

    private void SetQualitySprite(Sprite sprite)
    {
        this.quality.sprite = sprite;
    }

    private void SetIconSprite(Sprite sprite)
    {
        this.icon.sprite = sprite;
    }

    private void SetCurrencyIconSprite(Sprite sprite)
    {
        this.currencyIcon.sprite = sprite;
    }
}
