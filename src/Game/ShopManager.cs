/*
 * Caches the shop goods lists the server sends for each shop type, and sends list, buy and
 * stock-count requests over the TCP connection. RecieveShopList fills shopScoreDic, RecieveShopBuy
 * raises bought counts in it, and GetShopListBySubType filters it through Shop_scoreDefManager.
 * CheckAndFilledPills buys one unit of the current medicine when three conditions hold: the bag
 * has none, the auto-reload fight setting is on, and the currency covers the price.
 */
using UnityEngine;
using Util;
using System.Collections.Generic;
using Util.SingleInstance;
using Util.Resource;
using Util.Network;
using ProtoMessage;
/*
 * 商城的管理
 */
namespace Game
{
    public class ShopManager : BaseManager<ShopManager>
    {
        /// <summary>
        /// The key is the shop type as an int; the value holds that type's goods in the order the
        /// server sent them.
        /// </summary>
        public Dictionary<int, List<ShopGoodsInfo>> shopScoreDic = new Dictionary<int, List<ShopGoodsInfo>>();
        public override void Dispose()
        {
        }

        public override void Free()
        {
        }

        public override void Init()
        {
        }

        public void RecieveShopList(ResShopListMessage resShopListMessage)
        {
            int shopType = (int)resShopListMessage.type;
            // An existing list is refilled in place, so references already handed out see the new
            // goods; a new type stores the message's own list object.
            if (shopScoreDic.ContainsKey(shopType))
            {
                shopScoreDic[shopType].Clear();
                shopScoreDic[shopType].AddRange(resShopListMessage.goodsID);
            }
            else
            {
                shopScoreDic[shopType] = resShopListMessage.goodsID;
            }
        }

        /// <summary>
        /// Finds the shop type through the goods definition, adds the bought count to every entry
        /// with that goods ID, and returns the last one matched; returns null when that type's list
        /// was never received.
        /// </summary>
        public ShopGoodsInfo RecieveShopBuy(ResBuyGoodsMessage resShopBuyGoodsMessage)
        {
            Shop_scoreDef shopPropDef = SingleInstance<Shop_scoreDefManager>.Instance.GetDataByID(resShopBuyGoodsMessage.goodsInfo.goodID);
            ShopGoodsInfo buyItem = null;
            if (shopScoreDic.ContainsKey(shopPropDef.m_shop_type))
            {
                foreach (var item in shopScoreDic[shopPropDef.m_shop_type])
                {
                    if (item.goodID == resShopBuyGoodsMessage.goodsInfo.goodID)
                    {
                        item.buyNum += resShopBuyGoodsMessage.num;
                        buyItem = item;
                    }
                }
            }
            return buyItem;
        }

        public List<ShopGoodsInfo> GetShopListBySubType(int shopType,int subShopType)
        {
            // A new list is built on each call; goods without a definition are left out, and an
            // unknown shop type gives an empty list.
            List<ShopGoodsInfo> shopList = new List<ShopGoodsInfo>();
            if (shopScoreDic.ContainsKey(shopType))
            {
                foreach (var item in shopScoreDic[shopType])
                {
                    Shop_scoreDef shopScoreDef = SingleInstance<Shop_scoreDefManager>.Instance.GetDataByID(item.goodID);
                    if (shopScoreDef != null && subShopType == shopScoreDef.m_shop_subType)
                    {
                        shopList.Add(item);
                    }

                }
            }
            return shopList;
        }


        public void ReqShopScoreList(int shopType)
        {
            ReqShopListMessage reqShopListMessage = new ReqShopListMessage();
            reqShopListMessage.type = (ShopType)shopType;
            TCPConnection.instance.Send(MID.ReqShopList, reqShopListMessage);
        }
        public void ReqShopScoreBuy(int goodID,int num)
        {
            ReqBuyGoodsMessage reqBuyGoodsMessage = new ReqBuyGoodsMessage();
            reqBuyGoodsMessage.goodID = goodID;
            reqBuyGoodsMessage.num = num;
            TCPConnection.instance.Send(MID.ReqBuyGoods, reqBuyGoodsMessage);
        }

        public void ReqShopNumList(List<int> goodsID)
        {
            ReqShopNumListMessage reqShopNumListMessage = new ReqShopNumListMessage();
            reqShopNumListMessage.modelId.AddRange(goodsID);
            TCPConnection.instance.Send(MID.ReqShopNumList, reqShopNumListMessage);
        }


        public void CheckAndFilledPills()
        {
            int medicineID = SingleInstance<GoodsDefManager>.instance.GetCurMedicineId();
            int num = BaseManager<ItemBagPack>.Instance.GetItemNumber(medicineID, Bag_Type.Bag);
            if (num == 0)
            {
                GoodsDef goodDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(medicineID);
                // HasEnoughMoney is false for a null definition, so the chain stops before reading
                // the fight setting when no definition exists.
                if (HasEnoughMoney(goodDef) && BaseManager<MainCharacterSkillManager>.instance.GetFightSetting().autopills_reload == (int)AutoUsePill.USE && goodDef!=null)
                {
                    this.ReqShopScoreBuy(goodDef.m_shop_goods_id, 1);
                }
            }
        }

        /// <summary>
        /// 检查是否有足够的钱钱买这个商品
        /// </summary>
        /// <param name="goodsDef"></param>
        /// <returns></returns>
        private bool HasEnoughMoney(GoodsDef goodsDef)
        {
            bool has = false;
            if (goodsDef == null) return has;
            Shop_scoreDef shopScoreDef = SingleInstance<Shop_scoreDefManager>.Instance.GetDataByID(goodsDef.m_shop_goods_id);
            if (shopScoreDef== null) return has;
            // Checks the currency named by m_cost_itemID against the original price of one unit;
            // equal amounts count as enough, e.g. 100 held against a price of 100 passes.
            if (BaseManager<CurrencyManager>.Instance.GetCurrencyByType((Currency_Type)shopScoreDef.m_cost_itemID)<shopScoreDef.m_goods_price_origin)
            {
                return has;
            }
            has = true;
            return has;
        }
    }
}
