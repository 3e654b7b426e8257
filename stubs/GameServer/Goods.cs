// Stand-in game server: the player's goods, kept in memory: the bags (bag, storage, temp bag) and the currencies.
// Every job group grants and takes goods through Give/Take, and the client learns each change by its own
// messages (bag add/amount/remove, currency list). A goods id that Currency_Type names is a currency.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class Player
    {
        public readonly Dictionary<Bag_Type, List<ItemAttribute>> Bags = new Dictionary<Bag_Type, List<ItemAttribute>>
        {
            { Bag_Type.Bag, new List<ItemAttribute>() }, { Bag_Type.Store, new List<ItemAttribute>() }, { Bag_Type.Bag_Temp, new List<ItemAttribute>() },
        };
        public readonly Dictionary<Currency_Type, long> Currencies = new Dictionary<Currency_Type, long>
        {
            // What a new character starts with: the currencies play earns, enough to try what costs them.
            { Currency_Type.Gold, 100000 }, { Currency_Type.Silver, 100000 },
            { Currency_Type.ExperienceValue, 1000 }, { Currency_Type.AnimaValue, 1000 }, { Currency_Type.VIT, 100 },
        };
        // The goods it starts with (goods id, count), put in the bag at its first entry: chests and potions to use
        // or sell, two pieces of equipment, stones to enhance their slots, and gem shards to compose.
        public static readonly int[][] StartGoods = { new[] { 40001, 2 }, new[] { 40002, 5 }, new[] { 40101, 1 }, new[] { 40102, 1 }, new[] { 40201, 6 }, new[] { 40301, 4 }, new[] { 3002001, 5 } };
        public bool StartGoodsGiven;

        public ItemAttribute Item(long id)
        {
            return Bags.Values.SelectMany(b => b).FirstOrDefault(i => i.id == id);
        }

        public long Count(int modelId)
        {
            return IsCurrency(modelId) ? Currencies.GetValueOrDefault((Currency_Type)modelId) : Bags[Bag_Type.Bag].Where(i => i.modelId == modelId).Sum(i => (long)i.count);
        }

        public static bool IsCurrency(int modelId)
        {
            return modelId != 0 && Enum.IsDefined(typeof(Currency_Type), modelId);
        }
    }

    public partial class World
    {
        long m_nextItem = 5000000;

        /// <summary>The bags and the currencies, sent when the player enters the world (the client never asks for them).</summary>
        void SendGoods(Session s)
        {
            if (!s.Player.StartGoodsGiven)
            {
                s.Player.StartGoodsGiven = true;
                foreach (int[] g in Player.StartGoods)
                    s.Player.Bags[Bag_Type.Bag].Add(NewItem(s.Player, g[0], g[1]));
            }
            foreach (var bag in s.Player.Bags)
            {
                var list = new BackPackListResponse { bagType = bag.Key };
                list.GoodList.AddRange(bag.Value);
                s.Send(list);
            }
            SendCurrencies(s, s.Player.Currencies.Keys);
            SendItemState(s);
        }

        /// <summary>A new bag item; equipment gets its own attributes, so it never stacks.</summary>
        ItemAttribute NewItem(Player p, int modelId, int count)
        {
            var def = Tables.Row("GoodsDef", modelId);
            return new ItemAttribute
            {
                id = ++m_nextItem, modelId = modelId, count = count, playerId = p.Id,
                equipmentAttr = def != null && def["type"] == "1" ? NewEquipmentAttr(modelId) : null,
            };
        }

        void SendCurrencies(Session s, IEnumerable<Currency_Type> types)
        {
            var res = new PlayerCurrencyChangeListResponse();
            foreach (Currency_Type t in types.Distinct())
                res.item.Add(new CurrencyItem { type = t, currentValue = s.Player.Currencies.GetValueOrDefault(t) });
            s.Send(res);
        }

        [Answers(MID.BackPackListReq)]
        void BagList(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            Bag_Type type = ((BackPackListRequest)req).bagType;
            var res = new BackPackListResponse { bagType = type };
            res.GoodList.AddRange(s.Player.Bags.GetValueOrDefault(type) ?? new List<ItemAttribute>());
            s.Send(res);
        }

        /// <summary>Grants goods: a currency's value grows; other goods go to the bag, onto the stack of the same
        /// goods where there is one (a new entry goes to the temp bag once the bag is full). Returns the bag item
        /// (null for a currency).</summary>
        public ItemAttribute Give(Session s, int modelId, long count, Goods_Channel channel = Goods_Channel.ChannelNone)
        {
            Player p = s.Player;
            if (Player.IsCurrency(modelId))
            {
                var type = (Currency_Type)modelId;
                p.Currencies[type] = p.Currencies.GetValueOrDefault(type) + count;
                SendCurrencies(s, new[] { type });
                return null;
            }
            var res = new BackPackAddResponse { bagType = Bag_Type.Bag, playerId = p.Id, channel = channel };
            ItemAttribute item = p.Bags[Bag_Type.Bag].FirstOrDefault(i => i.modelId == modelId && i.equipmentAttr == null && i.petAttribute == null);
            if (item != null)
            {
                item.count += (int)count;
                res.countChangeList.Add(new AmountChanged { GoodID = item.id, Amount = item.count });
            }
            else
            {
                item = NewItem(p, modelId, (int)count);
                res.bagType = BagWithRoom(p);
                p.Bags[res.bagType].Add(item);
                res.GoodList.Add(item);
            }
            s.Send(res);
            return item;
        }

        /// <summary>Puts an item into the bag as an entry of its own (no stacking) and tells the client.</summary>
        void ToBag(Session s, ItemAttribute item)
        {
            s.Player.Bags[Bag_Type.Bag].Add(item);
            var res = new BackPackAddResponse { bagType = Bag_Type.Bag, playerId = s.Player.Id };
            res.GoodList.Add(item);
            s.Send(res);
        }

        /// <summary>Grants a list "id,count;id,count" (the reward cells of most tables; '|' also parts entries).</summary>
        public void GiveAll(Session s, string goods, Goods_Channel channel = Goods_Channel.ChannelNone)
        {
            foreach (string entry in (goods ?? "").Split(new[] { ';', '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] idCount = entry.Split(',', ':', '_');
                if (idCount.Length >= 2) Give(s, int.Parse(idCount[0]), long.Parse(idCount[1]), channel);
            }
        }

        /// <summary>Takes a cost list "id,count;id,count" (as GiveAll reads it) when the player holds all of it; false, and
        /// nothing taken, when any is short.</summary>
        public bool TakeAll(Session s, string goods)
        {
            var need = (goods ?? "").Split(new[] { ';', '|' }, StringSplitOptions.RemoveEmptyEntries).Select(e => e.Split(',', ':', '_'))
                .Where(e => e.Length >= 2).Select(e => (id: int.Parse(e[0]), count: long.Parse(e[1]))).ToList();
            if (need.Any(n => s.Player.Count(n.id) < n.count)) return false;
            foreach (var n in need) Take(s, n.id, n.count);
            return true;
        }

        /// <summary>Takes goods by model (a currency, or bag items of that model). False, and nothing taken, when the
        /// player holds fewer.</summary>
        public bool Take(Session s, int modelId, long count)
        {
            Player p = s.Player;
            if (p.Count(modelId) < count) return false;
            if (Player.IsCurrency(modelId))
            {
                p.Currencies[(Currency_Type)modelId] = p.Count(modelId) - count;
                SendCurrencies(s, new[] { (Currency_Type)modelId });
                return true;
            }
            foreach (ItemAttribute item in p.Bags[Bag_Type.Bag].Where(i => i.modelId == modelId).ToList())
            {
                if (count <= 0) break;
                int taken = (int)Math.Min(count, item.count);
                TakeItem(s, item.id, taken);
                count -= taken;
            }
            return true;
        }

        /// <summary>Takes <paramref name="count"/> of one bag item (all of it when count covers it). False when the
        /// player has no such item or fewer.</summary>
        public bool TakeItem(Session s, long itemId, int count)
        {
            foreach (var bag in s.Player.Bags)
            {
                ItemAttribute item = bag.Value.FirstOrDefault(i => i.id == itemId);
                if (item == null) continue;
                if (item.count < count) return false;
                item.count -= count;
                if (item.count == 0)
                {
                    bag.Value.Remove(item);
                    var removed = new BackPackRemoveResponse { bagType = bag.Key };
                    removed.GoodIDList.Add(item.id);
                    s.Send(removed);
                }
                else
                {
                    var changed = new BackPackAmountChangedResponse();
                    changed.countChangeList.Add(new AmountChanged { GoodID = item.id, Amount = item.count });
                    s.Send(changed);
                }
                return true;
            }
            return false;
        }
    }
}
