// Stand-in game server: the answers of the character-growth jobs 5-9 (character sheet, skills and talents, realm and
// cultivation path, five-element spirits, xiuyuan essence), each built from the request and the player's state kept
// here. Costs are taken from the goods of Goods.cs; the client's own checks refuse what it can tell is short.
using System;
using System.Collections.Generic;
using System.Globalization;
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
        // Job 8: the summoned spirits on the field, the spirit pack, the element realm holes (element -> six holes, each a
        // RealmDef row and the spirit in it; made at first ask), the summon row in use and the summons made.
        public readonly List<FiveSpirit> SpiritField = new List<FiveSpirit>(), SpiritPack = new List<FiveSpirit>();
        public readonly Dictionary<int, List<RealmPos>> SpiritHoles = new Dictionary<int, List<RealmPos>>();
        public int SummonId, Summons;
        // Job 9: the yuan pack, the hole exp of each element's six holes, each element's Yuan_levelDef row, and the melt
        // (Yuan_meltDef row, exp).
        public readonly List<LingYuan> YuanPack = new List<LingYuan>();
        public readonly Dictionary<int, int[]> YuanHoles = Enumerable.Range(1, 5).ToDictionary(e => e, e => new int[6]);
        public readonly Dictionary<int, int> YuanLevels = Enumerable.Range(1, 5).ToDictionary(e => e, e => e * 100000 + 1);
        public LingYuanMelt YuanMelt = new LingYuanMelt { modelId = 100 };

        /// <summary>The attributes of the worn gear, type and value: each piece's saved ones (base and extra), what its
        /// slot's enhancement level gives it and the gems in its slot (Jewel_upDef jewel_attr), as the enhance and stone
        /// pages show them.</summary>
        public IEnumerable<Tuple<AttributeType, int>> WornAttributes()
        {
            return (Worn ?? new Dictionary<EquipPart, ItemAttribute>()).Where(w => w.Value.equipmentAttr != null).SelectMany(w =>
                w.Value.equipmentAttr.baseAttr.Select(a => Tuple.Create(a.type, a.attrValue)).Concat(w.Value.equipmentAttr.additiveAttr.Select(a => Tuple.Create(a.type, a.attrValue)))
                .Concat(IntensifyAttributes(w.Value.modelId, Intensify[w.Key])).Concat(Jewels[w.Key].Where(m => m != 0).SelectMany(m => Attributes(Tables.Row("Jewel_upDef", m)?["jewel_attr"]))));
        }

        /// <summary>What an enhancement level gives a piece, as the enhance page reckons it: for each "type_ratio" of the
        /// IntensifyRatioDef row of its career and sub type (career * 1000 + subType), the GlobalDef 168 base of the type
        /// (its first) times the ratio times the level's IntensifyDef addition (ten-thousandths), rounded up.</summary>
        static IEnumerable<Tuple<AttributeType, int>> IntensifyAttributes(int modelId, int level)
        {
            var goods = Tables.Row("GoodsDef", modelId);
            var ratio = goods == null ? null : Tables.Row("IntensifyRatioDef", int.Parse(goods["career"]) * 1000 + int.Parse(goods["subType"]));
            var intensify = Tables.Row("IntensifyDef", level + 1);
            if (level <= 0 || ratio == null || intensify == null) return new Tuple<AttributeType, int>[0];
            var bases = Attributes(Tables.Row("GlobalDef", 168)?["value"]).GroupBy(a => a.Item1).ToDictionary(g => g.Key, g => g.First().Item2);
            float addition = int.Parse(intensify["addition"]) / 10000.0f;
            return ratio["attribute"].Split(',').Select(a => a.Split('_')).Select(a => Tuple.Create((AttributeType)int.Parse(a[0]), float.Parse(a[1], CultureInfo.InvariantCulture)))
                .Where(a => bases.ContainsKey(a.Item1)).Select(a => Tuple.Create(a.Item1, (int)Math.Ceiling(bases[a.Item1] * a.Item2 * addition)));
        }

        /// <summary>The attributes of the realm and the cultivation lines ("type_value,..."): the row of the highest realm
        /// broken through (the current realm) and the row each line is at (its panel's bonus).</summary>
        public IEnumerable<Tuple<AttributeType, int>> GrowthAttributes()
        {
            var realm = RealmsBroken.Select(id => Tables.Row("BoundaryDef", id)).OrderBy(r => int.Parse(r["level"])).LastOrDefault();
            var attrs = (XiuZhenLines ?? new Dictionary<int, int>()).Keys.Select(id => Tables.Row("XiuzhenDef", id)["attr"]);
            return attrs.Concat(realm == null ? new string[0] : new[] { realm["attr"] }).SelectMany(Attributes);
        }

        /// <summary>The attributes of a table cell "type_value,...", type and value.</summary>
        public static IEnumerable<Tuple<AttributeType, int>> Attributes(string cell)
        {
            return (cell ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(a => a.Split('_'))
                .Select(a => Tuple.Create((AttributeType)int.Parse(a[0]), int.Parse(a[1])));
        }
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
            SendAttributes(s);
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

        /// <summary>A talent goes one level up for what its row asks (practice: talent points, money); result 0 with a
        /// refusal notice when the player has less, or the talent is at its top.</summary>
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
                Error(s, next == null ? ErrorGrowthRefused : ErrorGrowthCost);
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
            SendAttributes(s);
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
            SendAttributes(s);
        }

        // ---- Job 8: five-element spirits ----

        const int SpiritFragment = (int)Currency_Type.FiveSpiritFlagment;

        [Answers(MID.FiveSpiritListReq)]
        void FiveSpiritList(Session s, object req)
        {
            Player p = s.Player;
            if (p.SummonId == 0) p.SummonId = Tables.Rows("SummonDef").Select(r => int.Parse(r["id"])).DefaultIfEmpty(0).Min();
            var res = new FiveSpiritListResponse { currentModelId = p.SummonId };
            res.spirit.AddRange(p.SpiritField);
            s.Send(res);
        }

        /// <summary>A summon (req_type 1: for the summon row's cost_currency, 2: for its cost_ingot) puts one spirit on the
        /// field: the summon row's first quality, the Five_spirit_stoneDef level-1 rows of that quality taken in turn; the
        /// next summon uses the row's next_id. A stone (type 2) carries its exp_up as exp to be swallowed.</summary>
        [Answers(MID.FiveSpiritGetReq)]
        void FiveSpiritGet(Session s, object req)
        {
            Player p = s.Player;
            int type = ((FiveSpiritGetRequest)req).req_type;
            var row = Tables.Row("SummonDef", p.SummonId);
            string[] cost = row == null || type > 2 ? null : row[type == 1 ? "cost_currency" : "cost_ingot"].Split(',');
            if (cost == null || cost.Length != 2 || !Take(s, int.Parse(cost[0]), long.Parse(cost[1]))) return;
            string quality = row["quality_probability"].Split(';')[0].Split(',')[0];
            var stones = Tables.Rows("Five_spirit_stoneDef").Where(r => r["quality"] == quality && r["level"] == "1").ToList();
            var stone = stones[p.Summons++ % stones.Count];
            var spirit = new FiveSpirit { id = ++m_nextItem, modelId = int.Parse(stone["id"]), current_exp = stone["type"] == "2" ? int.Parse(stone["exp_up"]) : 0 };
            p.SpiritField.Add(spirit);
            if (row["next_id"] != "0") p.SummonId = int.Parse(row["next_id"]);
            var res = new FiveSpiritGetResponse { req_type = type };
            res.spirit.Add(spirit);
            res.summonModelId.Add(p.SummonId);
            s.Send(res);
        }

        [Answers(MID.FiveSpiritPickReq)]
        void FiveSpiritPick(Session s, object req)
        {
            Player p = s.Player;
            var spirit = p.SpiritField.FirstOrDefault(f => f.id == ((FiveSpiritPickRequest)req).id);
            if (spirit == null) return;
            p.SpiritField.Remove(spirit);
            ToSpiritPack(s, spirit, FiveSpiritChannel.Pick);
        }

        void ToSpiritPack(Session s, FiveSpirit spirit, FiveSpiritChannel channel)
        {
            s.Player.SpiritPack.Add(spirit);
            var res = new FiveSpiritPackAddResponse { channel = channel };
            res.spirit.Add(spirit);
            s.Send(res);
        }

        /// <summary>Takes spirits out of the pack (all or none); the client learns it on the channel given, after what
        /// `before` sends for them.</summary>
        List<FiveSpirit> FromSpiritPack(Session s, IEnumerable<long> ids, FiveSpiritChannel channel, Action<List<FiveSpirit>> before = null)
        {
            var taken = ids.Select(id => s.Player.SpiritPack.FirstOrDefault(f => f.id == id)).ToList();
            if (taken.Count == 0 || taken.Contains(null)) return null;
            foreach (FiveSpirit f in taken) s.Player.SpiritPack.Remove(f);
            if (before != null) before(taken);
            var res = new FiveSpiritPackRemoveResponse { channel = channel };
            res.id.AddRange(taken.Select(f => f.id));
            s.Send(res);
            return taken;
        }

        [Answers(MID.FiveSpiritPackListReq, typeof(FiveSpiritGetRequest))]
        void FiveSpiritPackList(Session s, object req)
        {
            var res = new FiveSpiritPackListResponse();
            res.spirit.AddRange(s.Player.SpiritPack);
            s.Send(res);
        }

        /// <summary>The spirits to exchange by quality: the level-1 Five_spirit_stoneDef rows of each.</summary>
        [Answers(MID.FiveSpiritQualityListReq)]
        void FiveSpiritQualityList(Session s, object req)
        {
            var res = new FiveSpiritQualityListResponse();
            foreach (var quality in Tables.Rows("Five_spirit_stoneDef").Where(r => r["level"] == "1").GroupBy(r => int.Parse(r["quality"])))
            {
                var q = new FiveSpiritQuality { quality = (Item_Quality)quality.Key };
                q.modelId.AddRange(quality.Select(r => int.Parse(r["id"])));
                res.quality.Add(q);
            }
            s.Send(res);
        }

        /// <summary>A spirit of a row with a cost_fragment to the pack for that cost.</summary>
        [Answers(MID.FiveSpiritExchangeReq)]
        void FiveSpiritExchange(Session s, object req)
        {
            var row = Tables.Row("Five_spirit_stoneDef", ((FiveSpiritExchangeRequest)req).modelId);
            if (row == null || row["cost_fragment"] == "") { Error(s, ErrorGrowthRefused); return; }
            if (!TakeAll(s, row["cost_fragment"])) { Error(s, ErrorGrowthCost); return; }
            ToSpiritPack(s, new FiveSpirit { id = ++m_nextItem, modelId = int.Parse(row["id"]), current_exp = row["type"] == "2" ? int.Parse(row["exp_up"]) : 0 }, FiveSpiritChannel.Exchange);
        }

        /// <summary>The six holes of an element, each at its RealmDef row (id element * 100000 + hole * 10000 + level * 100 +
        /// star; a new hole at level 0, star 0).</summary>
        List<RealmPos> Holes(Player p, int element)
        {
            List<RealmPos> holes;
            if (!p.SpiritHoles.TryGetValue(element, out holes))
                p.SpiritHoles[element] = holes = Enumerable.Range(1, 6).Select(pos => new RealmPos { modelId = element * 100000 + pos * 10000 }).ToList();
            return holes;
        }

        [Answers(MID.RealmSelectReq)]
        void RealmSelect(Session s, object req)
        {
            var r = (RealmSelectRequest)req;
            var res = new RealmSelectResponse { elementType = r.elementType, type = r.type };
            res.pos.AddRange(Holes(s.Player, (int)r.elementType));
            s.Send(res);
        }

        /// <summary>A pack spirit goes into the hole its row names (reaml_type) of its element, and what was there back to the
        /// pack; id 0 takes the spirit in hole pos out.</summary>
        [Answers(MID.FiveSpiritEquipReq)]
        void FiveSpiritEquip(Session s, object req)
        {
            var r = (FiveSpiritEquipRequest)req;
            Player p = s.Player;
            FiveSpirit spirit = null;
            int element = (int)r.elementType, pos = r.pos;
            if (r.id != 0)
            {
                spirit = p.SpiritPack.FirstOrDefault(f => f.id == r.id);
                var row = spirit == null ? null : Tables.Row("Five_spirit_stoneDef", spirit.modelId);
                if (row == null || row["type"] != "1") return;
                element = int.Parse(row["element_type"]);
                pos = int.Parse(row["reaml_type"]);
                FromSpiritPack(s, new[] { spirit.id }, FiveSpiritChannel.EquipChange);
            }
            if (pos < 1 || pos > 6) return;
            RealmPos hole = Holes(p, element)[pos - 1];
            FiveSpirit old = hole.spirit;
            hole.spirit = spirit;
            s.Send(new FiveSpiritEquipResponse { elementType = (Elements_Type)element, pos = pos, spirit = spirit });
            if (old != null) ToSpiritPack(s, old, FiveSpiritChannel.EquipChange);
        }

        /// <summary>The spirit in a hole swallows pack spirits: it gains their exp (and the player their fragments), and
        /// each exp_up it fills moves it to its next_id row.</summary>
        [Answers(MID.FiveSpiritSwallowReq)]
        void FiveSpiritSwallow(Session s, object req)
        {
            var r = (FiveSpiritSwallowRequest)req;
            Player p = s.Player;
            FiveSpirit target = r.pos >= 1 && r.pos <= 6 ? Holes(p, (int)r.type)[r.pos - 1].spirit : null;
            var eaten = target == null ? null : FromSpiritPack(s, r.id, FiveSpiritChannel.Swallow);
            if (eaten == null) return;
            target.current_exp += eaten.Sum(f => f.current_exp);
            GiveFragments(s, eaten);
            for (var row = Tables.Row("Five_spirit_stoneDef", target.modelId); row["next_id"] != "0" && target.current_exp >= int.Parse(row["exp_up"]);
                 row = Tables.Row("Five_spirit_stoneDef", target.modelId))
            {
                target.current_exp -= int.Parse(row["exp_up"]);
                target.modelId = int.Parse(row["next_id"]);
            }
            s.Send(new FiveSpiritSwallowResponse { spirit = target, pos = r.pos });
        }

        void GiveFragments(Session s, List<FiveSpirit> spirits)
        {
            long fragments = spirits.Sum(f => long.Parse(Tables.Row("Five_spirit_stoneDef", f.modelId)["fragment"]));
            if (fragments > 0) Give(s, SpiritFragment, fragments);
        }

        /// <summary>Pack spirits become the fragments their rows name.</summary>
        [Answers(MID.FiveSpiritResolveReq)]
        void FiveSpiritResolve(Session s, object req)
        {
            // The fragments come first: the pack's removal redraws the spirit array's fragment count.
            if (FromSpiritPack(s, ((FiveSpiritResolveRequest)req).id, FiveSpiritChannel.Resolve, gone => GiveFragments(s, gone)) == null) return;
            s.Send(new FiveSpiritResolveResponse());
        }

        /// <summary>A hole's realm goes to its nextId row for the row's costTools and the next row's costCurrency, once the
        /// player has the next row's levelLimit; at the top row, below the level or short of them it is refused.</summary>
        [Answers(MID.RealmUpReq)]
        void SpiritRealmUp(Session s, object req)
        {
            var r = (RealmUpRequest)req;
            Player p = s.Player;
            RealmPos hole = r.pos >= 1 && r.pos <= 6 ? Holes(p, (int)r.type)[r.pos - 1] : null;
            var row = hole == null ? null : Tables.Row("RealmDef", hole.modelId);
            var next = row == null ? null : Tables.Row("RealmDef", int.Parse(row["nextId"]));
            if (next == null || p.Level < int.Parse(next["levelLimit"])) { Error(s, ErrorGrowthRefused); return; }
            string[] tools = row["costTools"].Split(','), money = next["costCurrency"].Split(',');
            if (p.Count(int.Parse(tools[0])) < long.Parse(tools[1]) || p.Count(int.Parse(money[0])) < long.Parse(money[1])) { Error(s, ErrorGrowthCost); return; }
            Take(s, int.Parse(tools[0]), long.Parse(tools[1]));
            Take(s, int.Parse(money[0]), long.Parse(money[1]));
            hole.modelId = int.Parse(next["id"]);
            s.Send(new RealmUpResponse { modelId = hole.modelId });
        }

        // ---- Job 9: xiuyuan essence ----

        static LingYuanHole YuanHole(Player p, int element, int pos)
        {
            return new LingYuanHole { type = (Elements_Type)element, pos = pos, exp = p.YuanHoles[element][pos - 1] };
        }

        static LingYuanLevel YuanLevel(Player p, int element) { return new LingYuanLevel { modelId = p.YuanLevels[element] }; }

        [Answers(MID.XiuYuanPackListReq)]
        void YuanPackList(Session s, object req)
        {
            var res = new XiuYuanPackListResponse();
            res.lingYuan.AddRange(s.Player.YuanPack);
            s.Send(res);
        }

        /// <summary>Every element's six holes (all open), levels and the melt.</summary>
        [Answers(MID.XiuYuanHoleListReq)]
        void YuanHoleList(Session s, object req)
        {
            Player p = s.Player;
            var res = new XiuYuanHoleListResponse { lingYuanMelt = p.YuanMelt };
            foreach (int e in p.YuanHoles.Keys)
            {
                res.lingYuanHole.AddRange(Enumerable.Range(1, 6).Select(pos => YuanHole(p, e, pos)));
                res.lingYuanLevel.Add(YuanLevel(p, e));
            }
            s.Send(res);
        }

        /// <summary>Gathering the pool's anima (GlobalDef 200 "cost,max") gives one yuan of each type-1 YuanDef row (every hole
        /// of every element) and one of each other row.</summary>
        [Answers(MID.XiuYuanPickReq)]
        void YuanPick(Session s, object req)
        {
            Player p = s.Player;
            if (!Take(s, (int)Currency_Type.AnimaValue, long.Parse(Tables.Row("GlobalDef", 200)["value"].Split(',')[0]))) return;
            var add = new XiuYuanPackAddResponse();
            foreach (var row in Tables.Rows("YuanDef"))
            {
                int model = int.Parse(row["id"]);
                LingYuan stack = p.YuanPack.FirstOrDefault(y => y.modelId == model);
                if (stack != null)
                {
                    stack.num++;
                    add.countChangeList.Add(new LingYuanCountChange { id = stack.id, modelId = model, amount = stack.num });
                    continue;
                }
                stack = new LingYuan { id = ++m_nextItem, modelId = model, num = 1 };
                p.YuanPack.Add(stack);
                add.lingYuan.Add(stack);
            }
            s.Send(add);
            s.Send(new XiuYuanPickResponse());
        }

        /// <summary>Takes one yuan of a stack (the client learns the new count or the stack's end).</summary>
        void UseYuan(Session s, LingYuan stack, int count)
        {
            var res = new XiuYuanPackRemoveResponse();
            stack.num -= count;
            if (stack.num > 0) res.countChangeList.Add(new LingYuanCountChange { id = stack.id, modelId = stack.modelId, amount = stack.num });
            else
            {
                s.Player.YuanPack.Remove(stack);
                res.id.Add(stack.id);
            }
            s.Send(res);
        }

        /// <summary>Whether a yuan fits a hole: a type-1 yuan of that element and hole, or a type-2 yuan anywhere.</summary>
        static bool Fits(Dictionary<string, string> yuan, int element, int pos)
        {
            return yuan["type"] == "2" || (yuan["type"] == "1" && yuan["element_type"] == element.ToString() && yuan["hole_type"] == pos.ToString());
        }

        /// <summary>A yuan of the pack gives its exp to the hole it fits (another hole is refused).</summary>
        [Answers(MID.XiuYuanInjectionReq)]
        void YuanInjection(Session s, object req)
        {
            var r = (XiuYuanInjectionRequest)req;
            Player p = s.Player;
            int element = (int)r.type;
            LingYuan stack = p.YuanPack.FirstOrDefault(y => y.id == r.id);
            var row = stack == null ? null : Tables.Row("YuanDef", stack.modelId);
            if (row == null || r.pos < 1 || r.pos > 6 || !p.YuanHoles.ContainsKey(element) || !Fits(row, element, r.pos)) { Error(s, ErrorGrowthRefused); return; }
            p.YuanHoles[element][r.pos - 1] += int.Parse(row["exp"]);
            UseYuan(s, stack, 1);
            s.Send(new XiuYuanInjectionResponse { lingYuanHole = YuanHole(p, element, r.pos), lingYuanMelt = p.YuanMelt, lingYuanLevel = YuanLevel(p, element) });
        }

        /// <summary>Every type-1 yuan of the element goes into its hole while the hole is short of its level's exp_up.</summary>
        [Answers(MID.XiuYuanInjectionOneKeyReq)]
        void YuanInjectionOneKey(Session s, object req)
        {
            Player p = s.Player;
            int element = (int)((XiuYuanInjectionOneKeyRequest)req).type;
            if (!p.YuanHoles.ContainsKey(element)) return;
            int expUp = int.Parse(Tables.Row("Yuan_levelDef", p.YuanLevels[element])["exp_up"]);
            var res = new XiuYuanInjectionOneKeyResponse { lingYuanMelt = p.YuanMelt, lingYuanLevel = YuanLevel(p, element) };
            for (int pos = 1; pos <= 6; pos++)
            {
                int was = p.YuanHoles[element][pos - 1];
                foreach (LingYuan stack in p.YuanPack.ToList())
                {
                    var row = Tables.Row("YuanDef", stack.modelId);
                    while (row["type"] == "1" && Fits(row, element, pos) && stack.num > 0 && p.YuanHoles[element][pos - 1] < expUp)
                    {
                        p.YuanHoles[element][pos - 1] += int.Parse(row["exp"]);
                        UseYuan(s, stack, 1);
                    }
                }
                if (p.YuanHoles[element][pos - 1] != was) res.lingYuanHole.Add(YuanHole(p, element, pos));
            }
            s.Send(res);
        }

        /// <summary>An element whose six holes all reach its level's exp_up goes to the next level; the holes start over.</summary>
        [Answers(MID.XiuYuanLevelUpReq, typeof(XiuYuanMeltYuanRequest))]
        void YuanLevelUp(Session s, object req)
        {
            Player p = s.Player;
            int element = (int)((XiuYuanMeltYuanRequest)req).type;
            var row = p.YuanLevels.ContainsKey(element) ? Tables.Row("Yuan_levelDef", p.YuanLevels[element]) : null;
            if (row == null || row["next_id"] == "0" || p.YuanHoles[element].Any(exp => exp < int.Parse(row["exp_up"]))) return;
            p.YuanLevels[element] = int.Parse(row["next_id"]);
            p.YuanHoles[element] = new int[6];
            s.Send(new XiuYuanLevelUpResponse { lingYuanLevel = YuanLevel(p, element) });
        }

        /// <summary>Once every element's level is past the melt row's start, the melt goes to its nextId for the row's
        /// fragments (flagment of the yuan flagment_id) and costCurrency.</summary>
        [Answers(MID.XiuYuanMeltYuanReq)]
        void YuanMelt(Session s, object req)
        {
            Player p = s.Player;
            var row = Tables.Row("Yuan_meltDef", p.YuanMelt.modelId);
            if (row == null || row["nextId"] == "0" || p.YuanLevels.Values.Any(l => int.Parse(Tables.Row("Yuan_levelDef", l)["level"]) <= int.Parse(row["start"]))) return;
            int fragments = int.Parse(row["flagment"]);
            LingYuan shards = p.YuanPack.FirstOrDefault(y => y.modelId.ToString() == row["flagment_id"]);
            string[] cost = row["costCurrency"].Split(',');
            if ((fragments > 0 && (shards == null || shards.num < fragments)) || !Take(s, int.Parse(cost[0]), long.Parse(cost[1]))) return;
            if (fragments > 0) UseYuan(s, shards, fragments);
            p.YuanMelt.modelId = int.Parse(row["nextId"]);
            s.Send(new XiuYuanMeltYuanResponse { lingYuanMelt = p.YuanMelt });
        }

        /// <summary>Yuans dissolve into melt exp: each row's num for each one.</summary>
        [Answers(MID.XiuYuanResolveReq)]
        void YuanResolve(Session s, object req)
        {
            Player p = s.Player;
            var stacks = ((XiuYuanResolveRequest)req).id.Select(id => p.YuanPack.FirstOrDefault(y => y.id == id)).Where(y => y != null).ToList();
            if (stacks.Count == 0) return;
            foreach (LingYuan stack in stacks)
            {
                p.YuanMelt.exp += int.Parse(Tables.Row("YuanDef", stack.modelId)["num"]) * stack.num;
                UseYuan(s, stack, stack.num);
            }
            YuanHoleList(s, null);
        }

        /// <summary>Another player's element levels and melt (the profile's view).</summary>
        [Answers(MID.XiuYuanViewReq)]
        void YuanView(Session s, object req)
        {
            long id = ((XiuYuanViewRequest)req).playerId;
            Player o = m_accounts.Values.SelectMany(a => a.Players).FirstOrDefault(x => x.Id == id);
            if (o == null) return;
            var res = new XiuYuanViewResponse { lingYuanMelt = o.YuanMelt };
            res.lingYuanLevel.AddRange(o.YuanLevels.Keys.Select(e => YuanLevel(o, e)));
            s.Send(res);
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
                    p.Worn[EquipPart.Weapon] = new ItemAttribute { id = ++m_nextItem, modelId = int.Parse(weapon["id"]), count = 1, playerId = p.Id, equipmentAttr = NewEquipmentAttr(int.Parse(weapon["id"])) };
                var frame = Tables.Rows("HeadborderDef").FirstOrDefault();
                if (frame != null) p.HeadFrames.Add(int.Parse(frame["id"]));
            }
            var a = (PlayerAttribute)attr;
            a.headFrame = p.HeadFrame;
            a.exp = p.Exp;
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
            SendAttributes(s);
        }

        /// <summary>The player's attributes: the first-level ones of its CharactersDef row (career * 1000 + level), the hp
        /// and attack it fights with here (MapObjects), the attributes of its worn gear (WornAttributes) and those of its
        /// realm and cultivation lines; FIGHT is its power (Player.Power). Every other attribute goes as 0, as the client keeps a value until it is sent again.</summary>
        void SendAttributes(Session s)
        {
            Player p = s.Player;
            var values = new Dictionary<AttributeType, int> { { AttributeType.HP, p.MaxHp }, { AttributeType.PHY_ATTACK, p.Attack },
                { AttributeType.MAGIC_ATTACK, p.Attack }, { AttributeType.FIGHT, p.Power } };
            var row = Tables.Row("CharactersDef", p.Job * 1000 + p.Level);
            if (row != null)
            {
                values[AttributeType.POWER] = Int(row["neili"]);
                values[AttributeType.WIT] = Int(row["zhili"]);
                values[AttributeType.AGILITY] = Int(row["naili"]);
                values[AttributeType.YILI] = Int(row["yili"]);
                values[AttributeType.TILI] = Int(row["tili"]);
            }
            foreach (var a in p.WornAttributes().Concat(p.GrowthAttributes())) values[a.Item1] = values.GetValueOrDefault(a.Item1) + a.Item2;
            foreach (AttributeType t in Enum.GetValues<AttributeType>()) values.TryAdd(t, 0);
            var res = new ResPlayerAttributeMessage { ability = new PlayerAbilityAttribute() };
            res.ability.attr.AddRange(values.Select(v => new BaseAttribute { basetype = v.Key, attrValue = v.Value }));
            s.Send(res);
        }

        /// <summary>Exp the player gains: past its PlayerexpDef row's next_exp the level rises (the rest carried on) while
        /// a row for the next level ships; then the client learns the level with the full hp, the attributes and the
        /// features the level opens.</summary>
        void GiveExp(Session s, long exp)
        {
            Player p = s.Player;
            int level = p.Level;
            p.Exp += exp;
            for (var row = Tables.Row("PlayerexpDef", p.Level); row != null && Tables.Row("PlayerexpDef", p.Level + 1) != null
                && p.Exp >= long.Parse(row["next_exp"]); row = Tables.Row("PlayerexpDef", p.Level))
            {
                p.Exp -= long.Parse(row["next_exp"]);
                p.Level++;
            }
            s.Send(new ResPlayerExpChangeMessage { currentExp = p.Exp });
            if (p.Level == level) return;
            p.Hp = p.MaxHp;
            s.Send(new ResPersonAttributeChangeMessage { personId = p.Id, ability = { new AttributeChanged { type = (int)Property_Type.Level, value1 = p.Level },
                new AttributeChanged { type = (int)Property_Type.HpMax, value1 = p.MaxHp }, new AttributeChanged { type = (int)Property_Type.Hp, value1 = p.Hp } } });
            SendAttributes(s);
            SendOpenFunctions(s);
        }

        /// <summary>The player's new name (status 1), unless another character on the server has it (status 0); a pet's
        /// new name (RenamePet).</summary>
        [Answers(MID.GoodsNameChangeReq)]
        void NameChange(Session s, object req)
        {
            var r = (GoodsNameChangeRequest)req;
            var res = new GoodsNameChangeResponse { type = r.type, name = r.name, petId = r.petId };
            if (RenamePet(s, r, res)) { s.Send(res); return; }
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

        /// <summary>A red point seen (a head frame clicked): this server keeps no red points, so the type's list is empty.</summary>
        [Answers(MID.ReqClickTrackPointEnd)]
        void ClickTrackPoint(Session s, object req)
        {
            s.Send(new ResUpdateTrackPointMessage { list = new TrackPoint { type = ((ReqClickTrackPointEndMessage)req).type } });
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
