// Stand-in game server: the items group's answers (jobs 14-16: the bag and storage, equipment enhancement, compose
// and currency exchange), built on the bags and currencies of Goods.cs. Costs and rewards come from the tables the
// client reads too (GoodsDef sell prices, BoxDef chests, Bag_grid_numDef sizes, ...); no odds, every try succeeds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class Player
    {
        /// <summary>The Bag_grid_numDef row each bag stands at (its size).</summary>
        public readonly Dictionary<Bag_Type, int> GridLevels = new Dictionary<Bag_Type, int> { { Bag_Type.Bag, 101 }, { Bag_Type.Store, 201 } };
        public readonly Dictionary<Item_Quality, bool> AutoSell = new Dictionary<Item_Quality, bool>();
        /// <summary>The enhancement level of each equipment slot (enhancing raises the slot, whatever is worn there).</summary>
        public readonly Dictionary<EquipPart, int> Intensify = Enumerable.Range(0, (int)EquipPart.Length).ToDictionary(i => (EquipPart)i, i => 0);
        /// <summary>The gems set in each slot's three sockets (goods ids, 0: empty).</summary>
        public readonly Dictionary<EquipPart, int[]> Jewels = Enumerable.Range(0, (int)EquipPart.Length).ToDictionary(i => (EquipPart)i, i => new int[3]);
    }

    public partial class World
    {

        /// <summary>What the player enters the world with besides the bags: their sizes, and the slots' enhancement
        /// and gems.</summary>
        void SendItemState(Session s)
        {
            foreach (var grid in s.Player.GridLevels)
                s.Send(new BackPackUnLockGridResponse { bagType = grid.Key, level = grid.Value, isLogin = true });
            var intensify = new IntensifyInfoResponse();
            intensify.intensifyInfo.AddRange(s.Player.Intensify.Select(i => new IntensifyInfo { equipPosType = i.Key, intensifyLevel = i.Value }));
            s.Send(intensify);
            var jewels = new JewelListResponse();
            foreach (var slot in s.Player.Jewels)
            {
                var pos = new JewelPos { equipPosType = slot.Key };
                pos.jewelPosItem.AddRange(slot.Value.Select((modelId, grid) => new JewelPosItem { gridId = grid, modelId = modelId }));
                jewels.jewelPos.Add(pos);
            }
            s.Send(jewels);
        }

        /// <summary>Takes every "goods id,count" part of a cost (';' parts them); nothing when one falls short.</summary>
        bool TakeAll(Session s, params string[] costs)
        {
            var parts = costs.SelectMany(c => (c ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)).Select(c => c.Split(',')).Where(c => c.Length > 1).ToList();
            if (parts.Any(c => s.Player.Count(Int(c[0])) < Int(c[1]))) return false;
            foreach (string[] c in parts) Take(s, Int(c[0]), Int(c[1]));
            return true;
        }

        /// <summary>Puts an item into a bag: onto the stack of the same goods there (equipment never stacks), else
        /// as a new entry; the client learns it by the add reply of that bag.</summary>
        void Put(Session s, Bag_Type bag, ItemAttribute item)
        {
            var res = new BackPackAddResponse { bagType = bag, playerId = s.Player.Id };
            ItemAttribute stack = item.equipmentAttr == null && item.petAttribute == null
                ? s.Player.Bags[bag].FirstOrDefault(i => i.modelId == item.modelId && i.equipmentAttr == null && i.petAttribute == null) : null;
            if (stack != null)
            {
                stack.count += item.count;
                res.countChangeList.Add(new AmountChanged { GoodID = stack.id, Amount = stack.count });
            }
            else
            {
                s.Player.Bags[bag].Add(item);
                res.GoodList.Add(item);
            }
            s.Send(res);
        }

        /// <summary>Using goods takes them; a chest (a BoxDef row of its id) gives what it holds for the
        /// player's career.</summary>
        [Answers(MID.BackPackUseReq)]
        void BagUse(Session s, object req)
        {
            var use = (BackPackUseRequest)req;
            ItemAttribute item = s.Player.Bags[Bag_Type.Bag].FirstOrDefault(i => i.id == use.itemModelId);
            if (item == null || use.amount <= 0 || !TakeItem(s, item.id, use.amount)) return;
            var box = Tables.Row("BoxDef", item.modelId);
            if (box == null) return;
            for (int n = 0; n < use.amount; n++)
                foreach (string part in box["reward"].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] cell = part.Split(',');
                    if (Int(cell[0]) == 0 || Int(cell[0]) == s.Player.Job) Give(s, Int(cell[1]), Int(cell[2]), Goods_Channel.ChannelNone);
                }
        }

        /// <summary>Selling takes the counts given and pays the goods' sell price ("x,goods id,count" parts) for each.</summary>
        [Answers(MID.BackPackSellReq)]
        void BagSell(Session s, object req)
        {
            foreach (AmountChanged sold in ((BackPackSellRequest)req).countChangeList)
                Sell(s, s.Player.Bags[Bag_Type.Bag].FirstOrDefault(i => i.id == sold.GoodID), sold.Amount);
            s.Send(new BackPackSellResponse());
        }

        void Sell(Session s, ItemAttribute item, int amount)
        {
            var def = item == null ? null : Tables.Row("GoodsDef", item.modelId);
            if (def == null || def["canSell"] != "1" || amount <= 0 || !TakeItem(s, item.id, amount)) return;
            foreach (string part in def["sellprice"].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] cell = part.Split(',');
                if (cell.Length > 2) Give(s, Int(cell[1]), (long)Int(cell[2]) * amount);
            }
        }

        /// <summary>The bag a new entry goes to: the bag, or the temp bag once the bag's entries fill its size.</summary>
        Bag_Type BagWithRoom(Player p)
        {
            return HasRoom(p, Bag_Type.Bag, null) ? Bag_Type.Bag : Bag_Type.Bag_Temp;
        }

        /// <summary>Whether an item fits a bag: onto a stack of the same goods there, or into a free place of its size.</summary>
        bool HasRoom(Player p, Bag_Type bag, ItemAttribute item)
        {
            int level;
            if (!p.GridLevels.TryGetValue(bag, out level)) return true;
            bool stacks = item != null && item.equipmentAttr == null && item.petAttribute == null
                && p.Bags[bag].Any(i => i.modelId == item.modelId && i.equipmentAttr == null && i.petAttribute == null);
            return stacks || p.Bags[bag].Count < Int(Tables.Row("Bag_grid_numDef", level)?["num"]);
        }

        /// <summary>Moves an item between bag and storage, or the whole temp bag (item id 0) into the bag, as far as
        /// the destination has room.</summary>
        [Answers(MID.BackPackTransferReq)]
        void BagTransfer(Session s, object req)
        {
            var move = (BackPackTransferRequest)req;
            if (move.orgin_type == move.dest_type || !s.Player.Bags.ContainsKey(move.orgin_type) || !s.Player.Bags.ContainsKey(move.dest_type)) return;
            foreach (ItemAttribute item in s.Player.Bags[move.orgin_type].Where(i => i.id == move.itemId || (move.itemId == 0 && move.orgin_type == Bag_Type.Bag_Temp)).ToList())
            {
                if (!HasRoom(s.Player, move.dest_type, item)) break;
                s.Player.Bags[move.orgin_type].Remove(item);
                var removed = new BackPackRemoveResponse { bagType = move.orgin_type };
                removed.GoodIDList.Add(item.id);
                s.Send(removed);
                Put(s, move.dest_type, item);
            }
        }

        /// <summary>Sorting joins the stacks of the same goods; the reply lists the changed entries (count 0: gone)
        /// when the request asks for a change list (isCheck 1), else the whole bag.</summary>
        [Answers(MID.BackPackClearUpReq)]
        void BagClearUp(Session s, object req)
        {
            var sort = (BackPackClearUpRequest)req;
            List<ItemAttribute> bag;
            if (!s.Player.Bags.TryGetValue(sort.bagType, out bag)) return;
            var res = new BackPackListResponse { bagType = sort.bagType, isCheck = sort.isCheck };
            foreach (var same in bag.Where(i => i.equipmentAttr == null && i.petAttribute == null).GroupBy(i => i.modelId).Where(g => g.Count() > 1).ToList())
            {
                ItemAttribute first = same.First();
                foreach (ItemAttribute other in same.Skip(1))
                {
                    first.count += other.count;
                    other.count = 0;
                    bag.Remove(other);
                    res.GoodList.Add(other);
                }
                res.GoodList.Add(first);
            }
            if (sort.isCheck == 0) { res.GoodList.Clear(); res.GoodList.AddRange(bag); }
            s.Send(res);
        }

        /// <summary>Splitting moves the count given off a stack into a new stack of its own.</summary>
        [Answers(MID.BackPackSplitReq)]
        void BagSplit(Session s, object req)
        {
            foreach (AmountChanged split in ((BackPackSplitRequest)req).countChangeList)
            {
                ItemAttribute item = s.Player.Bags[Bag_Type.Bag].FirstOrDefault(i => i.id == split.GoodID);
                if (item == null || split.Amount <= 0 || split.Amount >= item.count || !TakeItem(s, item.id, split.Amount)) continue;
                var part = new ItemAttribute { id = ++m_nextItem, modelId = item.modelId, count = split.Amount, bind = item.bind, playerId = s.Player.Id };
                s.Player.Bags[Bag_Type.Bag].Add(part);
                var res = new BackPackAddResponse { bagType = Bag_Type.Bag, playerId = s.Player.Id };
                res.GoodList.Add(part);
                s.Send(res);
            }
        }

        /// <summary>Unlocking takes the silver the bag's current size row names and moves the bag to its next row.</summary>
        [Answers(MID.BackPackUnLockGridReq)]
        void BagUnlockGrid(Session s, object req)
        {
            Bag_Type type = ((BackPackUnLockGridRequest)req).bagType;
            int level;
            if (!s.Player.GridLevels.TryGetValue(type, out level)) return;
            var row = Tables.Row("Bag_grid_numDef", level);
            if (row == null || row["next_id"] == "0") return;
            string[] cost = row["silver"].Split(',');
            if (cost.Length == 2 && !Take(s, Int(cost[0]), Int(cost[1]))) return;
            s.Player.GridLevels[type] = Int(row["next_id"]);
            s.Send(new BackPackUnLockGridResponse { bagType = type, level = s.Player.GridLevels[type] });
        }

        /// <summary>A chest to choose from: takes one and gives the chosen part of its BoxDef row.</summary>
        [Answers(MID.BackPackOptionalReq)]
        void BagOptional(Session s, object req)
        {
            var pick = (BackPackOptionalRequest)req;
            ItemAttribute box = s.Player.Bags[Bag_Type.Bag].FirstOrDefault(i => i.id == pick.itemModelId);
            var row = box == null ? null : Tables.Row("BoxDef", box.modelId);
            string[] chosen = row == null ? null : row["reward"].Split(';').Select(p => p.Split(',')).FirstOrDefault(c => c.Length > 2 && Int(c[1]) == pick.optionalItemId);
            if (chosen == null || !TakeItem(s, box.id, 1)) return;
            Give(s, Int(chosen[1]), Int(chosen[2]));
        }

        [Answers(MID.BackPackQualitySellListReq)]
        void BagQualitySellList(Session s, object req)
        {
            var res = new BackPackQualitySellListResponse();
            res.sellList.AddRange(s.Player.AutoSell.Select(q => new QualitySell { quality = q.Key, isAutoSell = q.Value }));
            s.Send(res);
        }

        [Answers(MID.BackPackQualitySellChangeReq)]
        void BagQualitySellChange(Session s, object req)
        {
            var change = (BackPackQualitySellChangeRequest)req;
            s.Player.AutoSell[change.quality] = change.isAutoSell;
            s.Send(new BackPackQualitySellChangeResponse());
        }

        /// <summary>One-key sell: every sellable piece of equipment of that quality in the bag (status 1), or
        /// nothing to sell (status 2).</summary>
        [Answers(MID.BackPackQualitySellReq)]
        void BagQualitySell(Session s, object req)
        {
            string quality = ((int)((BackPackQualitySellRequest)req).quality).ToString(CultureInfo.InvariantCulture);
            var items = s.Player.Bags[Bag_Type.Bag].Where(i =>
            {
                var def = Tables.Row("GoodsDef", i.modelId);
                return def != null && def["type"] == "1" && def["canSell"] == "1" && def["quality"] == quality;
            }).ToList();
            foreach (ItemAttribute item in items) Sell(s, item, item.count);
            s.Send(new BackPackQualitySellResponse { status = items.Count > 0 ? 1 : 2 });
        }
    
        /// <summary>Enhancing a slot takes the stones and silver (and the charm, when asked) its IntensifyDef row
        /// (id = level + 1) names, and raises it to the next row's level; one-key enhancing repeats that while the
        /// player can pay.</summary>
        [Answers(MID.IntensifyUpReq)]
        void IntensifyUp(Session s, object req)
        {
            var up = (IntensifyUpRequest)req;
            IntensifyOnce(s, up.equipPosType, up.is_talisman == 1);
        }

        [Answers(MID.IntensifyOnekeyUpReq)]
        void IntensifyOnekeyUp(Session s, object req)
        {
            var up = (IntensifyOnekeyUpRequest)req;
            while (IntensifyOnce(s, up.equipPosType, up.is_talisman == 1)) { }
        }

        bool IntensifyOnce(Session s, EquipPart slot, bool talisman)
        {
            int level;
            if (!s.Player.Intensify.TryGetValue(slot, out level)) return false;
            var row = Tables.Row("IntensifyDef", level + 1);
            var next = row == null ? null : Tables.Row("IntensifyDef", Int(row["next_id"]));
            if (next == null || !TakeAll(s, row["stone"], row["gold"], talisman ? row["talisman"] : null)) return false;
            s.Player.Intensify[slot] = Int(next["level"]);
            s.Send(new IntensifyUpResponse { status = 1, intensifyInfo = new IntensifyInfo { equipPosType = slot, intensifyLevel = s.Player.Intensify[slot] } });
            return true;
        }

        /// <summary>The whole-body enhancement (awaken) value: the lowest slot level.</summary>
        [Answers(MID.IntensifyLuckyReq)]
        void IntensifyLucky(Session s, object req)
        {
            s.Send(new IntensifyLuckyResponse { intensifyAwaken = s.Player.Intensify.Values.Min() });
        }
    
        /// <summary>Composing takes the materials the target's Goods_composeDef row lists, once per batch, and gives
        /// one target each.</summary>
        [Answers(MID.GoodsComposeReq)]
        void GoodsCompose(Session s, object req)
        {
            var compose = (GoodsComposeRequest)req;
            var row = Tables.Row("Goods_composeDef", compose.modelId);
            if (row == null || compose.num <= 0) return;
            string cost = string.Join(";", row["condition_id"].Split(',').GroupBy(id => id).Select(g => g.Key + "," + g.Count() * compose.num));
            if (!TakeAll(s, cost)) return;
            Give(s, compose.modelId, compose.num);
            s.Send(new GoodsComposeResponse { modelId = compose.modelId, num = compose.num });
        }

        /// <summary>Exchanging: num is the target amount; the rows named are spent in order (bound before paid),
        /// each source unit giving its row's rate.</summary>
        [Answers(MID.CurrencyExchangeReq)]
        void CurrencyExchange(Session s, object req)
        {
            var exchange = (CurrencyExchangeRequest)req;
            long left = exchange.num;
            foreach (int id in exchange.ids)
            {
                var row = Tables.Row("Currency_exchangeDef", id);
                int rate = row == null ? 0 : Int(row["exchangeRate"]);
                if (rate <= 0 || left <= 0) continue;
                long spend = Math.Min((left + rate - 1) / rate, s.Player.Count(Int(row["currencyOrgin"])));
                if (spend <= 0 || !Take(s, Int(row["currencyOrgin"]), spend)) continue;
                long got = Math.Min(spend * rate, left);
                Give(s, Int(row["currencyExchange"]), got);
                left -= got;
            }
        }
    
        /// <summary>Gems: type 1 sets the bag gem given into the socket given, 2 (an empty socket clicked) the first bag
        /// gem that fits the slot, 4 puts the gem given in place of the lowest-level one; 3 takes a socket's gem back
        /// to the bag. A gem fits the slots its Jewel_upDef row's pos lists.</summary>
        [Answers(MID.JewelInLayReq)]
        void JewelInLay(Session s, object req)
        {
            var inlay = (JewelInLayRequest)req;
            int[] sockets;
            if (!s.Player.Jewels.TryGetValue(inlay.equipPosType, out sockets)) return;
            Func<int, Dictionary<string, string>> up = modelId => Tables.Row("Jewel_upDef", modelId);
            Func<ItemAttribute, bool> fits = i => up(i.modelId) != null && up(i.modelId)["pos"].Split(',').Contains(((int)inlay.equipPosType).ToString(CultureInfo.InvariantCulture));
            int grid = inlay.type == 4 ? Array.IndexOf(sockets, sockets.OrderBy(m => m == 0 ? 0 : Int(up(m)["level"])).First()) : inlay.gridId;
            if (grid < 0 || grid >= sockets.Length) return;
            if (inlay.type == 3)
            {
                if (sockets[grid] == 0) return;
                Give(s, sockets[grid], 1);
                s.Send(new JewelInLayResponse { gridId = grid, equipPosType = inlay.equipPosType, type = 3 });
                sockets[grid] = 0;
                return;
            }
            ItemAttribute gem = s.Player.Bags[Bag_Type.Bag].FirstOrDefault(i => (inlay.type == 2 || i.id == inlay.itemId) && fits(i));
            if (gem == null || (inlay.type != 4 && sockets[grid] != 0)) return;
            int modelId = gem.modelId;
            long itemId = gem.id;
            if (!TakeItem(s, gem.id, 1)) return;
            if (sockets[grid] != 0) Give(s, sockets[grid], 1);
            sockets[grid] = modelId;
            s.Send(new JewelInLayResponse { itemId = itemId, gridId = grid, modelId = modelId, equipPosType = inlay.equipPosType, type = inlay.type });
        }
    }
}
