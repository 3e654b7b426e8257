/*
 * Drives the buy dialog for the stall item held in MarketData.CurrentSelectShopItem. UpdateShow
 * fills in the icon, name, unit price and owned currency, and wires the count stepper's
 * max/add/sub callbacks so they recompute the total. The total turns red when it exceeds the owned
 * amount. While enabled it listens for PreviewInSingleData to replace the selection or close. Buy
 * sends the chosen count with the stall and model ids.
 */
using System;
using DG.Tweening;
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;
using Game;
using Util;
using Util.Resources;
using Util.SingleInstance;

public class Market_ShoppingBuy : MonoBehaviour
{
    private Image icon;
    private Image quality;

    private Image consumeType;
    private Image haveType;

    /// <summary>
    /// This field hides the inherited Object.name inside this class, so name.text sets the label,
    /// not the GameObject's name.
    /// </summary>
    private Text name;
    private Text consume;
    private Text have;
    private GameObject buy;
    private GameObject close;

    private InputFieldCount _inputFieldCount;
    
    void Awake()
    {
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        quality = UITools.RecursionSearch(transform, "Quality").GetComponent<Image>();
        
        consumeType = UITools.RecursionSearch(transform, "ConsumeType").GetComponent<Image>();
        haveType = UITools.RecursionSearch(transform, "HaveType").GetComponent<Image>();

        name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
        consume = UITools.RecursionSearch(transform, "Consume").GetComponent<Text>();
        have = UITools.RecursionSearch(transform, "Have").GetComponent<Text>();
        buy = UITools.RecursionSearch(transform, "Buy").gameObject;
        close = UITools.RecursionSearch(transform, "Close").gameObject;
        _inputFieldCount = UITools.RecursionSearch(transform, "InputFieldCount").GetComponent<InputFieldCount>();
    }
    void Start()
    {
        UIEventListener.Get(close).OnClick = OnClickClose;
        UIEventListener.Get(buy).OnClick = OnClickBuy;
    }
    private void OnClickBuy(GameObject obj)
    {
        var data = BaseManager<MarketData>.Instance.CurrentSelectShopItem;
        // The stepper count is cast to int and sent with the stall id and model id of the current
        // selection.
        BaseManager<MarketData>.Instance.BuyREQ(data.stallId, (int) _inputFieldCount.Count ,data.itemAttribute.modelId);
    }
    private void OnClickClose(GameObject obj)
    {
        gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable means the dialog only reacts to previews
        // while it is visible.
        SingleInstance<GameEventManager>.Instance.AddEvent<StallGoodsResponse>(GameEventEnum.PreviewInSingleData, OnUpdateState);
        UpdateShow();
    }

    private void OnDisable()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent<StallGoodsResponse>(GameEventEnum.PreviewInSingleData, OnUpdateState);
    }
    private void OnUpdateState(StallGoodsResponse obj)
    {
        // Type 2 swaps in the new item and redraws. Type 1 closes the dialog. Any other type keeps
        // it active.
        if (obj.type == 2)
        {
            BaseManager<MarketData>.Instance.CurrentSelectShopItem = obj.item;
            UpdateShow();
        }
        else
        {
            gameObject.SetActive(obj.type != 1);
        }
    }

    private void UpdateShow()
    {
        // With nothing selected, it shows a tip text and closes instead of drawing.
        if (BaseManager<MarketData>.Instance.CurrentSelectShopItem == null)
        {
            SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010374));
            gameObject.SetActive(false);
            return;
        }
        StallItemAttribute stallItemAttribute = BaseManager<MarketData>.Instance.CurrentSelectShopItem;
        GoodsDef def = SingleInstance<GoodsDefManager>.Instance.GetDataByID(stallItemAttribute.modelId);
        //icon 
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(def.m_quality),
            sprite => { quality.sprite = sprite; });
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(def.m_icon,
            sprite => { icon.sprite = sprite; });
        name.text = def.m_name;
        // The count is capped by the stall item's stock and reset to 1 on each redraw, so the
        // first total is just the unit price.
        _inputFieldCount.maxCount = stallItemAttribute.itemAttribute.count;
        _inputFieldCount.Count = 1;
        
        long consumePrice = stallItemAttribute.price;
        long havePrice     = BaseManager<CurrencyManager>.Instance.GetCurrencyByType(def.m_stall_currency_type);
        consume.text  = consumePrice.ToString("N0");
        // Red or black comes from comparing the total with the owned amount of the item's stall
        // currency.
        consume.color = consumePrice>havePrice ? BaseManager<MarketData>.Instance.red: BaseManager<MarketData>.Instance.black;
        
        have.text     = BaseManager<CurrencyManager>.Instance.GetCurrencyByType(def.m_stall_currency_type).ToString("N0");
        
        // The currency type id is looked up as a goods definition to get its icon, which is used
        // for both price and owned labels.
        GoodsDef typeDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(def.m_stall_currency_type);
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(typeDef.m_icon, sprite =>
        {
            haveType.sprite = sprite;
            consumeType.sprite = sprite;

        });
        // 数量
        _inputFieldCount.ONCLICKMAX = () =>
        {
          long haveNum =  BaseManager<CurrencyManager>.Instance.GetCurrencyByType(def.m_stall_currency_type);
          // 最多可以买多少 = 拥有的 / 单价 = 数量
          long maxNum = haveNum / stallItemAttribute.price;
          _inputFieldCount.Count = (int) maxNum;
          consumePrice =  _inputFieldCount.Count*stallItemAttribute.price;
          consume.text  = consumePrice.ToString("N0");
          consume.color = consumePrice>havePrice ? BaseManager<MarketData>.Instance.red: BaseManager<MarketData>.Instance.black;
            
        };
        // Adding one recomputes the total from count times price, for example count 3 at price 300
        // gives 900.
        _inputFieldCount.ONCLICKADD = () =>
        {
            _inputFieldCount.Count = _inputFieldCount.Count+1;
            consume.text  = (_inputFieldCount.Count * stallItemAttribute.price).ToString("N0");
            
            consumePrice =  _inputFieldCount.Count*stallItemAttribute.price;
            consume.text  = consumePrice.ToString("N0");
            consume.color = consumePrice>havePrice ? BaseManager<MarketData>.Instance.red: BaseManager<MarketData>.Instance.black;

            
        };
        // Subtracting one recomputes the total and its color the same way as adding.
        _inputFieldCount.ONCLICKSUB = () =>
        {
            _inputFieldCount.Count = _inputFieldCount.Count-1;
            consume.text  = (_inputFieldCount.Count * stallItemAttribute.price).ToString("N0");
            
            consumePrice =  _inputFieldCount.Count*stallItemAttribute.price;
            consume.text  = consumePrice.ToString("N0");
            consume.color = consumePrice>havePrice ? BaseManager<MarketData>.Instance.red: BaseManager<MarketData>.Instance.black;

        };
    }

    /// <summary>
    /// Activating triggers OnEnable, which subscribes to previews and redraws from the current
    /// selection.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
    }
}
