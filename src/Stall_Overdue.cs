/*
 * Panel for an expired market stall item: it shows the item and lets the player either take it
 * down or list it again. Show copies in the MarketItem, loads its sprites, and CustomPrice picks
 * one of two pricing modes. A fixed-price item gets a stepped unit price within -50% to +100% of
 * the base price. An item with no standard price gets a free input field whose value is written
 * back into data.price. OnClickStallShow sends the relisting with the price and rate that apply to
 * the mode, and a StallData event closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stall_Overdue : MonoBehaviour
{
    Image icon, quality, unitPriceType;
    InputFieldCount inputUnitPrice;
    Text name, count;
    InputFieldCount unitPrice;
    Text time;
    GameObject stallShow, cancel, close;
    /// <summary>
    /// The same MarketItem instance that was passed to Show; in custom-price mode its price field
    /// is overwritten.
    /// </summary>
    MarketData.MarketItem data;
    Text rateText;
    /// <summary>
    /// Percentage offset from the base price in steps of 10, kept between -50 and 100; it is sent
    /// along when the item is relisted at a fixed price.
    /// </summary>
    int rate;
    Text totalPrice, consume;
    /// <summary>
    /// True when the item definition has m_standPrice 0, meaning the player types the price in.
    /// </summary>
    bool isCustom;
    Image stallPriceType;

    void Awake()
    {
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        quality = UITools.RecursionSearch(transform, "Quality").GetComponent<Image>();
        stallPriceType = UITools.RecursionSearch(transform, "StallPriceType").GetComponent<Image>();
        unitPriceType = UITools.RecursionSearch(transform, "UnitPriceType").GetComponent<Image>();
        inputUnitPrice = UITools.RecursionSearch(transform, "InputFieldPrice").GetComponent<InputFieldCount>();
        unitPriceType = UITools.RecursionSearch(transform, "UnitPriceType").GetComponent<Image>();
        unitPrice = UITools.RecursionSearch(transform, "UnitPrice").GetComponent<InputFieldCount>();
        name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
        count = UITools.RecursionSearch(transform, "Count").GetComponent<Text>();
        time = UITools.RecursionSearch(transform, "Time").GetComponent<Text>();
        rateText = UITools.RecursionSearch(transform, "Rate").GetComponent<Text>();
        totalPrice = UITools.RecursionSearch(transform, "TotalPrice").GetComponent<Text>();
        consume = UITools.RecursionSearch(transform, "Consume").GetComponent<Text>();
        cancel = UITools.RecursionSearch(transform, "Cancel").gameObject;
        stallShow = UITools.RecursionSearch(transform, "StallShow").gameObject;
        close = UITools.RecursionSearch(transform, "Close").gameObject;
    }

    void Start()
    {
        UIEventListener.Get(close).OnClick = OnClickClose;
        UIEventListener.Get(cancel).OnClick = OnClickStallDown;
        UIEventListener.Get(stallShow).OnClick = OnClickStallShow;
    }

    /// <summary>
    /// The StallData listener exists only while the panel is enabled, so a stall update closes the
    /// panel only while it is open.
    /// </summary>
    void OnEnable()
    {
        Game.GameEventManager.Instance.AddEvent(Game.GameEventEnum.StallData, Result);
    }

    void OnDisable()
    {
        Game.GameEventManager.Instance.RemoveEvent(Game.GameEventEnum.StallData, Result);
    }

    void Result()
    {
        OnClickClose(close);
    }

    /// <summary>
    /// 显示物体
    /// </summary>
    /// <param name="data"></param>
    public void Show(MarketData.MarketItem data)
    {
        this.data = data;
        Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(Game.ItemBagPack.GetItemQualityRes(data.def.m_quality), (sprite) =>
        {
            quality.sprite = sprite;
        }, true);

        Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(data.def.m_icon, (sprite) =>
        {
            icon.sprite = sprite;
        }, true);

        name.text = data.def.m_name;
        time.text = "00:00";
        rateText.text = Util.Helper.GetLanguage(50010376);
        rateText.color = MarketData.Instance.blue;
        // The rate and its label are reset on every Show, so an offset chosen for an earlier item
        // is not carried over.
        rate = 0;
        GoodsDef currency = GoodsDefManager.Instance.GetDataByID(data.currencyType);

        CustomPrice(currency); //自定义价格

        MarketDef defdata = MarketDefManager.Instance.GetDataByID(1);
        Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(GoodsDefManager.Instance.GetDataByID(defdata.m_stall_currency_type).m_icon, (sprite) =>
        {
            stallPriceType.sprite = sprite;
        }, true);

        count.text = data.count.ToString();

        // 点击查看详细
        UIEventListener.Get(icon.gameObject).OnClick = OnClickTips;
    }

    /// <summary>
    /// 申请Tips
    /// </summary>
    void OnClickTips(GameObject obj)
    {
        UIItemSimpleTips.Show(data.def.m_id);
    }

    /// <summary>
    /// 当前小贩物品的浮动价格
    /// </summary>
    void CustomPrice(GoodsDef currency)
    {
        // Exactly one of the two price widgets ends up active, depending on isCustom.
        isCustom = data.def.m_standPrice == 0;
        unitPrice.gameObject.SetActive(!isCustom);
        inputUnitPrice.gameObject.SetActive(isCustom);
        if (inputUnitPrice.gameObject.activeSelf)
        {
            inputUnitPrice.Count = 0;
        }
        if (!isCustom)
        {
            // Each +/- click moves the rate by 10 within [-50, 100] and recomputes the price from
            // the unchanged base data.price.
            unitPrice.ONCLICKADD = () =>
            {
                rate = Mathf.Clamp(rate + 10, -50, 100);
                // Example: price 15 at rate +10 gives ceil(1.5)+15 = 17; at rate -50, ceil(-7.5) =
                // -7 gives 8.
                unitPrice.Count = Mathf.CeilToInt(data.price * (rate / 100.0f)) + data.price;
            };
            unitPrice.ONCLICKSUB = () =>
            {
                rate = Mathf.Clamp(rate - 10, -50, 100);
                unitPrice.Count = Mathf.CeilToInt(data.price * (rate / 100.0f)) + data.price;
            };
            // The label turns green above the base price and red below it; the totals always use
            // the widget's current Count times the item count.
            unitPrice.ValueChange = (count) =>
            {
                if (data.price == count)
                {
                    rateText.text = Util.Helper.GetLanguage(50010376);
                    rateText.color = MarketData.Instance.blue;
                }
                else
                {
                    // A positive rate gets an explicit "+", e.g. "+20%"; a negative one already
                    // carries its "-".
                    rateText.text = string.Format(Util.Helper.GetLanguage(50010376) + "{0}%", rate > 0 ? "+" + rate : rate.ToString());
                    rateText.color = data.price < count ? MarketData.Instance.green : MarketData.Instance.red;
                }
                totalPrice.text = (data.count * unitPrice.Count).ToString("N0");
                consume.text = (data.count * unitPrice.Count * 0.01f * 100).ToString("N0");
            };
            // ceil(price*1)+price is twice the base price, matching the +100% top of the rate
            // range.
            unitPrice.maxCount = Mathf.CeilToInt(data.price * 1f) + data.price;
            unitPrice.Count = data.price;
            GoodsDef unitPriceCurrency = GoodsDefManager.Instance.GetDataByID(data.currencyType);
            Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(unitPriceCurrency.m_icon, (sprite) =>
            {
                unitPriceType.sprite = sprite;
            }, true);
            Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(currency.m_icon, (sprite) =>
            {
                UITools.RecursionSearch(unitPrice.transform, "UnitPriceType").GetComponent<Image>().sprite = sprite;
            }, true);
        }
        else
        {
            // Custom mode starts at 100 and copies that into data.price at once, so the totals and
            // a relisting without edits both use 100.
            inputUnitPrice.maxCount = 9999999;
            inputUnitPrice.Count = 100;
            data.price = inputUnitPrice.Count;
            totalPrice.text = (data.count * inputUnitPrice.Count).ToString("N0");
            consume.text = (data.count * inputUnitPrice.Count * 0.01f * 100).ToString("N0");
            inputUnitPrice.ValueChange = (count) =>
            {
                // Later edits store the raw unit price in data.price, the same as the initial
                // assignment above.
                data.price = count;
                totalPrice.text = (data.count * inputUnitPrice.Count).ToString("N0");
                consume.text = (data.count * inputUnitPrice.Count * 0.01f * 100).ToString("N0");
            };
        }
    }

    /// <summary>
    /// 关闭物品出售
    /// </summary>
    void OnClickClose(GameObject obj)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 下架
    /// </summary>
    void OnClickStallDown(GameObject obj)
    {
        // Take-down uses only stallID; the price fields play no part.
        MarketData.Instance.StallDown(data.stallID);
    }

    /// <summary>
    /// 继续上架
    /// </summary>
    void OnClickStallShow(GameObject obj)
    {
        // Custom mode sends the typed price with rate 0. Fixed mode sends the untouched base price
        // plus rate, not the displayed Count.
        if (isCustom)
        {
            MarketData.Instance.SendStallREQ(data.def.m_id, data.price, 0, data.count, 0, data.stallID);
        }
        else
        {
            MarketData.Instance.SendStallREQ(data.def.m_id, data.price, rate, data.count, 0, data.stallID);
        }
    }
}
