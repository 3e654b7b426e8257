/*
 * Fills one row of the market buy list with a stall listing and ties that row to the shared buy
 * button. Show stores the listing and the buy button, then activates the row, and the activation
 * runs OnEnable to load the goods definition, sprites and texts. Turning the row's toggle on or
 * off writes or clears MarketData.CurrentSelectShopItem and shows the buy button only while a
 * listing is selected. Clicking the icon opens a tips view that depends on the goods type.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

/// <summary>
/// 市场 - 购买 脚本
/// </summary>
public class Market_ShopItem : MonoBehaviour
{
    /// <summary>
    /// The listing set by Show; while it is null, OnEnable fills nothing.
    /// </summary>
    private StallItemAttribute item;
    private Image quality;
    private Image icon;
    private Text name;
    private Text count;
    private Text price;
    private Text totalPrice;
    private GameObject buy;
    private GoodsDef def;

    /// <summary>
    /// Child widgets are found by name anywhere under this row, so the prefab must keep these
    /// object names.
    /// </summary>
    private void Awake()
    {
        quality = UITools.RecursionSearch(transform, "Quality").GetComponent<Image>();
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
        count = UITools.RecursionSearch(transform, "Count").GetComponent<Text>();
        price = UITools.RecursionSearch(transform, "Price").GetComponent<Text>();
        totalPrice = UITools.RecursionSearch(transform, "TotalPrice").GetComponent<Text>();
    }

    private void Start()
    {
        //添加监听按钮
        UIEventListener.ToggleListener(gameObject, OnToggle);
        // The handler reads def, which OnEnable loads, so the row must have been shown before the
        // icon can be clicked. Equipment and material open panels with the Item built from the
        // listing, and any other type falls back to simple tips by goods id.
        UIEventListener.Get(icon.gameObject).OnClick = (go) =>
        {
            Item item = new Item(this.item.itemAttribute);
            if (def.m_type == (int)Item_MainType.Equip)
            {
                UIManager.Instance.ShowUI("ui_equip_tips2_panel", 2, item, true);
            }
            else if (def.m_type == (int)Item_MainType.Material)
            {
                UIManager.Instance.ShowUI("ui_item_tips_panel", Vector2.zero, item, false);
            }
            else
            {
                UIItemSimpleTips.Show(def.m_id);
            }
        };
    }

    /// <summary>
    /// arg2 is the toggle's new state; switching it off clears the shared selection, which in turn
    /// hides the buy button.
    /// </summary>
    private void OnToggle(GameObject arg1, bool arg2)
    {
        if (arg2)
        {
            BaseManager<MarketData>.Instance.CurrentSelectShopItem = item;
        }
        else
        {
            BaseManager<MarketData>.Instance.CurrentSelectShopItem = null;
        }
        buy.SetActive(BaseManager<MarketData>.Instance.CurrentSelectShopItem != null);
    }

    private void OnEnable()
    {
        if (item == null)
            return;
        // The definition is looked up again on every enable, so a reused row shows the listing
        // most recently passed to Show.
        def = SingleInstance<GoodsDefManager>.Instance.GetDataByID(item.modelId);
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(def.m_quality), (s) =>
        {
            quality.sprite = s;
        });
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(def.m_icon, (s) =>
        {
            icon.sprite = s;
        });
        name.text = item.playerName;
        count.text = item.itemAttribute.count.ToString();
        price.text = item.price.ToString();
        //计算总价
        totalPrice.text = (item.price * item.num).ToString();
        UITools.RecursionSearch(transform, "Image (1)").gameObject.SetActive(!string.IsNullOrEmpty(count.text));
    }

    private void OnDisable()
    {
        // Clears the selection as the row is hidden, so the buy button cannot act on a listing
        // that is no longer visible.
        GetComponent<Toggle>().isOn = false;
        BaseManager<MarketData>.Instance.CurrentSelectShopItem = null;
    }

    /// <summary>
    /// The fields must be set before SetActive, because the display is only filled in OnEnable. If
    /// the row is already active, OnEnable does not run again, which is why the caller deactivates
    /// rows before calling this.
    /// </summary>
    public void Show(StallItemAttribute item, GameObject buy)
    {
        this.buy = buy;
        this.item = item;
        gameObject.SetActive(true);
    }

    private void SetQualitySprite(Sprite s)
    {
        quality.sprite = s;
    }

    private void SetIconSprite(Sprite s)
    {
        icon.sprite = s;
    }
}
