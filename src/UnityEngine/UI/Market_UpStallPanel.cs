/*
 * Drives a panel for putting an item up on a market stall. Show fills the icon, name, quantity and
 * price controls from a MarketData.MarketItem, then CustomPrice picks a stepped price control or a
 * free-entry price field depending on whether the item's definition has a zero standard price.
 * Quantity and price edits recompute the total and consume texts, and the stall button sends a
 * request through MarketData once the chosen price reaches 100. While enabled, the panel listens
 * for a stall-data event, which closes it, and a stall-item event, which copies in a new price and
 * re-runs Show.
 */
using Game;
using System;
using Util;
using Util.Resources;

namespace UnityEngine.UI
{
    public class Market_UpStallPanel : MonoBehaviour
    {
        private InputFieldCount _inputFieldCount;
        private InputFieldCount unitPrice;
        private InputFieldCount inputUnitPrice;
        private Image icon;
        private Image quality;
        private Image consumeType;
        private Image stallPriceType;
        private Text name;
        private Text consume;
        private Text totalPrice;
        private Text rateText;
        /// <summary>
        /// Percentage markup changed in steps of 10 and clamped to -50..100; each Show resets it to
        /// 0, and only stepped mode sends it with the request.
        /// </summary>
        private int rate;
        private GameObject stallShow;
        private GameObject cancel;
        private GameObject close;
        /// <summary>
        /// Item being listed; the price handlers and the stall request read it, and free entry
        /// overwrites its price.
        /// </summary>
        private MarketData.MarketItem data;
        /// <summary>
        /// True when the item's standard price is zero; it decides which price control is shown,
        /// read and checked before sending.
        /// </summary>
        private bool isCustom;

        /// <summary>
        /// Resolves every widget by name under this transform, so it must run before Start and Show
        /// use the references.
        /// </summary>
        private void Awake()
        {
            icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
            quality = UITools.RecursionSearch(transform, "Quality").GetComponent<Image>();
            consumeType = UITools.RecursionSearch(transform, "ConsumeType").GetComponent<Image>();
            stallPriceType = UITools.RecursionSearch(transform, "StallPriceType").GetComponent<Image>();

            _inputFieldCount = UITools.RecursionSearch(transform, "InputFieldCount").GetComponent<InputFieldCount>();
            unitPrice = UITools.RecursionSearch(transform, "UnitPrice").GetComponent<InputFieldCount>();
            inputUnitPrice = UITools.RecursionSearch(transform, "InputFieldPrice").GetComponent<InputFieldCount>();

            name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
            consume = UITools.RecursionSearch(transform, "Consume").GetComponent<Text>();
            totalPrice = UITools.RecursionSearch(transform, "TotalPrice").GetComponent<Text>();
            rateText = UITools.RecursionSearch(transform, "Rate").GetComponent<Text>();
            stallShow = UITools.RecursionSearch(transform, "StallShow").gameObject;
            cancel = UITools.RecursionSearch(transform, "Cancel").gameObject;
            close = UITools.RecursionSearch(transform, "Close").gameObject;
        }

        private void Start()
        {
            UIEventListener.Get(close).OnClick = OnClickClose;
            UIEventListener.Get(cancel).OnClick = OnClickClose;
            UIEventListener.Get(stallShow).OnClick = OnClickStallShow;
        }

        private void OnEnable()
        {
            // Paired with the removals in OnDisable so a hidden panel stops reacting to market
            // events.
            GameEventManager.Instance.AddEvent(GameEventEnum.StallData, Result);
            GameEventManager.Instance.AddEvent<int, MarketData.MarketItem>(GameEventEnum.GetStallItem, Refresh);
        }

        private void OnDisable()
        {
            GameEventManager.Instance.RemoveEvent(GameEventEnum.StallData, Result);
            GameEventManager.Instance.RemoveEvent<int, MarketData.MarketItem>(GameEventEnum.GetStallItem, Refresh);
        }

        private void Refresh(int arg1, MarketData.MarketItem arg2)
        {
            // Only events whose first argument is 3 refresh the panel; all others are ignored.
            if (arg1 != 3)
                return;

            // Only the price is taken from the event; Show then rebuilds the panel from the stored
            // item, which also resets rate to 0.
            data.price = arg2.price;
            Show(data);
        }

        private void Result()
        {
            OnClickClose(close);
        }

        public void Show(MarketData.MarketItem data)
        {
            this.data = data;
            rateText.text = Helper.GetLanguage(50010376);
            rateText.color = MarketData.Instance.blue;

            rate = 0;
            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(data.def.m_quality), (sprite) =>
            {
                quality.sprite = sprite;
            });

            ResourceManager.Instance.LoadSpriteAsset(data.def.m_icon, sprite =>
            {
                icon.sprite = sprite;
            });
            UIEventListener.Get(icon.gameObject).OnClick = OnClickTips;
            name.text = data.def.m_name;

            // Quantity is capped at the stack size held in the item and starts at 1.
            _inputFieldCount.maxCount = data.count;
            _inputFieldCount.Count = 1;
            // In free entry this handler uses the typed price from the price field.
            _inputFieldCount.ValueChange = (count) =>
            {
                long price = isCustom ? inputUnitPrice.Count : unitPrice.Count;
                totalPrice.text = (_inputFieldCount.Count * price).ToString("N0");
                consume.text = (_inputFieldCount.Count * price * 0.01f * 100).ToString("N0");
            };

            // Without a currency definition Show stops here, so CustomPrice never configures the
            // price controls for this item.
            GoodsDef goodsDef = GoodsDefManager.Instance.GetDataByID(data.currencyType);
            if (goodsDef == null)
            {
                Debug.Log("Item.xlxs 没有配置集市的货币贩卖类型");
                return;
            }

            ResourceManager.Instance.LoadSpriteAsset(goodsDef.m_icon, sprite =>
            {
                consumeType.sprite = sprite;
            });
            MarketDef marketDef = MarketDefManager.Instance.GetDataByID(1);
            ResourceManager.Instance.LoadSpriteAsset("icon_yinbi_da", sprite =>
            {
                stallPriceType.sprite = sprite;
            });

            CustomPrice(goodsDef);
        }

        private void OnClickTips(GameObject obj)
        {
            UIItemSimpleTips.Show(data.def.m_id);
        }

        private void CustomPrice(GoodsDef currency)
        {
            // A standard price of zero means free entry; any other value uses stepped pricing
            // around data.price.
            isCustom = data.def.m_standPrice == 0;
            unitPrice.gameObject.SetActive(!isCustom);
            inputUnitPrice.gameObject.SetActive(isCustom);
            if (!isCustom)
            {
                unitPrice.ONCLICKADD = () =>
                {
                    // Example: with price 200 and rate 0, one add makes rate 10 and Count
                    // ceil(200*0.1)+200 = 220; further adds stop at rate 100, a price of 400.
                    rate = Mathf.Clamp(rate + 10, -50, 100);
                    unitPrice.Count = Mathf.CeilToInt(data.price * (rate / 100f)) + data.price;
                };

                unitPrice.ONCLICKSUB = () =>
                {
                    rate = Mathf.Clamp(rate - 10, -50, 100);
                    unitPrice.Count = Mathf.CeilToInt(data.price * (rate / 100f)) + data.price;
                };

                unitPrice.ValueChange = OnUnitPriceChanged;

                // Caps the stepped price at double the base price, matching the +100% rate limit.
                unitPrice.maxCount = Mathf.CeilToInt(data.price * 1) + data.price;
                unitPrice.Count = data.price;
               
                ResourceManager.Instance.LoadSpriteAsset(currency.m_icon, sprite =>
                {
                    UITools.RecursionSearch(unitPrice.transform, "UnitPriceType").GetComponent<Image>().sprite = sprite;
                });
            }
            else
            {
                // Free entry starts blank with totals at zero; mixNum is set to 100, the same
                // floor OnClickStallShow checks.
                inputUnitPrice.input.text = string.Empty;
                inputUnitPrice.maxCount = 9999999;
                inputUnitPrice.mixNum = 100;

                inputUnitPrice.ValueChange = (count) =>
                {
                    // The typed price is written into data.price, which is the value the stall
                    // request sends.
                    data.price = count;

                    totalPrice.text = (_inputFieldCount.Count * inputUnitPrice.Count).ToString("N0");
                    consume.text = (_inputFieldCount.Count * inputUnitPrice.Count * 0.01f * 100).ToString("N0");
                };
                totalPrice.text = "0";
                consume.text = "0";
            }
        }


        private void OnClickClose(GameObject obj)
        {
            gameObject.SetActive(false);
        }

        private void OnClickStallShow(GameObject obj)
        {
            // Prices below 100 show a tip and send nothing.
            if ((isCustom ? inputUnitPrice.Count : unitPrice.Count) < 100)
            {
                GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(818008));
                return;
            }

            if (!isCustom)
            {
                // Stepped mode sends the base price with the rate; free entry sends the typed
                // price held in data.price with rate 0.
                MarketData.Instance.SendStallREQ(data.def.m_id, data.price, rate, (int)_inputFieldCount.Count, data.itemID, 0);
            }
            else
            {
                MarketData.Instance.SendStallREQ(data.def.m_id, data.price, 0, (int)_inputFieldCount.Count, data.itemID, 0);
            }
        }

        private void OnUnitPriceChanged(long count)
        {
            // Compares the shown price with the base price. Equal shows the plain label in blue, a
            // higher price adds a signed percentage in green and a lower one in red; for example,
            // rate -20 appends -20%.
            if (data.price == count)
            {
                rateText.text = Helper.GetLanguage(50010376);
                rateText.color = MarketData.Instance.blue;
            }
            else
            {
                rateText.text = string.Format(Helper.GetLanguage(50010376) + "{0}%", (rate > 0 ? "+" + rate.ToString() : rate.ToString()));
                rateText.color = data.price < count ? MarketData.Instance.green : MarketData.Instance.red;
            }

            totalPrice.text = (_inputFieldCount.Count * unitPrice.Count).ToString("N0");
            consume.text = (_inputFieldCount.Count * unitPrice.Count * 0.01f * 100).ToString("N0");
        }

    }
}
