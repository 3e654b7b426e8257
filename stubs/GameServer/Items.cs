// Stand-in game server: the items group's answers (jobs 14-16: the bag and storage, equipment enhancement, re-roll,
// recast, refine and polish, gems, compose and currency exchange), built on the bags and currencies of Goods.cs. Costs
// and rewards come from the tables the client reads too (GoodsDef sell prices, BoxDef chests, Bag_grid_numDef sizes,
// ...); no odds, every try succeeds; a re-roll draws its values within the table's ranges.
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
        const int ErrorItemsCost = 15001, ErrorBagFull = 50010414;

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


        // The attributes a table row's "min,max" cells give, by column (Equip_base_attributeDef, Equip_attributeDef and
        // Equip_nirvana_attributeDef name them so).
        static readonly Dictionary<string, AttributeType> ItemsAttrColumns = new Dictionary<string, AttributeType>
        {
            { "hp", AttributeType.HP }, { "phy_attack", AttributeType.PHY_ATTACK }, { "magic_attack", AttributeType.MAGIC_ATTACK },
            { "phy_defence", AttributeType.PHY_DEFENCE }, { "phy_defense", AttributeType.PHY_DEFENCE },
            { "magic_defence", AttributeType.MAGIC_DEFENCE }, { "magic_defense", AttributeType.MAGIC_DEFENCE }, { "hit", AttributeType.HIT },
            { "dodge", AttributeType.DODGE }, { "crit", AttributeType.CRIT }, { "resist", AttributeType.RESIST }, { "hurt_add", AttributeType.HURT_ADD },
        };

        /// <summary>Draws a value in each "min,max" attribute cell of a table row (type, value, max).</summary>
        static List<Tuple<AttributeType, int, int>> ItemsRoll(string table, int id)
        {
            var row = Tables.Row(table, id);
            var rolled = new List<Tuple<AttributeType, int, int>>();
            if (row == null) return rolled;
            foreach (var column in ItemsAttrColumns.Where(c => row.ContainsKey(c.Key)))
            {
                string[] range = row[column.Key].Split(',');
                if (range.Length == 2) rolled.Add(Tuple.Create(column.Value, Random.Shared.Next(Int(range[0]), Int(range[1]) + 1), Int(range[1])));
            }
            return rolled;
        }

        /// <summary>A new piece of equipment: its base attributes drawn from its Equip_base_attributeDef row, its extra
        /// (recast) attributes from its Equip_attributeDef row.</summary>
        static EquipmentAttr NewEquipmentAttr(int modelId)
        {
            var attr = new EquipmentAttr();
            attr.baseAttr.AddRange(ItemsRoll("Equip_base_attributeDef", modelId).Select(a => new BaseAttr { type = a.Item1, attrValue = a.Item2 }));
            attr.additiveAttr.AddRange(ItemsRoll("Equip_attributeDef", modelId).Select(a => new AdditiveAttr { type = a.Item1, attrValue = a.Item2, attrMaxValue = a.Item3 }));
            return attr;
        }

        /// <summary>A piece of equipment the player holds (in a bag or worn), or null.</summary>
        static ItemAttribute ItemsEquipment(Player p, long itemId)
        {
            ItemAttribute item = p.Item(itemId) ?? p.Worn?.Values.FirstOrDefault(w => w.id == itemId);
            return item != null && item.equipmentAttr != null ? item : null;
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
            UseInWorld(s, item.modelId);
            for (int n = 0; n < use.amount; n++) GiveBox(s, item.modelId);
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
            // A polished piece pays GlobalDef 136's reward for its use level on top ("from,to_kind,goods id,count;...").
            if (item.equipmentAttr == null || item.equipmentAttr.nirvanaAttr.Count == 0) return;
            foreach (string[] band in (Tables.Row("GlobalDef", 136)?["value"] ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries).Select(b => b.Split('_')))
            {
                string[] levels = band[0].Split(','), cell = band[1].Split(',');
                if (Int(levels[0]) <= Int(def["uselevel"]) && Int(def["uselevel"]) <= Int(levels[1])) { Give(s, Int(cell[1]), Int(cell[2])); break; }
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
        /// the destination has room; what finds none stays, and the player is told the bag is full.</summary>
        [Answers(MID.BackPackTransferReq)]
        void BagTransfer(Session s, object req)
        {
            var move = (BackPackTransferRequest)req;
            if (move.orgin_type == move.dest_type || !s.Player.Bags.ContainsKey(move.orgin_type) || !s.Player.Bags.ContainsKey(move.dest_type)) return;
            bool full = false;
            foreach (ItemAttribute item in s.Player.Bags[move.orgin_type].Where(i => i.id == move.itemId || (move.itemId == 0 && move.orgin_type == Bag_Type.Bag_Temp)).ToList())
            {
                if (!HasRoom(s.Player, move.dest_type, item)) { full = true; continue; }
                s.Player.Bags[move.orgin_type].Remove(item);
                var removed = new BackPackRemoveResponse { bagType = move.orgin_type };
                removed.GoodIDList.Add(item.id);
                s.Send(removed);
                Put(s, move.dest_type, item);
            }
            if (full) Error(s, ErrorBagFull);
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
                ToBag(s, new ItemAttribute { id = ++m_nextItem, modelId = item.modelId, count = split.Amount, bind = item.bind, playerId = s.Player.Id });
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
        /// player can pay; then the attributes go again (the worn piece's share rises). What the player cannot pay (the
        /// charm of a lucky enhancement: the client checks the rest) is refused.</summary>
        [Answers(MID.IntensifyUpReq)]
        void IntensifyUp(Session s, object req)
        {
            var up = (IntensifyUpRequest)req;
            if (!IntensifyOnce(s, up.equipPosType, up.is_talisman == 1)) Error(s, ErrorItemsCost);
            else SendAttributes(s);
        }

        [Answers(MID.IntensifyOnekeyUpReq)]
        void IntensifyOnekeyUp(Session s, object req)
        {
            var up = (IntensifyOnekeyUpRequest)req;
            int times = 0;
            while (IntensifyOnce(s, up.equipPosType, up.is_talisman == 1)) times++;
            if (times == 0) Error(s, ErrorItemsCost);
            else SendAttributes(s);
        }

        bool IntensifyOnce(Session s, EquipPart slot, bool talisman)
        {
            int level;
            if (!s.Player.Intensify.TryGetValue(slot, out level)) return false;
            var row = Tables.Row("IntensifyDef", level + 1);
            var next = row == null ? null : Tables.Row("IntensifyDef", Int(row["next_id"]));
            if (next == null || !TakeAll(s, row["stone"] + ";" + row["gold"] + ";" + (talisman ? row["talisman"] : null))) return false;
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
            if (row == null) return;
            string cost = string.Join(";", row["condition_id"].Split(',').GroupBy(id => id).Select(g => g.Key + "," + g.Count() * compose.num));
            if (compose.num <= 0 || !TakeAll(s, cost)) { Error(s, ErrorGrowthCost); return; }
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
        /// to the bag. A gem fits the slots its Jewel_upDef row's pos lists. A change sends the attributes again.</summary>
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
                SendAttributes(s);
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
            SendAttributes(s);
        }

        /// <summary>Re-roll: takes the re-roll material and currency of the item's Equip_base_attributeDef row and draws
        /// new base attributes, kept unsaved until saved.</summary>
        [Answers(MID.EquipmentClearReq)]
        void EquipmentClear(Session s, object req)
        {
            ItemAttribute item = ItemsEquipment(s.Player, ((EquipmentClearRequest)req).itemId);
            var row = item == null ? null : Tables.Row("Equip_base_attributeDef", item.modelId);
            if (row == null || !TakeAll(s, row["clear_stuff"] + ";" + row["clear_currency"])) return;
            item.equipmentAttr.baseAttrNotSave.Clear();
            item.equipmentAttr.baseAttrNotSave.AddRange(ItemsRoll("Equip_base_attributeDef", item.modelId).Select(a => new BaseAttr { type = a.Item1, attrValue = a.Item2 }));
            var res = new EquipmentClearResponse { itemId = item.id, modelId = item.modelId };
            res.baseAttrNotSave.AddRange(item.equipmentAttr.baseAttrNotSave);
            s.Send(res);
        }

        [Answers(MID.EquipmentClearSaveReq)]
        void EquipmentClearSave(Session s, object req)
        {
            ItemAttribute item = ItemsEquipment(s.Player, ((EquipmentClearSaveRequest)req).itemId);
            if (item == null || item.equipmentAttr.baseAttrNotSave.Count == 0) return;
            item.equipmentAttr.baseAttr.Clear();
            item.equipmentAttr.baseAttr.AddRange(item.equipmentAttr.baseAttrNotSave);
            item.equipmentAttr.baseAttrNotSave.Clear();
            s.Send(new EquipmentClearSaveResponse { itemId = item.id, modelId = item.modelId });
        }

        /// <summary>Recast: takes the GlobalDef 21 material of the tier its locked extra attributes count ("kind,goods
        /// id,count" per tier) and the GlobalDef 24 currency, and draws new values (up to each one's maximum) for the
        /// unlocked extra attributes; the locked ones stay. Unsaved until saved.</summary>
        [Answers(MID.EquipmentRecastReq)]
        void EquipmentRecast(Session s, object req)
        {
            ItemAttribute item = ItemsEquipment(s.Player, ((EquipmentRecastRequest)req).itemId);
            if (item == null || item.equipmentAttr.additiveAttr.Count == 0) return;
            string[] tiers = (Tables.Row("GlobalDef", 21)?["value"] ?? "").Split(';');
            string[] tier = tiers[Math.Min(item.equipmentAttr.additiveAttr.Count(a => a.isLock == 1), tiers.Length - 1)].Split(',');
            if (tier.Length < 3 || !TakeAll(s, tier[1] + "," + tier[2] + ";" + Tables.Row("GlobalDef", 24)?["value"])) return;
            item.equipmentAttr.additiveAttrNotSave.Clear();
            item.equipmentAttr.additiveAttrNotSave.AddRange(item.equipmentAttr.additiveAttr.Select(a => new AdditiveAttr
            {
                type = a.type, isLock = a.isLock, attrMaxValue = a.attrMaxValue, attrValue = a.isLock == 1 ? a.attrValue : Random.Shared.Next(1, a.attrMaxValue + 1),
            }));
            var res = new EquipmentRecastResponse { itemId = item.id, modelId = item.modelId };
            res.additiveAttrNotSave.AddRange(item.equipmentAttr.additiveAttrNotSave);
            s.Send(res);
        }

        [Answers(MID.EquipmentRecastSaveReq)]
        void EquipmentRecastSave(Session s, object req)
        {
            ItemAttribute item = ItemsEquipment(s.Player, ((EquipmentRecastSaveRequest)req).itemId);
            if (item == null || item.equipmentAttr.additiveAttrNotSave.Count == 0) return;
            item.equipmentAttr.additiveAttr.Clear();
            item.equipmentAttr.additiveAttr.AddRange(item.equipmentAttr.additiveAttrNotSave);
            item.equipmentAttr.additiveAttrNotSave.Clear();
            s.Send(new EquipmentRecastSaveResponse { itemId = item.id, modelId = item.modelId });
        }

        /// <summary>Locks (type 1) or unlocks (0) an extra attribute, so a recast keeps it.</summary>
        [Answers(MID.EquipmentRecastLockReq)]
        void EquipmentRecastLock(Session s, object req)
        {
            var lockReq = (EquipmentRecastLockRequest)req;
            ItemAttribute item = ItemsEquipment(s.Player, lockReq.itemId);
            if (item == null || lockReq.attrIndex < 0 || lockReq.attrIndex >= item.equipmentAttr.additiveAttr.Count) return;
            item.equipmentAttr.additiveAttr[lockReq.attrIndex].isLock = lockReq.type;
            s.Send(new EquipmentRecastLockResponse { itemId = item.id, modelId = item.modelId, attrIndex = lockReq.attrIndex, type = lockReq.type });
        }

        /// <summary>Refine: the material equipment is used up, with the GlobalDef 50 currency (and the GlobalDef 51 stones
        /// when asked), and the item goes one refine level up, to the last level GlobalDef 48 names.</summary>
        [Answers(MID.EquipmentRefineReq)]
        void EquipmentRefine(Session s, object req)
        {
            var refine = (EquipmentRefineRequest)req;
            ItemAttribute item = ItemsEquipment(s.Player, refine.itemId), material = ItemsEquipment(s.Player, refine.denseItemId);
            int top = (Tables.Row("GlobalDef", 48)?["value"] ?? "").Split(';').Max(l => Int(l.Split(',')[0]));
            string stones = refine.isDense == 1 ? (Tables.Row("GlobalDef", 51)?["value"] ?? "").Split(';').Last() : null;
            if (item == null || material == null || material == item || item.equipmentAttr.refineLevel >= top
                || !TakeAll(s, Tables.Row("GlobalDef", 50)?["value"] + ";" + stones) || !TakeItem(s, material.id, 1)) return;
            int old = item.equipmentAttr.refineLevel++;
            s.Send(new EquipmentRefineResponse { itemId = item.id, modelId = item.modelId, refineLevel = item.equipmentAttr.refineLevel, refineLevelOld = old });
        }

        /// <summary>Polish (nirvana): takes the Equip_nirvana_costDef costs of the item's level and draws its polish
        /// attributes from its Equip_nirvana_attributeDef row, kept unsaved until saved.</summary>
        [Answers(MID.EquipmentNirvanaReq)]
        void EquipmentNirvana(Session s, object req)
        {
            ItemAttribute item = ItemsEquipment(s.Player, ((EquipmentNirvanaRequest)req).itemId);
            int level = item == null ? 0 : Int(Tables.Row("GoodsDef", item.modelId)?["uselevel"]);
            var cost = Tables.Rows("Equip_nirvana_costDef")
                .FirstOrDefault(r => Int(r["equip_level_floor"]) <= level && level <= Int(r["equip_level_up"])) ?? Tables.Row("Equip_nirvana_costDef", 1);
            if (item == null || cost == null || !TakeAll(s, cost["cost_stuff"] + ";" + cost["cost_currency"])) return;
            item.equipmentAttr.nirvanaAttrNotSave.Clear();
            item.equipmentAttr.nirvanaAttrNotSave.AddRange(ItemsRoll("Equip_nirvana_attributeDef", item.modelId).Select(a => new NirvanaAttr { type = a.Item1, attrValue = a.Item2 }));
            var res = new EquipmentNirvanaResponse { status = 1, itemId = item.id, modelId = item.modelId };
            res.nirvanaAttr.AddRange(item.equipmentAttr.nirvanaAttrNotSave);
            s.Send(res);
        }

        [Answers(MID.EquipmentNirvanaSaveReq)]
        void EquipmentNirvanaSave(Session s, object req)
        {
            ItemAttribute item = ItemsEquipment(s.Player, ((EquipmentNirvanaSaveRequest)req).itemId);
            if (item == null || item.equipmentAttr.nirvanaAttrNotSave.Count == 0) return;
            item.equipmentAttr.nirvanaAttr.Clear();
            item.equipmentAttr.nirvanaAttr.AddRange(item.equipmentAttr.nirvanaAttrNotSave);
            item.equipmentAttr.nirvanaAttrNotSave.Clear();
            s.Send(new EquipmentNirvanaSaveResponse { itemId = item.id, modelId = item.modelId });
        }

        /// <summary>Gem level-up: the socket's gem becomes its Jewel_upDef next level; the bag gems named are used up and
        /// the units bought are paid at their shop price (Shop_scoreDef of the goods' shop_goods_id). The attributes
        /// follow.</summary>
        [Answers(MID.JewelUpReq)]
        void JewelUp(Session s, object req)
        {
            var up = (JewelUpRequest)req;
            int[] sockets;
            if (!s.Player.Jewels.TryGetValue(up.equipPosType, out sockets) || up.gridId < 0 || up.gridId >= sockets.Length || sockets[up.gridId] != up.modelId) return;
            int next = Int(Tables.Row("Jewel_upDef", up.modelId)?["nextid"]);
            var costs = up.goodsIdNum.Select(g => g.modelId + "," + g.num).ToList();
            foreach (GoodsIdNum buy in up.goodsIdNumBuy)
            {
                var shop = Tables.Row("Shop_scoreDef", Int(Tables.Row("GoodsDef", buy.modelId)?["shop_goods_id"]));
                if (shop == null) return;
                costs.Add(shop["cost_itemID"] + "," + (long)Int(shop["goods_price_current"]) * buy.num);
            }
            if (next == 0 || !TakeAll(s, string.Join(";", costs))) return;
            sockets[up.gridId] = next;
            s.Send(new JewelUpResponse { equipPosType = (int)up.equipPosType, gridId = up.gridId, modelId = next });
            SendAttributes(s);
        }
    }
}
