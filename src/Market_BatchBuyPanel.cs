/*
 * Drives a quantity-picker dialog for one market item. Awake finds the child widgets by name, and
 * Show fills them from a MarketData.MarketItem, resets the quantity to 1 and wires the max button.
 * The ValueChange callback set in Start recomputes the total cost whenever the quantity changes.
 * The data field is shared by these callbacks, so Show must have stored an item before they run.
 * While enabled, the panel also listens for PreviewInData events and either reloads itself from
 * the first market entry or hides.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using Game;
using Util.Resources;
using ProtoMessage;
using ProtoBuf;
public class Market_BatchBuyPanel : MonoBehaviour {
    Image icon;
    Image quality;
    Image consumeType;
    Image haveType;
    Text name;
    Text consume;
    Text have;
    GameObject buy;
    GameObject close;
    MarketData.MarketItem data;
    InputFieldCount _inputFieldCount;
    /// <summary>
    /// Widgets are found by child name, so these strings must match the names in the panel's
    /// hierarchy.
    /// </summary>
    void Awake()
    {
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        quality = UITools.RecursionSearch(transform, "Quality").GetComponent<Image>();
        consumeType = UITools.RecursionSearch(transform, "ConsumeType").GetComponent<Image>();
        haveType = UITools.RecursionSearch(transform, "HaveType").GetComponent<Image>();
        _inputFieldCount = UITools.RecursionSearch(transform, "InputFieldCount").GetComponent<InputFieldCount>();
        name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
        consume = UITools.RecursionSearch(transform, "Consume").GetComponent<Text>();
        have = UITools.RecursionSearch(transform, "Have").GetComponent<Text>();
        buy = UITools.RecursionSearch(transform, "Buy").gameObject;
        close = UITools.RecursionSearch(transform, "Close").gameObject;
    }

    void Start()
    {
        UIEventListener.Get(close).OnClick = OnClickClose;
        UIEventListener.Get(buy).OnClick = OnClickBuy;
        // The total cost is quantity times unit price, stored in a long; for example 3 × 1,500
        // gives 4500, shown as "4,500" by the N0 format with culture-dependent grouping. The text
        // turns red when the total exceeds the player's holding of data.currencyType, otherwise
        // black.
        _inputFieldCount.ValueChange = (count) =>
        {
            long value = count * data.price;
            long lastCount= CurrencyManager.Instance.GetCurrencyByType(data.currencyType);
            consume.text = value.ToString("N0");
            consume.color = value > lastCount ? BaseManager<MarketData>.Instance.red : BaseManager<MarketData>.Instance.black;
        };

    }
    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps BuyResult active only while the
        // panel is visible.
        GameEventManager.Instance.AddEvent<int>(GameEventEnum.PreviewInData, BuyResult);

    }

    void OnDisable()
    {
        GameEventManager.Instance.RemoveEvent<int>(GameEventEnum.PreviewInData, BuyResult);
    }


    /// <summary>
    /// Value 2 reloads the panel with the first MarketData entry, value 1 hides it, and any other
    /// value is ignored.
    /// </summary>
    private void BuyResult(int obj)
    {
        if (obj == 2)
        {
            Show(BaseManager<MarketData>.Instance.GetFirstData());
        }
        else if (obj == 1)
        {

            OnClickClose(close);
        }
        
    }

    public void Show(MarketData.MarketItem data)
    {
        this.data = data;
        // Sprites arrive through callbacks, so the quality frame, icon and currency images may
        // update after Show returns, while the texts are set at once.
        ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(data.def.m_quality), (icon) =>
        {
            this.quality.sprite = icon;
        }, true);
        ResourceManager.Instance.LoadSpriteAsset(data.def.m_icon, (icon) =>
        {
            this.icon.sprite = icon;
        }, true);
        name.text = data.def.m_name;
        // maxCount is capped at the item's listed count before the quantity is reset to 1, so the
        // initial cost shown is a single unit's price.
        _inputFieldCount.maxCount = data.count;
        _inputFieldCount.Count = 1;
        long value = data.price;
        long lastCount = CurrencyManager.Instance.GetCurrencyByType(data.currencyType);
        consume.text = value.ToString("N0");
        consume.color = value > lastCount ? BaseManager<MarketData>.Instance.red : BaseManager<MarketData>.Instance.black;
        have.text = CurrencyManager.Instance.GetCurrencyByType(data.currencyType).ToString("N0");

        // The currency type id is used as a goods id to find the one sprite shared by both
        // currency images.
        GoodsDef def = SingleInstance<GoodsDefManager>.Instance.GetDataByID(data.currencyType);
        ResourceManager.Instance.LoadSpriteAsset(def.m_icon, (icon) =>
        {
            haveType.sprite = icon;
            consumeType.sprite = icon;
        }, true);
        // The max button sets the quantity to the number of units the player can afford; for
        // example, 10,000 owned at a price of 1,500 gives 6 by integer division.
        _inputFieldCount.ONCLICKMAX = () =>
          {
              long owned = CurrencyManager.Instance.GetCurrencyByType(data.currencyType);
              long count = owned / data.price;
              _inputFieldCount.Count = (int)count;
          };

        
    }

    void OnClickBuy(GameObject obj)
    {
    }
    /// <summary>
    /// Closing only deactivates the GameObject, which runs OnDisable and drops the event
    /// subscription.
    /// </summary>
    void OnClickClose(GameObject obj)
    {
        gameObject.SetActive(false);
    }
}
