// Stand-in game server: the economy and payment jobs (29-33): the shops, the market stalls, the life skills and the
// recharge orders. Each answer is built from the request, the table rows and the player's state kept here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class Player
    {
        /// <summary>Shop goods bought so far, by Shop_scoreDef id.</summary>
        public readonly Dictionary<int, int> ShopBought = new Dictionary<int, int>();
        /// <summary>What the player's stall sold and has not been withdrawn yet, by currency.</summary>
        public readonly Dictionary<Currency_Type, long> StallIncome = new Dictionary<Currency_Type, long>();
        /// <summary>Stall trade records: 1 what the player sold, 2 what the player bought.</summary>
        public readonly Dictionary<int, List<StallItemAttribute>> StallRecords = new Dictionary<int, List<StallItemAttribute>>
        {
            { 1, new List<StallItemAttribute>() }, { 2, new List<StallItemAttribute>() },
        };
    }

    public partial class Player
    {
        /// <summary>Recharge orders made: none is ever paid here (no billing service), so none grants anything.</summary>
        public readonly List<BillingsrResponse> Orders = new List<BillingsrResponse>();
    }

    public partial class Player
    {
        /// <summary>Life skills by type (SecondaryManager.Type 1-7): level and experience; each starts at level 1.</summary>
        public readonly Dictionary<int, Lifeskills> LifeSkills = Enumerable.Range(1, 7).ToDictionary(t => t, t => new Lifeskills { type = t, level = 1 });
        /// <summary>What the player bought from the dealer shop, by LifeskillsshopDef id.</summary>
        public readonly Dictionary<int, int> DealerBought = new Dictionary<int, int>();
    }

    /// <summary>Goods on a market stall, and who sells them.</summary>
    public class Stall
    {
        public Player Seller;
        public StallItemAttribute Item;
    }

    public partial class World
    {
        // Error codes are LanguageDef ids (the notice panel shows that row); chosen from this group's range.
        const int ErrorNotEnough = 60000, ErrorNotFound = 60001;

        static int Cell(Dictionary<string, string> row, string column)
        {
            int v;
            return row != null && int.TryParse(row.GetValueOrDefault(column), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
        }

        // 29 shop
        static ShopGoodsInfo ShopGoods(Player p, Dictionary<string, string> row)
        {
            int id = Cell(row, "id");
            return new ShopGoodsInfo { goodID = id, buyNum = p.ShopBought.GetValueOrDefault(id), limitNum = Cell(row, "daily_buy_limit") };
        }

        [Answers(MID.ReqShopList)]
        void ShopList(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var type = ((ReqShopListMessage)req).type;
            var res = new ResShopListMessage { type = type };
            res.goodsID.AddRange(Tables.Rows("Shop_scoreDef").Where(r => Cell(r, "shop_type") == (int)type).Select(r => ShopGoods(s.Player, r)));
            s.Send(res);
        }

        [Answers(MID.ReqShopNumList)]
        void ShopNumList(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var res = new ResShopNumListMessage();
            foreach (int id in ((ReqShopNumListMessage)req).modelId)
            {
                var row = Tables.Row("Shop_scoreDef", id);
                if (row != null) res.goodsInfo.Add(ShopGoods(s.Player, row));
            }
            s.Send(res);
        }

        /// <summary>The price (current price times count, in the row's cost goods) is taken, then the goods are given.</summary>
        [Answers(MID.ReqBuyGoods)]
        void BuyGoods(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var buy = (ReqBuyGoodsMessage)req;
            var row = Tables.Row("Shop_scoreDef", buy.goodID);
            if (row == null) { Error(s, ErrorNotFound); return; }
            if (buy.num <= 0 || !Take(s, Cell(row, "cost_itemID"), (long)Cell(row, "goods_price_current") * buy.num))
            {
                Error(s, ErrorNotEnough);
                return;
            }
            Give(s, Cell(row, "goods_id"), buy.num, Goods_Channel.ChannelNone);
            s.Player.ShopBought[buy.goodID] = s.Player.ShopBought.GetValueOrDefault(buy.goodID) + buy.num;
            s.Send(new ResBuyGoodsMessage { goodsInfo = ShopGoods(s.Player, row), num = buy.num });
        }
    
        // 30 market: every player's stall goods, searched by their market tab and name.
        // A stall has this many places, and goods stay on it this long (seconds).
        const int StallGrids = 4, StallSeconds = 86400;
        // The stall statuses (the client's MarketItem.TagType): on sale.
        const int StallOnSale = 2;
        readonly List<Stall> m_stalls = new List<Stall>();
        long m_nextStall;

        static long NowSeconds() { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

        /// <summary>The search key the client sends: each character's code in decimal, run together.</summary>
        static string StallKey(string text)
        {
            return string.Concat(text.Select(c => ((int)c).ToString(CultureInfo.InvariantCulture)));
        }

        static StallItemAttribute Copy(StallItemAttribute i, int num)
        {
            var item = new ItemAttribute { id = i.itemAttribute.id, modelId = i.modelId, count = num, playerId = i.itemAttribute.playerId, equipmentAttr = i.itemAttribute.equipmentAttr };
            return new StallItemAttribute
            {
                itemAttribute = item, currency_type = i.currency_type, num = num, price = i.price, create_time = NowSeconds(),
                modelId = i.modelId, playerName = i.playerName, stallId = i.stallId, status = i.status,
            };
        }

        void SendMyStall(Session s)
        {
            var res = new StallMyGoodsListResponse { total_grid_count = StallGrids };
            res.itemList.AddRange(m_stalls.Where(t => t.Seller == s.Player).Select(t => t.Item));
            s.Send(res);
        }

        [Answers(MID.StallMyGoodsListReq)]
        void MyStall(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            SendMyStall(s);
        }

        /// <summary>Goods on the player's stall (channel 2), or goods in the bag about to be listed (channel 1), with
        /// the table's standard price and the time left on the stall.</summary>
        [Answers(MID.StallGoodsDetailReq)]
        void StallDetail(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var r = (StallGoodsDetailRequest)req;
            var res = new StallGoodsDetailResponse { channel = r.myStallId != 0 ? 2 : 1, standard_price = Cell(Tables.Row("GoodsDef", r.modelId), "standPrice") };
            if (r.myStallId != 0)
            {
                Stall stall = m_stalls.FirstOrDefault(t => t.Seller == s.Player && t.Item.stallId == r.myStallId);
                if (stall == null) { Error(s, ErrorNotFound); return; }
                res.item = stall.Item;
                res.countDown = (int)Math.Max(1, StallSeconds - (NowSeconds() - stall.Item.create_time));
            }
            else
            {
                ItemAttribute item = s.Player.Bags[Bag_Type.Bag].FirstOrDefault(i => i.id == r.itemId);
                if (item == null) { Error(s, ErrorNotFound); return; }
                res.item = new StallItemAttribute { itemAttribute = item, modelId = item.modelId, num = item.count };
                res.countDown = StallSeconds;
            }
            s.Send(res);
        }

        /// <summary>Lists goods from the bag: the unit price is the given price moved by the rate (percent).</summary>
        [Answers(MID.StallGoodsInReq)]
        void StallIn(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var r = (StallGoodsInRequest)req;
            ItemAttribute item = s.Player.Item(r.itemId);
            if (item == null || r.num <= 0 || item.count < r.num || m_stalls.Count(t => t.Seller == s.Player) >= StallGrids) { Error(s, ErrorNotFound); return; }
            var goods = Tables.Row("GoodsDef", item.modelId);
            TakeItem(s, item.id, r.num);
            var listed = new StallItemAttribute
            {
                itemAttribute = new ItemAttribute { id = item.id, modelId = item.modelId, count = r.num, playerId = s.Player.Id, equipmentAttr = item.equipmentAttr },
                currency_type = Cell(goods, "stall_currency_type"), num = r.num, price = r.price + (long)Math.Ceiling(r.price * r.price_rate / 100.0),
                create_time = NowSeconds(), modelId = item.modelId, playerName = s.Player.Name, stallId = ++m_nextStall, status = StallOnSale,
            };
            m_stalls.Add(new Stall { Seller = s.Player, Item = listed });
            SendMyStall(s);
        }

        /// <summary>Takes goods off the stall back into the bag.</summary>
        [Answers(MID.StallGoodsOutReq)]
        void StallOut(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            long id = ((StallGoodsOutRequest)req).myStallId;
            Stall stall = m_stalls.FirstOrDefault(t => t.Seller == s.Player && t.Item.stallId == id);
            if (stall == null) { Error(s, ErrorNotFound); return; }
            m_stalls.Remove(stall);
            Give(s, stall.Item.modelId, stall.Item.num);
            SendMyStall(s);
        }

        /// <summary>One page of the goods on sale whose market tab and name make the key.</summary>
        [Answers(MID.StallGoodsListReq)]
        void StallSearch(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var r = (StallGoodsListRequest)req;
            int size = r.pageNum > 0 ? r.pageNum : 10;
            var res = new StallGoodsListResponse { page = r.page };
            res.itemList.AddRange(m_stalls.Where(t =>
            {
                var goods = Tables.Row("GoodsDef", t.Item.modelId);
                string filter = goods == null ? "" : goods["maket_filter"];
                return filter.Length > 0 && (StallKey(filter + "|" + goods["name"]) == r.key || StallKey(filter) == r.key);
            }).Skip(Math.Max(0, r.page - 1) * size).Take(size).Select(t => t.Item));
            s.Send(res);
        }

        /// <summary>The buyer pays the stall price for the count, the goods go to the buyer's bag and the money to the
        /// seller's stall income; both get a trade record, and a seller in the game sees the stall change.</summary>
        [Answers(MID.StallBuyReq)]
        void StallBuy(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var r = (StallBuyRequest)req;
            Stall stall = m_stalls.FirstOrDefault(t => t.Item.stallId == r.stallId);
            if (stall == null || r.num <= 0 || r.num > stall.Item.num) { Error(s, ErrorNotFound); return; }
            long cost = stall.Item.price * r.num;
            if (!Take(s, stall.Item.currency_type, cost)) { Error(s, ErrorNotEnough); return; }
            Give(s, stall.Item.modelId, r.num, Goods_Channel.Deal_Point);
            stall.Item.num -= r.num;
            stall.Item.itemAttribute.count = stall.Item.num;
            if (stall.Item.num == 0) m_stalls.Remove(stall);
            var currency = (Currency_Type)stall.Item.currency_type;
            stall.Seller.StallIncome[currency] = stall.Seller.StallIncome.GetValueOrDefault(currency) + cost;
            stall.Seller.StallRecords[1].Add(Copy(stall.Item, r.num));
            s.Player.StallRecords[2].Add(Copy(stall.Item, r.num));
            s.Send(new StallGoodsResponse { type = 1, item = stall.Item });
            Session seller = m_sessions.FirstOrDefault(o => o.Player == stall.Seller);
            if (seller != null) SendMyStall(seller);
        }

        [Answers(MID.StallTradeRecordListReq)]
        void StallRecords(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            int type = ((StallTradeRecordListRequest)req).type;
            var res = new StallTradeRecordListResponse { type = type };
            res.itemList.AddRange(s.Player.StallRecords.GetValueOrDefault(type) ?? new List<StallItemAttribute>());
            s.Send(res);
        }

        [Answers(MID.StallWithdrawInfoReq)]
        void StallIncomeInfo(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var res = new StallWithdrawInfoResponse();
            foreach (Currency_Type t in new[] { Currency_Type.Silver, Currency_Type.Gold, Currency_Type.Ingot })
                res.info.Add(new StallWithdrawInfo { type = t, num = s.Player.StallIncome.GetValueOrDefault(t) });
            s.Send(res);
        }

        /// <summary>The stall income goes into the player's currencies.</summary>
        [Answers(MID.StallWithdrawReq)]
        void StallWithdraw(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            foreach (var income in s.Player.StallIncome.Where(i => i.Value > 0).ToList())
            {
                Give(s, (int)income.Key, income.Value);
                s.Player.StallIncome[income.Key] = 0;
            }
            s.Send(new StallWithdrawResponse());
        }
    
        // 32 recharge and VIP: an order is made and stays unpaid, since there is no billing service; so nothing is
        // recharged, the VIP level and the recharge total stay 0 and no first-charge pack is due.
        [Answers(MID.GetRechargeDataReq)]
        void RechargeData(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            s.Send(new GetRechargeDataResponse()); // the recharges paid: none
        }

        /// <summary>The order for a RechargeDef row: its price and an order number.</summary>
        [Answers(MID.BillingsrReq)]
        void CreateOrder(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var r = (BillingsrRequest)req;
            var row = Tables.Row("RechargeDef", r.goods_id);
            if (row == null) { Error(s, ErrorNotFound); return; }
            var order = new BillingsrResponse
            {
                goods_id = r.goods_id, goodsName = GoodsName(row["getCount"]), money = (int)double.Parse(row["price"], CultureInfo.InvariantCulture),
                orderno = s.Player.Id + "-" + (s.Player.Orders.Count + 1), roleId = s.Player.Id, roleName = s.Player.Name,
            };
            s.Player.Orders.Add(order);
            s.Send(order);
        }

        /// <summary>"id,count" as "count name" (the name of the goods a recharge buys).</summary>
        static string GoodsName(string idCount)
        {
            string[] p = idCount.Split(',');
            var goods = Tables.Row("GoodsDef", long.Parse(p[0], CultureInfo.InvariantCulture));
            return p[1] + " " + (goods == null ? p[0] : goods["name"]);
        }

        [Answers(MID.RechargeVipReq)]
        void RechargeVip(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            s.Send(new RechargeVipResponse { vipLevel = 0, rechargeTotal = 0, ReceiveVipLevel = -1 });
        }

        [Answers(MID.VipReq)]
        void VipCards(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            s.Send(new VipResponse()); // no month or life card bought
        }
    
        // 31 life skills: skill levels (sent at world entry, as the panel reads them before it asks), level-up for
        // the LifeskillsDef cost, crafting for the recipe's materials, and the dealer shop's goods for their price.
        // The dealer shop offers each LifeskillsshopDef row this many times.
        const int DealerStock = 5;
        // The life skill experience one craft gives.
        const int CraftExp = 10;

        void SendLifeSkills(Session s)
        {
            var res = new LifeskillsCollectResponse();
            res.lifeskillsList.AddRange(s.Player.LifeSkills.Values);
            s.Send(res);
        }

        [Answers(MID.LifeskillsCollectReq)]
        void LifeSkillList(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            SendLifeSkills(s);
        }


        /// <summary>The LifeskillsDef row of a skill's type at its current level (null: no skill, no row).</summary>
        static Dictionary<string, string> LifeSkillRow(Lifeskills skill)
        {
            return skill == null ? null : Tables.Rows("LifeskillsDef").FirstOrDefault(r => Cell(r, "type") == skill.type && Cell(r, "level") == skill.level);
        }

        /// <summary>The skill's next level, for the cost its LifeskillsDef row (type and current level) names.</summary>
        [Answers(MID.LifeskillsUpReq)]
        void LifeSkillUp(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            Lifeskills skill = s.Player.LifeSkills.GetValueOrDefault(((LifeskillsUpRequest)req).type);
            var row = LifeSkillRow(skill);
            if (row == null || Cell(row, "next_id") == 0) { Error(s, ErrorNotFound); return; }
            if (!TakeAll(s, row["consume"])) { Error(s, ErrorNotEnough); return; }
            skill.level++;
            skill.experience = 0;
            s.Send(new LifeskillsSingleResponse { lifeskill = skill });
            SendLifeSkills(s); // the page redraws from the list (SecondaryExp)
        }

        /// <summary>Crafts a LifeskillsrefinerDef recipe: its materials and cost are taken, its goods given.</summary>
        [Answers(MID.LifeskillsSynthesisReq)]
        void LifeSkillCraft(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var r = (LifeskillsSynthesisRequest)req;
            var row = Tables.Row("LifeskillsrefinerDef", r.modelId);
            if (row == null) { Error(s, ErrorNotFound); return; }
            string cost = row["materail"] + ";" + row["consume"] + (r.isUseHighMaterail ? ";" + row["consume_materail"] : "");
            if (!TakeAll(s, cost)) { Error(s, ErrorNotEnough); return; }
            Give(s, Cell(row, "targetID"), 1, Goods_Channel.LifeSkill_Compose);
            // The craft raises the recipe's skill experience (no row names how much: a gather's CollectDef exp, 10).
            LifeSkillExp(s, Cell(row, "type"), CraftExp);
        }

        /// <summary>Adds experience to the skill of a type, up to its level's LifeskillsDef expMax; the page redraws from the
        /// list (SecondaryExp).</summary>
        void LifeSkillExp(Session s, int type, int exp)
        {
            Lifeskills skill = s.Player.LifeSkills.GetValueOrDefault(type);
            var level = LifeSkillRow(skill);
            if (level == null) return;
            skill.experience = Math.Min(skill.experience + exp, Cell(level, "expMax"));
            SendLifeSkills(s);
        }

        /// <summary>A gather at a node the client places itself (a life skill's CollectDef row; its finish names no node): the
        /// row's consume_power is taken, its reward ("career,goods,count") given and its exp added to the skill of its type, up
        /// to the level's expMax. Short of the cost, the gather ends (the answer with no ids, CollectionProgress.OnFinish).</summary>
        void LifeSkillGathered(Session s, int configId)
        {
            var row = Tables.Row("CollectDef", configId);
            if (row == null) return;
            if (!TakeAll(s, row["consume_power"])) { s.Send(new GatherFinshResponse()); return; }
            GiveCareer(s, row["reward"], Goods_Channel.LifeSkill_Gather);
            LifeSkillExp(s, Cell(row, "type"), Cell(row, "exp"));
        }

        void SendDealerShop(Session s)
        {
            var res = new LifeskillsShopResponse();
            foreach (var row in Tables.Rows("LifeskillsshopDef"))
            {
                int id = Cell(row, "id");
                res.shopList.Add(new LifeskillsShopItem { onlyID = id, shopConfigID = id, count = DealerStock - s.Player.DealerBought.GetValueOrDefault(id) });
            }
            s.Send(res);
        }

        [Answers(MID.LifeskillsShopReq)]
        void DealerShop(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            SendDealerShop(s);
        }

        [Answers(MID.LifeskillsShopPurcReq)]
        void DealerBuy(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var r = (LifeskillsShopPurcRequest)req;
            var row = Tables.Row("LifeskillsshopDef", r.onlyID);
            int id = (int)r.onlyID, count = Math.Max(1, r.count);
            if (row == null || DealerStock - s.Player.DealerBought.GetValueOrDefault(id) < count) { Error(s, ErrorNotFound); return; }
            string[] price = row["consume"].Split(',');
            if (!Take(s, int.Parse(price[0], CultureInfo.InvariantCulture), long.Parse(price[1], CultureInfo.InvariantCulture) * count)) { Error(s, ErrorNotEnough); return; }
            Give(s, Cell(row, "itemID"), count, Goods_Channel.Deal_Point_Shop);
            s.Player.DealerBought[id] = s.Player.DealerBought.GetValueOrDefault(id) + count;
            SendDealerShop(s);
        }
    }
}
