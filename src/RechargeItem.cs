/*
 * Displays one recharge entry and starts a payment for it when clicked. Awake finds the child
 * widgets by name. Show fills the widgets from a RechargeDataManager.Data, choosing between the
 * first-time and regular bonus, and loads the icons asynchronously. The click handler then passes
 * the stored shopID to GamePay. The shopID is 0 until Show has run.
 */
using UnityEngine;
using UnityEngine.UI;
using Util.SingleInstance;
using Util.Resources;
using Game;

public class RechargeItem : MonoBehaviour
{
    /// <summary>
    /// 首次标识
    /// </summary>
    private GameObject isFirst;
    /// <summary>
    /// 赠送内容
    /// </summary>
    private GameObject giveMode;
    /// <summary>
    /// 赠送货币值
    /// </summary>
    private Text giveValue;
    /// <summary>
    /// 赠送货币类型
    /// </summary>
    private Image giveCurrencyType;
    /// <summary>
    /// 充值品牌
    /// </summary>
    private Image icon;
    /// <summary>
    /// 获得货币类型
    /// </summary>
    private Image getCurrencyType;
    /// <summary>
    /// 获得货币值
    /// </summary>
    private Text getValue;
    /// <summary>
    /// 价格
    /// </summary>
    private Text price;

    //商品ID
    private int shopID = 0;

    private void Awake()
    {
        // Every named child must exist under this transform, because each search result is used
        // without a check.
        isFirst = UITools.RecursionSearch(transform, "IsFirst").gameObject;
        giveMode = UITools.RecursionSearch(transform, "Give").gameObject;
        giveValue = UITools.RecursionSearch(transform, "GiveValue").GetComponent<Text>();
        giveCurrencyType = UITools.RecursionSearch(transform, "GiveCurrencyType").GetComponent<Image>();
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        getCurrencyType = UITools.RecursionSearch(transform, "GetCurrencyType").GetComponent<Image>();
        getValue = UITools.RecursionSearch(transform, "GetValue").GetComponent<Text>();
        price = UITools.RecursionSearch(transform, "Price").GetComponent<Text>();
    }

    // Use this for initialization
    void Start()
    {
        // shopID is read when the click happens, so it always pays for whatever entry the latest
        // Show call set.
        UIEventListener.Get(gameObject).OnClick = delegate(GameObject go)
        {
            GamePay.instance.Pay(shopID);
        };
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show(RechargeDataManager.Data data)
    {
        shopID = data.def.m_id;
        isFirst.SetActive(data.isFirst);

        Currency temp;
        // A first purchase reads its bonus from m_firstGiveCount, and any later purchase reads it
        // from m_lastGiveCount; the bonus row is hidden when the count is 0 or less.
        if (data.isFirst)
        {
            temp = GetCurrency(data.def.m_firstGiveCount);
            giveMode.SetActive(temp.count > 0);
        }
        else
        {
            temp = GetCurrency(data.def.m_lastGiveCount);
            giveMode.SetActive(temp.count > 0);
        }

        // activeSelf reflects the SetActive call just made, so the bonus value and icon are filled
        // only when the row is visible.
        if(giveMode.activeSelf)
        {
            giveValue.text = temp.count.ToString();
            // The sprite is set in the callback, so the icon can change after Show returns.
            ResourceManager.Instance.LoadSpriteAsset(GoodsDefManager.Instance.GetDataByID(temp.id).m_icon, (Sprite s) =>
            {
                giveCurrencyType.sprite = s;
            });
        }
            

        ResourceManager.Instance.LoadSpriteAsset(data.def.m_icon, (Sprite s) =>
        {
            icon.sprite = s;
        });

        // temp is reused here for the currency the purchase grants, replacing the bonus values
        // already applied above.
        temp = GetCurrency(data.def.m_getCount);
        ResourceManager.Instance.LoadSpriteAsset(GoodsDefManager.Instance.GetDataByID(temp.id).m_icon, (Sprite s) =>
        {
            getCurrencyType.sprite = s;
        });
        getValue.text = temp.count.ToString();      

        price.text = data.def.m_price.ToString();
    }


    /// <summary>
    /// Splits an "id,count" string, so "1001,60" gives id 1001 and count 60. Fields after the
    /// second are ignored, while a missing or non-numeric field makes int.Parse or the index throw.
    /// </summary>
    private Currency GetCurrency(string content)
    {
        string[] contents = content.Split(',');

        Currency temp = new Currency()
        {
            id = int.Parse(contents[0]),
            count = int.Parse(contents[1])
        };
        return temp;
    }

    public struct Currency
    {
        //货币ID
        public int id;
        //货币值
        public int count;
    }
}
