/*
 * Drives one item row for choosing a quantity, in one of two modes selected by isBag. In bag mode
 * the count runs from 0 up to the number owned and is shown as count/owned. In shop mode the count
 * has no upper bound, and currency is kept as count times the shop unit price. Each actual change
 * calls the supplied action with true in bag mode or false in shop mode so the owner can react.
 * Long-pressing either button replays that button's click handler.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Resources;
using Game;
using ProtoMessage;
using System;

namespace UI
{
    public class UIEquipStonePanelItem : MonoBehaviour
    {
        /// <summary>
        /// 物品
        /// </summary>
        public GoodsInfoItem goodsInfoItem;
        /// <summary>
        /// 消耗文字
        /// </summary>
        public Text textExpend;
        /// <summary>
        /// 消耗图标
        /// </summary>
        public Image imageExpend;
        /// <summary>
        /// 拥有个数
        /// </summary>
        public Text textHava;
        /// <summary>
        /// 减个数按钮
        /// </summary>
        public Button buttonSub;
        /// <summary>
        /// 加个数按钮
        /// </summary>
        public Button buttonAdd;
        /// <summary>
        /// 个数输入框
        /// </summary>
        public Text textInput;

        /// <summary>
        /// 个数
        /// </summary>
        [HideInInspector]
        public int num;
        /// <summary>
        /// Total shop cost for the current count; updated only in shop mode.
        /// </summary>
        [HideInInspector]
        public int currency;

        /// <summary>
        /// Shop price entry reached through the goods definition's shop goods ID; null when no such
        /// entry exists.
        /// </summary>
        [HideInInspector]
        public Shop_scoreDef _shopScoreDef;

        /// <summary>
        /// Mode and item passed to the most recent UpdateUI call.
        /// </summary>
        [HideInInspector]
        public bool _isBag;
        [HideInInspector]
        public int _goodsId;


        /// <summary>
        /// 更新显示
        /// </summary>
        /// <param name="goodsId"></param>
        public void UpdateUI(bool isBag, int goodsId, Action<bool> action)
        {
            _isBag = isBag;
            _goodsId = goodsId;
            goodsInfoItem.UpdateUI(goodsId, "0");

            if (isBag)
            {
                textExpend.transform.parent.gameObject.SetActive(false);
                // The owned count is read once here and captured by the closures below, so the
                // upper bound does not follow later bag changes.
                int havaNum = BaseManager<ItemBagPack>.Instance.GetItemNumber(goodsId, Bag_Type.Bag);
                textHava.text = string.Format(Helper.GetLanguage(50010269), havaNum);

                // num is not reset by UpdateUI, so it keeps its current value, e.g. 0 with 5 owned
                // shows "0/5".
                textInput.text = num + "/" + havaNum;

                //添加减法按钮逻辑
                buttonSub.onClick.AddListener(delegate ()
                {
                    // The count stops at zero, and no callback fires when it does not change.
                    if (num > 0)
                    {
                        num--;
                        textInput.text = num + "/" + havaNum;
                        action(true);
                    }
                });
                var subLongPress = buttonSub.gameObject.AddComponent<LongPressEventTrigger>();
                subLongPress.onLongPress.AddListener(delegate ()
                {
                    // A long press reuses the click handler, so the limits and the callback live
                    // in one place.
                    buttonSub.onClick.Invoke();
                });
                //添加加法按钮逻辑
                buttonAdd.onClick.AddListener(delegate ()
                {
                    // With 5 owned, the count stops at 5 and further presses do nothing.
                    if (num < havaNum)
                    {
                        num++;
                        textInput.text = num + "/" + havaNum;
                        action(true);
                    }
                });
                var addLongPress = buttonAdd.gameObject.AddComponent<LongPressEventTrigger>();
                addLongPress.onLongPress.AddListener(delegate ()
                {
                    buttonAdd.onClick.Invoke();
                });
            }
            else
            {
                textExpend.transform.parent.gameObject.SetActive(true);
                textHava.text = string.Empty;
                GoodsDef goodDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(goodsId);
                _shopScoreDef = SingleInstance<Shop_scoreDefManager>.Instance.GetDataByID(goodDef.m_shop_goods_id);

                // Without a price entry the method returns before any button listener or currency
                // icon is set up.
                if (_shopScoreDef == null)
                {
                    Debug.Log("shop_goods_id" + goodsId);
                    return;
                }
                // N0 formats the price with group separators and no decimals, e.g. 12000 becomes
                // "12,000" in an English culture.
                textExpend.text = _shopScoreDef.m_goods_price_current.ToString("N0");
                textInput.text = num.ToString();
                //添加减法按钮逻辑
                buttonSub.onClick.AddListener(delegate ()
                {
                    if (num > 0)
                    {
                        num--;
                        textInput.text = num.ToString();
                        // e.g. price 50 and count 3 gives currency 150.
                        currency = num * _shopScoreDef.m_goods_price_current;
                        action(false);
                    }
                });

                var subLongPress = buttonSub.gameObject.AddComponent<LongPressEventTrigger>();
                subLongPress.onLongPress.AddListener(delegate ()
                {
                    buttonSub.onClick.Invoke();
                });

                //添加加法按钮逻辑
                buttonAdd.onClick.AddListener(delegate ()
                {
                    // Shop mode has no upper limit on the count.
                    num++;
                    textInput.text = num.ToString();
                    currency = num * _shopScoreDef.m_goods_price_current;
                    action(false);
                });

                var addLongPress = buttonAdd.gameObject.AddComponent<LongPressEventTrigger>();
                addLongPress.onLongPress.AddListener(delegate ()
                {
                    buttonAdd.onClick.Invoke();
                });

                // The currency icon loads asynchronously, and the sprite is assigned when the
                // callback runs.
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCurrencyIcon(_shopScoreDef.m_cost_itemID), (Sprite _sprite) =>
                {
                    imageExpend.sprite = _sprite;
                }, false);
            }
        }
    }
}
