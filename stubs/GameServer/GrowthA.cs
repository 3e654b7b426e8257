// Stand-in game server: the answers of the character-growth jobs 5-9 (character sheet, skills and talents, realm and
// cultivation path, five-element spirits, xiuyuan essence), each built from the request and the player's state kept
// here. Costs are taken from the goods of Goods.cs; the client's own checks refuse what it can tell is short.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class Player
    {
        // Job 5: the worn gear by slot (null until the character first enters: then it wears its career's level-1
        // weapon), the head frames it owns (a new character owns the first) and the one it shows (its icon).
        public Dictionary<EquipPart, ItemAttribute> Worn;
        public readonly List<int> HeadFrames = new List<int>();
        public string HeadFrame = string.Empty;
        // Job 6: skill levels by skill id (a skill not here is at level 1), the hotkey order the player set (skill ids),
        // the talent tree (position -> SkilltalentDef row), the talent points spent since the last reset, the free
        // resets left and the talent points bought.
        public readonly Dictionary<int, int> SkillLevels = new Dictionary<int, int>();
        public List<int> Hotkeys;
        public Dictionary<int, int> Talents;
        public long TalentPointsSpent;
        public int FreeTalentResets = 1, TalentPointsBought;
        // Job 7: the realms crossed, broken through, rewarded and bought (BoundaryDef ids), and the cultivation lines
        // (XiuzhenDef row -> exp; null until first asked: then the first row of each line at 0).
        public readonly HashSet<int> RealmsCrossed = new HashSet<int>(), RealmsBroken = new HashSet<int>(), RealmRewards = new HashSet<int>(), RealmRewardsBought = new HashSet<int>();
        public Dictionary<int, int> XiuZhenLines;
    }

    public partial class World
    {
        const int TalentPoint = (int)Currency_Type.TalentPoint;

        /// <summary>What the growth jobs hold from world entry on without asking (World.EnterMap): the learned skills with
        /// their levels and hotkeys, and the talent tree.</summary>
        void SendGrowth(Session s)
        {
            Player p = s.Player;
            // The learned skills: the level-1 SkillDef rows of the player's career and sex (skill id = career * 10000 +
            // sex * 1000 + slot * 10 + 1) that go on the bar, in hotkey order.
            var skills = Tables.Rows("SkillDef").Where(r => r["level"] == "1" && int.Parse(r["skillId"]) / 1000 == p.Job * 10 + p.Sex
                && int.Parse(r["hotkey"]) >= 0).OrderBy(r => int.Parse(r["hotkey"])).Select(r => int.Parse(r["skillId"])).ToList();
            var learned = new ResLearnSkillMessage();
            learned.skillInfo.AddRange(skills.Select(id => new SkillInfo { skillID = id, level = p.SkillLevels.GetValueOrDefault(id, 1) }));
            s.Send(learned);
            SendHotkeys(s, p.Hotkeys ?? skills);
            if (p.Talents == null) ResetTalents(p);
            SendTalents(s);
        }

        void SendHotkeys(Session s, List<int> skills)
        {
            var res = new ResPlayerHotkeyOneMessage();
            res.hotKey.AddRange(skills.Select((id, i) => new HotKey { key = i, value = id }));
            s.Send(res);
        }

        // ---- Job 6: skills and talents ----

        /// <summary>Type 1 raises the skill one level, type 2 as many as the player's level and silver allow; each level
        /// costs what its SkillDef row asks (needMoney "goods,count") and needs the player level it names.</summary>
        [Answers(MID.ReqLearnSkillUpLevel)]
        void SkillUpLevel(Session s, object req)
        {
            var r = (ReqLearnSkillUpLevelMessage)req;
            Player p = s.Player;
            int id = r.skillInfo.skillID, level = p.SkillLevels.GetValueOrDefault(id, 1), was = level;
            for (var next = Tables.Row("SkillDef", id * 100L + level + 1); next != null; next = Tables.Row("SkillDef", id * 100L + level + 1))
            {
                string[] cost = next["needMoney"].Split(',');
                if (int.Parse(next["needLevel"]) > p.Level || (cost.Length == 2 && !Take(s, int.Parse(cost[0]), long.Parse(cost[1])))) break;
                level++;
                if (r.type != 2) break;
            }
            if (level == was) return;
            p.SkillLevels[id] = level;
            var res = new ResLearnSkillUpLevelMessage { personId = p.Id };
            res.skillInfo.Add(new SkillInfo { skillID = id, level = level });
            s.Send(res);
        }

        /// <summary>The order the player set on the bar.</summary>
        [Answers(MID.ReqPlayerHotkey)]
        void PlayerHotkey(Session s, object req)
        {
            s.Player.Hotkeys = ((ReqPlayerHotkeyMessage)req).hotKey.OrderBy(k => k.key).Select(k => k.value).ToList();
            SendHotkeys(s, s.Player.Hotkeys);
        }

        /// <summary>Every talent of the player's career back at its level-0 row.</summary>
        static void ResetTalents(Player p)
        {
            p.Talents = Tables.Rows("SkilltalentDef").Where(r => r["career"] == p.Job.ToString() && r["level"] == "0")
                .ToDictionary(r => int.Parse(r["position"]), r => int.Parse(r["id"]));
        }

        void SendTalents(Session s)
        {
            var res = new ResTalentNodeListMessage { skillTalentReset = s.Player.FreeTalentResets };
            res.node_list.AddRange(s.Player.Talents.Select(t => new TalentNode { position = t.Key, configId = t.Value }));
            s.Send(res);
        }

        /// <summary>A talent goes one level up for what its row asks (practice: talent points, money); result 0 when the
        /// player has less.</summary>
        [Answers(MID.ReqTalentNodeLevelup)]
        void TalentNodeLevelup(Session s, object req)
        {
            Player p = s.Player;
            int position = ((ReqTalentNodeLevelupMessage)req).position, id;
            var row = p.Talents.TryGetValue(position, out id) ? Tables.Row("SkilltalentDef", id) : null;
            var next = row == null ? null : Tables.Rows("SkilltalentDef").FirstOrDefault(r => r["career"] == row["career"] && r["position"] == row["position"]
                && int.Parse(r["level"]) == int.Parse(row["level"]) + 1);
            string[] practice = row == null ? null : row["practice"].Split(','), money = row == null ? null : row["money"].Split(',');
            if (next == null || p.Count(int.Parse(practice[0])) < long.Parse(practice[1]) || p.Count(int.Parse(money[0])) < long.Parse(money[1]))
            {
                s.Send(new ResTalentNodeLevelupResultMessage { result = 0 });
                return;
            }
            Take(s, int.Parse(practice[0]), long.Parse(practice[1]));
            Take(s, int.Parse(money[0]), long.Parse(money[1]));
            if (int.Parse(practice[0]) == TalentPoint) p.TalentPointsSpent += long.Parse(practice[1]);
            p.Talents[position] = int.Parse(next["id"]);
            s.Send(new ResTalentNodeLevelupMessage { node = new TalentNode { position = position, configId = p.Talents[position] } });
        }

        /// <summary>Type 1 buys a talent point for silver: the n-th purchase costs what SkilltalentpriceDef row n asks
        /// (price_silver "goods,count"); result 0 past the last row or when the player has less.</summary>
        [Answers(MID.ReqTalentPointBuy)]
        void TalentPointBuy(Session s, object req)
        {
            Player p = s.Player;
            var row = Tables.Row("SkilltalentpriceDef", p.TalentPointsBought + 1);
            string[] price = row == null ? null : row[((ReqTalentPointBuyMessage)req).type == 1 ? "price_silver" : "price_item"].Split(',');
            bool paid = price != null && price.Length == 2 && Take(s, int.Parse(price[0]), long.Parse(price[1]));
            if (paid)
            {
                p.TalentPointsBought++;
                Give(s, TalentPoint, 1);
            }
            s.Send(new ResTalentPointBuyResultMessage { result = paid ? 1 : 0 });
        }

        /// <summary>Every talent back to level 0 and the talent points spent on them back; free while the player has free
        /// resets, else for the reset item GlobalDef 39 names ("goods,count").</summary>
        [Answers(MID.ReqTalentReset)]
        void TalentReset(Session s, object req)
        {
            Player p = s.Player;
            string[] item = Tables.Row("GlobalDef", 39)["value"].Split(',');
            bool done = p.FreeTalentResets > 0 || Take(s, int.Parse(item[0]), long.Parse(item[1]));
            if (done)
            {
                if (p.FreeTalentResets > 0) p.FreeTalentResets--;
                ResetTalents(p);
                if (p.TalentPointsSpent > 0) Give(s, TalentPoint, p.TalentPointsSpent);
                p.TalentPointsSpent = 0;
                SendTalents(s);
            }
            s.Send(new ResTalentResetResultMessage { result = done ? 1 : 0 });
        }

        // ---- Job 7: realm and cultivation path ----

        /// <summary>Every realm in id order: the first is open, each next one once the one before is broken through.
        /// Condition type 1 is the player's level.</summary>
        [Answers(MID.BoundaryListReq)]
        void BoundaryList(Session s, object req)
        {
            Player p = s.Player;
            var res = new BoundaryListResponse();
            foreach (var r in Tables.Rows("BoundaryDef").OrderBy(r => int.Parse(r["id"])))
            {
                int id = int.Parse(r["id"]);
                var b = new Boundary
                {
                    id = id, isOpen = id == 1 || p.RealmsBroken.Contains(id - 1) ? 1 : 0, isCross = p.RealmsCrossed.Contains(id) ? 1 : 0,
                    isBreak = p.RealmsBroken.Contains(id) ? 1 : 0, isGetReward = p.RealmRewards.Contains(id) ? 1 : 0, isGetRewardBuy = p.RealmRewardsBought.Contains(id) ? 1 : 0,
                };
                b.condition.Add(new BoundaryCondition { type = 1, num = p.Level });
                res.boundary.Add(b);
            }
            s.Send(res);
        }

        /// <summary>An open realm whose conditions ("type,?,target,label;...") the player meets is crossed (id 0: not
        /// met). The trial instance a row may name is not run here: a row names none, and meeting the conditions crosses.</summary>
        [Answers(MID.BoundaryCrossConditionReq)]
        void BoundaryCross(Session s, object req)
        {
            Player p = s.Player;
            int id = ((BoundaryCrossConditionRequest)req).id;
            var row = Tables.Row("BoundaryDef", id);
            bool open = id == 1 || p.RealmsBroken.Contains(id - 1);
            bool met = row != null && open && row["condition"].Split(';').Select(c => c.Split(',')).All(c => c[0] != "1" || p.Level >= int.Parse(c[2]));
            s.Send(new BoundaryCrossConditionResponse { id = met ? id : 0 });
            if (!met) return;
            p.RealmsCrossed.Add(id);
            s.Send(new BoundaryCrossResponse { id = id, isCross = 1 });
        }

        [Answers(MID.BoundaryBreakThroughReq)]
        void BoundaryBreak(Session s, object req)
        {
            int id = ((BoundaryBreakThroughRequest)req).id;
            if (!s.Player.RealmsCrossed.Contains(id) || !s.Player.RealmsBroken.Add(id)) return;
            s.Send(new BoundaryBreakThroughResponse { id = id });
        }

        /// <summary>The box a realm row names ("?,box id") for breaking through, once.</summary>
        [Answers(MID.BoundaryGetRewardReq, typeof(BoundaryBreakThroughRequest))]
        void BoundaryReward(Session s, object req)
        {
            int id = ((BoundaryBreakThroughRequest)req).id;
            if (!s.Player.RealmsBroken.Contains(id) || !s.Player.RealmRewards.Add(id)) return;
            GiveBox(s, Tables.Row("BoundaryDef", id)["reward"]);
            s.Send(new BoundaryGetRewardResponse { id = id });
        }

        /// <summary>The realm's bought box (rewardBuy) for its price (rewardBuyCosts "goods,count"), once, after the
        /// breakthrough.</summary>
        [Answers(MID.BoundaryGetRewardBuyReq)]
        void BoundaryRewardBuy(Session s, object req)
        {
            int id = ((BoundaryGetRewardBuyRequest)req).id;
            var row = Tables.Row("BoundaryDef", id);
            string[] cost = row == null ? null : row["rewardBuyCosts"].Split(',');
            if (cost == null || !s.Player.RealmsBroken.Contains(id) || s.Player.RealmRewardsBought.Contains(id) || !Take(s, int.Parse(cost[0]), long.Parse(cost[1]))) return;
            s.Player.RealmRewardsBought.Add(id);
            GiveBox(s, row["rewardBuy"]);
            s.Send(new BoundaryGetRewardBuyResponse { id = id });
        }

        /// <summary>Grants the goods of the box named by "?,box id": its reward "?,goods,count;...".</summary>
        void GiveBox(Session s, string boxRef)
        {
            var box = Tables.Row("BoxDef", int.Parse(boxRef.Split(',')[1]));
            foreach (string[] g in box["reward"].Split(';').Select(g => g.Split(',')))
                Give(s, int.Parse(g[1]), long.Parse(g[2]));
        }

        /// <summary>The cultivation lines: a new player is at the first row (one no row leads to) of each, with no exp.</summary>
        [Answers(MID.XiuZhenListReq)]
        void XiuZhenList(Session s, object req)
        {
            Player p = s.Player;
            if (p.XiuZhenLines == null)
            {
                var rows = Tables.Rows("XiuzhenDef");
                p.XiuZhenLines = rows.Where(r => !rows.Any(o => o["next_id"] == r["id"])).ToDictionary(r => int.Parse(r["id"]), r => 0);
            }
            var res = new XiuZhenListResponse();
            res.xiuZhen.AddRange(p.XiuZhenLines.Select(x => new XiuZhen { modelId = x.Key, exp = x.Value }));
            s.Send(res);
        }

        /// <summary>Pays the row's currency_cost for its currency_exp; full exp moves the line to its next row once the
        /// player's realm reaches that row's boundray_level.</summary>
        [Answers(MID.XiuZhenReq)]
        void XiuZhenUp(Session s, object req)
        {
            Player p = s.Player;
            int id = ((XiuZhenRequest)req).modelId, exp = 0;
            var row = p.XiuZhenLines != null && p.XiuZhenLines.TryGetValue(id, out exp) ? Tables.Row("XiuzhenDef", id) : null;
            string[] cost = row == null ? null : row["currency_cost"].Split(',');
            if (row == null || !Take(s, int.Parse(cost[0]), long.Parse(cost[1]))) return;
            int next = int.Parse(row["next_id"]), full = int.Parse(row["exp"]);
            int realm = p.RealmsBroken.Select(b => int.Parse(Tables.Row("BoundaryDef", b)["level"])).DefaultIfEmpty(0).Max();
            exp = Math.Min(exp + int.Parse(row["currency_exp"]), full);
            p.XiuZhenLines.Remove(id);
            if (exp >= full && next != 0 && int.Parse(Tables.Row("XiuzhenDef", next)["boundray_level"]) <= realm)
                p.XiuZhenLines[next] = exp - full;
            else
                p.XiuZhenLines[id] = exp;
            var now = p.XiuZhenLines.First(x => x.Key == id || x.Key == next);
            s.Send(new XiuZhenResponse { modelId = id, xiuZhen = new XiuZhen { modelId = now.Key, exp = now.Value } });
        }

        // ---- Job 5: character sheet ----

        /// <summary>The worn gear and the head frame in the player's info (World.Select); a new character is dressed first.</summary>
        void FillGrowth(object attr, Player p)
        {
            if (p.Worn == null)
            {
                p.Worn = new Dictionary<EquipPart, ItemAttribute>();
                var weapon = Tables.Rows("GoodsDef").FirstOrDefault(r => r["type"] == "1" && r["subType"] == "0" && r["uselevel"] == "1" && r["career"] == p.Job.ToString());
                if (weapon != null)
                    p.Worn[EquipPart.Weapon] = new ItemAttribute { id = ++m_nextItem, modelId = int.Parse(weapon["id"]), count = 1, playerId = p.Id, equipmentAttr = new EquipmentAttr() };
                var frame = Tables.Rows("HeadborderDef").FirstOrDefault();
                if (frame != null) p.HeadFrames.Add(int.Parse(frame["id"]));
            }
            var a = (PlayerAttribute)attr;
            a.headFrame = p.HeadFrame;
            foreach (var w in p.Worn)
                a.equipment.Add(new Equipment { itemId = w.Value.id, playerId = p.Id, modelId = w.Value.modelId, equipPosType = w.Key, equipmentAttr = w.Value.equipmentAttr });
        }

        /// <summary>Type 1 wears a bag item in its goods' slot (what was worn there goes back to the bag); type 2 takes
        /// a worn item off into the bag.</summary>
        [Answers(MID.EquipmentChangeReq)]
        void EquipmentChange(Session s, object req)
        {
            var r = (EquipmentChangeRequest)req;
            Player p = s.Player;
            List<ItemAttribute> bag = p.Bags[Bag_Type.Bag];
            if (r.type == 1)
            {
                ItemAttribute item = bag.FirstOrDefault(i => i.id == r.EquipID);
                var def = item == null ? null : Tables.Row("GoodsDef", item.modelId);
                if (def == null || def["type"] != "1") return;
                var slot = (EquipPart)int.Parse(def["subType"]);
                ItemAttribute old;
                p.Worn.TryGetValue(slot, out old);
                s.Send(new EquipmentChangeResponse { Status = old == null ? 1 : 2, EquipID = item.id, EquipPosType = slot, isBind = item.bind, fromTips = r.fromTips });
                p.Worn[slot] = item;
                bag.Remove(item);
                var removed = new BackPackRemoveResponse { bagType = Bag_Type.Bag };
                removed.GoodIDList.Add(item.id);
                s.Send(removed);
                if (old != null) ToBag(s, old);
            }
            else if (r.type == 2)
            {
                var worn = p.Worn.FirstOrDefault(w => w.Value.id == r.EquipID);
                if (worn.Value == null) return;
                p.Worn.Remove(worn.Key);
                s.Send(new EquipmentChangeResponse { Status = 3, EquipID = worn.Value.id, EquipPosType = worn.Key });
                ToBag(s, worn.Value);
            }
        }

        void ToBag(Session s, ItemAttribute item)
        {
            s.Player.Bags[Bag_Type.Bag].Add(item);
            var res = new BackPackAddResponse { bagType = Bag_Type.Bag, playerId = s.Player.Id };
            res.GoodList.Add(item);
            s.Send(res);
        }

        /// <summary>The player's new name (status 1), unless another character on the server has it (status 0).</summary>
        [Answers(MID.GoodsNameChangeReq)]
        void NameChange(Session s, object req)
        {
            var r = (GoodsNameChangeRequest)req;
            var res = new GoodsNameChangeResponse { type = r.type, name = r.name, petId = r.petId };
            bool taken = m_accounts.Values.Any(a => a.Players.Any(p => p.Name == r.name && p.ServerId == s.ServerId));
            if (r.type == NameChange_Type.PLAYER_NAME && r.name.Length > 0 && !taken)
            {
                s.Player.Name = r.name;
                res.status = 1;
            }
            s.Send(res);
        }

        [Answers(MID.ReqHeadFrameList)]
        void HeadFrameList(Session s, object req)
        {
            var res = new ResHeadFrameListMessage();
            res.headFrameID.AddRange(s.Player.HeadFrames);
            s.Send(res);
        }

        /// <summary>Shows an owned frame, named by its icon.</summary>
        [Answers(MID.ReqHeadFrameChange)]
        void HeadFrameChange(Session s, object req)
        {
            var r = (ReqHeadFrameChangeMessage)req;
            if (!s.Player.HeadFrames.Any(id => Tables.Row("HeadborderDef", id)["icon"] == r.headFrame)) return;
            s.Player.HeadFrame = r.headFrame;
            s.Send(new ResHeadFrameChangeMessage { type = r.type, headFrame = r.headFrame });
        }
    }
}
