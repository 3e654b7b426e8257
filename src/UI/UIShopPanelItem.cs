/*
 * Fills one shop entry from a ShopGoodsInfo. It looks up the shop score definition by good ID,
 * then the goods definition that entry points to, and logs and stops if either is missing.
 * Otherwise it stores the item and shop-type IDs in public fields and starts asynchronous sprite
 * loads. It then sets the name, price and purchase-limit text, and picks the badge and price
 * layout from the subShopType argument. Clicking the quality frame opens the simple item tip for
 * the goods.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Resources;
using ProtoMessage;

namespace UI
{
    public class UIShopPanelItem : MonoBehaviour
    {
        public Toggle toggle;
        public Image imageQuality;
        public Image imageIcon;
        public Text textName;
        public Image currencyIcon;
        public Text priceOrigin;
        public Image priceOriginLine;
        public Text priceCurrent;
        public Text textDiscount;
        public Text textLimit;
        public int _goodID;
        public int _ItemID;
        public int _ShopType;
        public int _SubShopType;
        public void updateItem(ShopGoodsInfo item,int subShopType)
        {
            _goodID = item.goodID;
            Shop_scoreDef shopScoreDef = SingleInstance<Shop_scoreDefManager>.Instance.GetDataByID(item.goodID);
            // The goods definition is only looked up when a shop score entry exists, so a missing
            // entry leaves both null and takes the early return.
            GoodsDef goodsDef = shopScoreDef != null ? SingleInstance<GoodsDefManager>.instance.GetDataByID(shopScoreDef.m_goods_id) : null;
            if (shopScoreDef == null || goodsDef == null)
            {
                // Logs the good ID and the referenced goods ID (0 when the shop entry itself is
                // missing). _goodID is already updated, but _ItemID and the shop-type fields keep
                // values from any earlier call.
                Debug.Log(string.Format("shopScoreDef= {0} goodsDef = {1}", item.goodID, shopScoreDef != null ? shopScoreDef.m_goods_id : 0));
                return;
            }
            _ItemID = goodsDef.m_id;
            _ShopType = shopScoreDef.m_shop_type;
            _SubShopType = shopScoreDef.m_shop_subType;
            // Sprite loads complete through callbacks, so each image keeps its previous sprite
            // until the asset arrives.
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(Game.ItemBagPack.GetItemQualityRes(goodsDef.m_quality), (Sprite _sprite) =>
            {
                imageQuality.sprite = _sprite;
            },false);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(goodsDef.m_icon, (Sprite _sprite) =>
            {
                imageIcon.sprite = _sprite;
            },false);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCurrencyIcon(shopScoreDef.m_cost_itemID), (Sprite _sprite) =>
            {
                currencyIcon.sprite = _sprite;
            });
            textName.text = goodsDef.m_name;
            
            // Default price layout: the original-price label shows the current price in dark text,
            // with the strike line and separate current-price label hidden. Only case 2 below
            // switches to the two-price layout.
            priceOrigin.text = shopScoreDef.m_goods_price_current.ToString();
            priceOrigin.color = new Color32(28, 42, 58, 255);
            priceCurrent.gameObject.SetActive(false);
            priceOriginLine.gameObject.SetActive(false);
            if (item.limitNum > 0)
            {
                textLimit.gameObject.SetActive(true);
                // Shows a language prefix, a newline and then bought/limit, e.g. buyNum 3 and
                // limitNum 5 give "3/5". A limit of 0 or less hides the label.
                textLimit.text = Helper.GetLanguage(60001227) + '\n' + item.buyNum + '/' + item.limitNum;
            }
            else
            {
                textLimit.gameObject.SetActive(false);
            }
            // The layout follows the caller's subShopType, not the definition's m_shop_subType
            // stored above.
            switch (subShopType)
            {
                case 1:
                    // Badge text depends on shop type. Type 7 shows the guild level followed by a
                    // language suffix, type 4 shows a rank name, type 9 shows a condition, and
                    // anything else shows a fallback string.
                    if (shopScoreDef.m_shop_type == 7)
                    {
                        textDiscount.text = shopScoreDef.m_guildLevel + Helper.GetLanguage(50020002);
                    } else if (shopScoreDef.m_shop_type == 4)
                    {
                        if(shopScoreDef.m_battleLevel!=0)
                        {
                            // A non-zero battle level is mapped through BattleManager's rank
                            // definition to a language ID for the rank name.
                            int lang = BaseManager<Game.BattleManager>.Instance.GetRankDef(shopScoreDef.m_battleLevel).m_nameid;
                            textDiscount.text = Helper.GetLanguage(lang);
                        }
                        else
                        {
                            textDiscount.text = Helper.GetLanguage(60001228);
                        }

                    }else if(shopScoreDef.m_shop_type == 9)
                    {
                        if (shopScoreDef.m_condition!=null && shopScoreDef.m_condition !=string.Empty)
                        {
                            // The condition "1" uses its own template; every other non-empty
                            // condition uses the general one. Both receive the condition string as
                            // {0}.
                            int _la = 60001312;
                            if(shopScoreDef.m_condition=="1")
                            {
                                _la = 50010099;

                            }
                            textDiscount.text = string.Format(Helper.GetLanguage(_la), (shopScoreDef.m_condition));
                        }
                        else
                        {
                            textDiscount.text = Helper.GetLanguage(60001228);
                        }
                    }
                    else
                    {
                        textDiscount.text = Helper.GetLanguage(60001228);
                    }
                    // The parent of textDiscount acts as the badge container, so toggling it shows
                    // or hides the whole badge.
                    textDiscount.transform.parent.gameObject.SetActive(true);
                    break;
                case 2:
                    textDiscount.transform.parent.gameObject.SetActive(true);
                    // The discount is shown in tenths of the original price. For example, current
                    // 80 and origin 100 give 0.8 × 10 = "8", and 75/100 gives "7.5" through the
                    // "0.#" format.
                    string strLang = string.Format(Helper.GetLanguage(60001262), ((shopScoreDef.m_goods_price_current * 1f / shopScoreDef.m_goods_price_origin) * 10).ToString("0.#"));
                    textDiscount.text = strLang;
                    priceOriginLine.gameObject.SetActive(true);
                    priceCurrent.gameObject.SetActive(true);
                    priceOrigin.color = Color.red;
                    priceOrigin.text = shopScoreDef.m_goods_price_origin.ToString();
                    priceCurrent.text = shopScoreDef.m_goods_price_current.ToString();
                    // Stretches the strike line to the rendered width of the original-price text
                    // so that it covers the whole number.
                    Vector2 size = priceOriginLine.rectTransform.sizeDelta;
                    size.x = priceOrigin.preferredWidth;
                    priceOriginLine.rectTransform.sizeDelta = size;
                    break;
                case 3:
                    textDiscount.transform.parent.gameObject.SetActive(false);
                    break;
                case 4:
                    textDiscount.transform.parent.gameObject.SetActive(false);
                    break;
                case 7:
                    textDiscount.transform.parent.gameObject.SetActive(false);
                    break;
                // In this layout a badge appears only for shop type 4 with a non-zero battle
                // level, and it shows the rank name.
                case 10:
                    if(shopScoreDef.m_shop_type == 4)
                    {
                        if(shopScoreDef.m_battleLevel!=0)
                        {
                            int lang = BaseManager<Game.BattleManager>.Instance.GetRankDef(shopScoreDef.m_battleLevel).m_nameid;
                            textDiscount.text = Helper.GetLanguage(lang);
                            textDiscount.transform.parent.gameObject.SetActive(true);
                        }
                        else
                        {
                            this.textDiscount.transform.parent.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        this.textDiscount.transform.parent.gameObject.SetActive(false);
                    }
                    break;
                default:
                    textDiscount.transform.parent.gameObject.SetActive(false);
                    break;
            }
            // Assigning OnClick replaces any handler from an earlier call, so the tip always uses
            // this call's goods ID.
            UIEventListener.Get(imageQuality.gameObject).OnClick = (GameObject obj) =>
            {
                UIItemSimpleTips.Show(goodsDef.m_id);
            };
        }
    }
}
