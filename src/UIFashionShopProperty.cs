/*
 * Shows the fashion shop's level, experience, level-up cost, and stats for the current and next
 * level, and sends level-up requests. Refresh reads level and exp from FashionInfoManager. It runs
 * when the panel is enabled and on each Fashion_ShopLevelUp while it stays enabled. The upgrade
 * button only sends the request, and the result comes back through that event.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFashionShopProperty : MonoBehaviour
{
    public Button btnX;
    public Button btnShopUp;
    public Text textShopLevel;
    public Text textShopExp;
    //前站大厅属性 和 升级后属性
    public Text[] textCurProperty;
    public Text[] textNextProperty;

    public Image[] imageArrow;

    public Text textConsumeCopper;

    /// <summary>
    /// Definitions for the current and next level; shopNextMeta is null at the top level, which
    /// switches Refresh to the top-level layout.
    /// </summary>
    Fashion_shopDef shopCurMeta;
    Fashion_shopDef shopNextMeta;

    int itemId;
    int itemNeedCount;

    int currencyId;
    int currencyNeedCount;

    /// <summary>
    /// Format for the owned amount when it is below the cost.
    /// </summary>
    string colorFor = "<color=red>{0}</color>";
    /// <summary>
    /// m_yili is divided by this for display, so 125 shows as 12.5%.
    /// </summary>
    float baojiBei = 10;

    public Text textNextRankTitle;

    public void Awake()
    {
        btnShopUp.onClick.AddListener(OnShopLevel);
        btnX.onClick.AddListener(OnCancel);
    }

    void OnCancel()
    {
        gameObject.SetActive(false);
    }

    void OnEnable()
    {
        // Subscribed only while enabled and removed in OnDisable, so a hidden panel does not
        // refresh.
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.AddEvent(Game.GameEventEnum.Fashion_ShopLevelUp, OnFashionShopLevelUp);

        Refresh();
    }
    void OnDisable()
    {
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.RemoveEvent(Game.GameEventEnum.Fashion_ShopLevelUp, OnFashionShopLevelUp);
    }

    void OnFashionShopLevelUp()
    {
        Refresh();
    }
    void OnShopLevel()
    {
        Util.BaseManager<Game.FashionInfoManager>.instance.RequestFashionShopUp();
    }

    public void Refresh()
    {
        var level = Util.BaseManager<Game.FashionInfoManager>.instance.level;
        var exp = Util.BaseManager<Game.FashionInfoManager>.instance.exp;
        textShopLevel.text = level.ToString();

        shopCurMeta = Util.BaseManager<Game.FashionInfoManager>.instance.GetShopInfo(level);
        shopNextMeta = Util.BaseManager<Game.FashionInfoManager>.instance.GetShopInfo(level + 1);

        // Experience below the current level's m_exp shows in red: exp 40 against 100 reads 40/100
        // with 40 in red.
        if (exp < shopCurMeta.m_exp)
        {
            textShopExp.text = "<color=red>"+exp+"</color>"+ "/" + shopCurMeta.m_exp;
        }
        else
        {
            textShopExp.text = exp + "/" + shopCurMeta.m_exp;
        }
        if(shopNextMeta == null)
        {
            // At the top level, a language string replaces the experience text and the next-rank
            // title is hidden.
            textShopExp.text = Util.Helper.GetLanguage(50010271);
            textNextRankTitle.enabled = false;
        }
        else
        {
            textNextRankTitle.enabled = true;
        }

        RefreshItem(shopCurMeta);

        for(int i = 0;i < imageArrow.Length; i++)
        {
            imageArrow[i].gameObject.SetActive(shopNextMeta != null);
        }

        if (shopNextMeta == null)
        {
            textCurProperty[0].text = shopCurMeta.m_tili.ToString();
            textCurProperty[1].text = shopCurMeta.m_neili.ToString();
            textCurProperty[2].text = shopCurMeta.m_naili.ToString();
            textCurProperty[3].text = shopCurMeta.m_zhili.ToString();
            textCurProperty[4].text = (shopCurMeta.m_yili / baojiBei) + "%";
            textCurProperty[5].text = shopCurMeta.m_speed.ToString();

            textNextProperty[0].text = string.Empty;
            textNextProperty[1].text = string.Empty;
            textNextProperty[2].text = string.Empty;
            textNextProperty[3].text = string.Empty;
            textNextProperty[4].text = string.Empty;
            textNextProperty[5].text = string.Empty;

        }
        else
        {
            var metaText = textCurProperty;
            var meta = shopCurMeta;
            //2套属性
            for (int i = 0; i < 12; i++)
            {
                if (i == 6)
                {
                    metaText = textNextProperty;
                    meta = shopNextMeta;
                }
                metaText[0].text = meta.m_tili.ToString();
                metaText[1].text = meta.m_neili.ToString();
                metaText[2].text = meta.m_naili.ToString();
                metaText[3].text = meta.m_zhili.ToString();
                metaText[4].text = (meta.m_yili / baojiBei) + "%";
                metaText[5].text = meta.m_speed.ToString();
            }
        }
    }

    void RefreshItem(Fashion_shopDef shopDef)
    {
        long getNumber = 0;
        //consume_currency
        string[] currency = shopDef.m_costCurrency.Split(',');

        currencyId = System.Convert.ToInt32(currency[0]);
        currencyNeedCount = System.Convert.ToInt32(currency[1]);

        // The id is tried as a currency first; otherwise it is counted as a bag item.
        if (Util.BaseManager<Game.CurrencyManager>.instance.IsExist(currencyId))
            getNumber = Util.BaseManager<Game.CurrencyManager>.instance.GetCurrencyByType(currencyId);
        else
            getNumber = Util.BaseManager<Game.ItemBagPack>.instance.GetItemNumber(currencyId, ProtoMessage.Bag_Type.Bag);

        if (getNumber >= currencyNeedCount)
        {
            textConsumeCopper.text = getNumber + "/" + currencyNeedCount;
        }
        else
        {
            textConsumeCopper.text = string.Format(colorFor, getNumber) + "/" + currencyNeedCount;
        }
        // With 500 owned against a cost of 800, the text reads 500/800 with 500 in red and the
        // button is disabled.
        btnShopUp.interactable = getNumber >= currencyNeedCount;
    }
}
