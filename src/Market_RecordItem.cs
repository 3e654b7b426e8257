/*
 * Fills one trade-record row from a StallItemAttribute. The item's goods definition supplies the
 * name, quality frame and icon, and the currency's definition supplies the price icon. Count,
 * price and creation time are formatted as text. The row number comes from the row's sibling
 * position, so it follows the order in which rows sit under their parent.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Util;
using Util.Resources;
using Util.SingleInstance;
using Game;
using ProtoMessage;

public class Market_RecordItem : MonoBehaviour
{
    Text id;
    Image quality;
    Image icon;
    Text name;
    Text count;
    Image currencyIcon;
    Text priceCount;
    Text ymd;
    Text time;
    void Awake()
    {
        id = UITools.RecursionSearch(transform, "ID").GetComponent<Text>();
        quality = UITools.RecursionSearch(transform, "Quality").GetComponent<Image>();
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
        count = UITools.RecursionSearch(transform, "Count").GetComponent<Text>();
        currencyIcon = UITools.RecursionSearch(transform, "CurrencyIcon").GetComponent<Image>();
        priceCount = UITools.RecursionSearch(transform, "PriceCount").GetComponent<Text>();
        ymd = UITools.RecursionSearch(transform, "YMD").GetComponent<Text>();
        time = UITools.RecursionSearch(transform, "Time").GetComponent<Text>();
    }
    public void Show(StallItemAttribute data)
    {
        // The item is looked up by its model id, and the currency is looked up further down by its
        // currency type in the same goods table.
        GoodsDef def = SingleInstance<GoodsDefManager>.Instance.GetDataByID(data.itemAttribute.modelId);
        ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(def.m_quality), (icon) =>
        {
            quality.sprite = icon;
        }, true);
        ResourceManager.Instance.LoadSpriteAsset(def.m_icon, (icon) =>
        {
            this.icon.sprite = icon;
        }, true);
        GoodsDef def1 = SingleInstance<GoodsDefManager>.Instance.GetDataByID(data.currency_type);
        ResourceManager.Instance.LoadSpriteAsset(def1.m_icon, (icon) =>
        {
            currencyIcon.sprite = icon;
        }, true);
        // The sibling index is zero-based, so the first row shows 1.
        id.text = (transform.GetSiblingIndex() + 1).ToString();
        name.text = def.m_name;
        count.text = data.num.ToString();
        priceCount.text = data.price.ToString("N0");
        // create_time is read as seconds since the Unix epoch.
        System.DateTime time = UnixToDateTime(data.create_time);
        // Hour and minute are zero-padded, as in 09:05; the date parts below are not padded.
        this.time.text = string.Format("{0:00}:{1:00}", time.Hour, time.Minute);
        ymd.text = string.Format("{0}-{1}-{2}", time.Year, time.Month,time.Day);
    }
    private System.DateTime UnixToDateTime(long unixTimeStamp)
    {
        // The epoch is first shifted to the device's time zone and the seconds are then added, so
        // the displayed time is local.
        System.DateTime dt = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        return dt.AddSeconds(unixTimeStamp);
    }
}
