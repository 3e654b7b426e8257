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
    }
}
