// Stand-in game server: the answers of the character-growth jobs 10-13 (fabao, divine weapon, fashion with mounts
// and wings, achievements and titles) and the state they keep per player. Costs go through Take, grants through Give.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class Player
    {
        // Job 10: the fabao (level id and its exp, star id, worn illusion, shown or hidden), the illusions opened,
        // the soul beads used (goods -> count). A new character has the first level, star and illusion.
        public FaBaoLevelExp FabaoLevel = new FaBaoLevelExp { id = 1 };
        public int FabaoStar = 1, FabaoTransform = 30001;
        public bool FabaoHide, GrowthKitGiven;
        public readonly List<int> FabaoOpened = new List<int> { 30001 };
        public readonly Dictionary<int, int> FabaoBeads = new Dictionary<int, int>();
        // Job 10: the fabao skills opened (SkillDef row of their level, skill id, level) and those set in its slots (grid).
        public readonly List<FaBaoSkillInfo> FabaoSkills = new List<FaBaoSkillInfo>(), FabaoSkillGrid = new List<FaBaoSkillInfo>();
        // Job 11: the divine weapon's slot (the panel shows slot 0): level id, exp, star id.
        public readonly GodPosInfo Weapon = new GodPosInfo { pos = 0, levelId = 30001, starId = 0 };
        // Job 12: the unlocked looks (FashionDef ids), the worn mount, wings and fashion (0: none), the fashion shop.
        public readonly HashSet<int> FashionUnlocked = new HashSet<int>();
        /// <summary>The stars of each look raised (job 12).</summary>
        public readonly Dictionary<int, int> FashionStars = new Dictionary<int, int>();
        public int Mount, Wings, Fashion;
        public readonly FashionShop FashionShop = new FashionShop { level = 1 };
        // Job 12: the culture of mounts (type 1) and wings (type 2): its level row (0: not activated), rank row, exp.
        public readonly Dictionary<int, FashionCultureInfoResponse> Culture = new Dictionary<int, FashionCultureInfoResponse>();
        // Job 13: the achievements whose reward was taken, and the worn title (0: none).
        public readonly HashSet<int> AchievementsTaken = new HashSet<int>();
        public int WornTitle;
    }

    public partial class World
    {
        // Codes of the refusal notices (their LanguageDef rows): a condition not met; too few materials.
        const int ErrorGrowthRefused = 30001, ErrorGrowthCost = 30002;

        static long Num(Dictionary<string, string> row, string column)
        {
            long v;
            return row != null && row.ContainsKey(column) && long.TryParse(row[column], out v) ? v : 0;
        }

        /// <summary>What a condition counts for the player ("condition,target"; 1: the character level).</summary>
        static long ConditionValue(Player p, int condition)
        {
            return condition == 1 ? p.Level : 0;
        }

        /// <summary>Conditions "condition,target;..." of an achievement or title row, each with its count, and whether all are met.</summary>
        static bool Conditions(Player p, string totalValue, List<Condtion> list)
        {
            bool met = true;
            foreach (string c in (totalValue ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = c.Split(',');
                int condition = int.Parse(parts[0]);
                long target = long.Parse(parts[1]);
                long value = Math.Min(ConditionValue(p, condition), target);
                if (list != null) list.Add(new Condtion { modelId = condition, alreadyNum = (int)value });
                met &= value >= target;
            }
            return met;
        }

        /// <summary>What a new character of these jobs starts with: the materials their panels ask for, to try them.</summary>
        const string GrowthKit = "30011,5;30012,1;30013,4;30014,1;30015,1;30021,1;30022,1;30023,1;30031,1;30035,9;30037,9;95001,3";

        /// <summary>At world entry (World.EnterMap): the starting materials once, then the fabao and the divine weapon,
        /// which the client never asks for.</summary>
        void SendGrowthB(Session s)
        {
            if (!s.Player.GrowthKitGiven) { s.Player.GrowthKitGiven = true; GiveAll(s, GrowthKit); }
            s.Send(FabaoInfo(s.Player));
            var god = new GodInfoResponse();
            god.info.Add(s.Player.Weapon);
            s.Send(god);
        }


        // ---- Job 10: fabao ----

        static FaBaoInfoResponse FabaoInfo(Player p)
        {
            var res = new FaBaoInfoResponse { levelExp = p.FabaoLevel, starId = p.FabaoStar, transformId = p.FabaoTransform, isHide = p.FabaoHide };
            res.faBaoTransform.AddRange(p.FabaoOpened.Select(id => new FaBaoTransform { itemModelId = id, status = 1, isPut = id == p.FabaoTransform }));
            res.faBaoSoulBead.AddRange(p.FabaoBeads.Select(b => new FaBaoSoulBead { itemModelId = b.Key, num = b.Value }));
            res.faBaoSkillInfosOpen.AddRange(p.FabaoSkills);
            res.faBaoSkillInfosGrid.AddRange(p.FabaoSkillGrid);
            res.ability = FabaoAbility(p);
            return res;
        }

        /// <summary>The fabao's attributes: the opened illusions' transform_ability summed (as the illusion page sums them),
        /// times the level, raised by the star's star_ability_percent (hundredths of a percent); sent again on each change.</summary>
        static FaBaoAbilityAttribute FabaoAbility(Player p)
        {
            var percent = Player.Attributes(Tables.Row("Fa_bao_starDef", p.FabaoStar)?["star_ability_percent"]).ToDictionary(a => a.Item1, a => (long)a.Item2);
            var values = new Dictionary<AttributeType, long>();
            foreach (int id in p.FabaoOpened)
                foreach (var a in Player.Attributes(Tables.Row("Fa_bao_transformDef", id)?["transform_ability"])) values[a.Item1] = values.GetValueOrDefault(a.Item1) + a.Item2;
            var ability = new FaBaoAbilityAttribute();
            ability.attr.AddRange(values.Select(v => new BaseAttribute { basetype = v.Key,
                attrValue = (int)(v.Value * p.FabaoLevel.id * (10000 + percent.GetValueOrDefault(v.Key)) / 10000) }));
            return ability;
        }

        /// <summary>The SkillDef row of a fabao skill (skill_user 1) at a level.</summary>
        static Dictionary<string, string> FabaoSkillRow(int skillId, int level)
        {
            return Tables.Rows("SkillDef").FirstOrDefault(r => Num(r, "skill_user") == 1 && Num(r, "skillId") == skillId && Num(r, "level") == level);
        }

        /// <summary>Opens a fabao skill at level 1, taking its learnConsume.</summary>
        [Answers(MID.FaBaoSkillUnLockReq)]
        void FabaoSkillUnLock(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            int skillId = ((FaBaoSkillUnLockRequest)req).skillId;
            var row = FabaoSkillRow(skillId, 1);
            if (row == null || s.Player.FabaoSkills.Any(k => k.skillId == skillId)) { Error(s, ErrorGrowthRefused); return; }
            if (!TakeAll(s, row["learnConsume"])) { Error(s, ErrorGrowthCost); return; }
            var info = new FaBaoSkillInfo { id = (int)Num(row, "id"), skillId = skillId, level = 1 };
            s.Player.FabaoSkills.Add(info);
            s.Send(new FaBaoSkillUnLockResponse { faBaoSkillInfo = info });
        }

        /// <summary>Raises an opened fabao skill a level, taking its level's petAddLearnProConsume (none: the top).</summary>
        [Answers(MID.FaBaoSkillUpReq)]
        void FabaoSkillUp(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            int skillId = ((FaBaoSkillUpRequest)req).skillId;
            var info = s.Player.FabaoSkills.FirstOrDefault(k => k.skillId == skillId);
            var next = info == null ? null : FabaoSkillRow(skillId, info.level + 1);
            var row = next == null ? null : Tables.Row("SkillDef", info.id);
            if (row == null || string.IsNullOrEmpty(row["petAddLearnProConsume"])) { Error(s, ErrorGrowthRefused); return; }
            if (!TakeAll(s, row["petAddLearnProConsume"])) { Error(s, ErrorGrowthCost); return; }
            info.id = (int)Num(next, "id");
            info.level++;
            foreach (var slot in s.Player.FabaoSkillGrid.Where(k => k.skillId == skillId)) { slot.id = info.id; slot.level = info.level; }
            s.Send(new FaBaoSkillUpResponse { faBaoSkillInfo = info });
        }

        /// <summary>Sets an opened fabao skill (by skill id) into a slot of the fabao, in place of what the slot held;
        /// answers its SkillDef row and the slot.</summary>
        [Answers(MID.FaBaoSkillUpdateReq)]
        void FabaoSkillUpdate(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var put = (FaBaoSkillUpdateRequest)req;
            var info = s.Player.FabaoSkills.FirstOrDefault(k => k.skillId == put.skillIdPut);
            if (info == null) { Error(s, ErrorGrowthRefused); return; }
            s.Player.FabaoSkillGrid.RemoveAll(k => k.grid == put.grid);
            s.Player.FabaoSkillGrid.Add(new FaBaoSkillInfo { id = info.id, skillId = info.skillId, level = info.level, grid = put.grid });
            s.Send(new FaBaoSkillUpdateResponse { skillIdPut = info.id, grid = put.grid });
        }

        /// <summary>Feeds one pill (type 1) or all held (type 2) of a level-up goods; each gives its GoodsDef value as
        /// exp, and the level rises while the exp covers it, up to the level the star allows.</summary>
        [Answers(MID.FaBaoUpLevelReq)]
        void FabaoUpLevel(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var up = (FaBaoUpLevelRequest)req;
            Player p = s.Player;
            long count = up.type == 2 ? p.Count(up.itemModelId) : 1;
            var goods = Tables.Row("GoodsDef", up.itemModelId);
            if (goods == null || Player.IsCurrency(up.itemModelId) || count <= 0 || !Take(s, up.itemModelId, count)) { Error(s, ErrorGrowthCost); return; }
            p.FabaoLevel.exp += (int)(Num(goods, "value") * count);
            long cap = Num(Tables.Row("Fa_bao_starDef", p.FabaoStar), "need_level");
            for (var level = Tables.Row("Fa_bao_levelDef", p.FabaoLevel.id); level != null && Num(level, "next_id") != 0 && p.FabaoLevel.id < cap
                && p.FabaoLevel.exp >= Num(level, "need_exp"); level = Tables.Row("Fa_bao_levelDef", p.FabaoLevel.id))
            {
                p.FabaoLevel.exp -= (int)Num(level, "need_exp");
                p.FabaoLevel.id = (int)Num(level, "next_id");
            }
            s.Send(new FaBaoUpLevelResponse { levelExp = p.FabaoLevel });
            s.Send(new FaBaoAttributeResponse { ability = FabaoAbility(p) });
        }

        /// <summary>Raises the star once the level reaches what the star needs, taking its costs.</summary>
        [Answers(MID.FaBaoUpStarReq)]
        void FabaoUpStar(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            Player p = s.Player;
            var star = Tables.Row("Fa_bao_starDef", p.FabaoStar);
            if (star == null || Num(star, "next_id") == 0 || p.FabaoLevel.id < Num(star, "need_level")) { Error(s, ErrorGrowthRefused); return; }
            if (!TakeAll(s, star["costs"])) { Error(s, ErrorGrowthCost); return; }
            p.FabaoStar = (int)Num(star, "next_id");
            s.Send(new FaBaoUpStarResponse { starId = p.FabaoStar, levelExp = p.FabaoLevel });
            s.Send(new FaBaoAttributeResponse { ability = FabaoAbility(p) });
        }

        /// <summary>Opens the illusion whose cost is the goods the request names, taking that cost.</summary>
        [Answers(MID.FaBaoTransformOpenReq)]
        void FabaoTransformOpen(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            int goods = ((FaBaoTransformOpenRequest)req).itemModelId;
            var row = Tables.Rows("Fa_bao_transformDef").FirstOrDefault(r => r["cost"].Split(',')[0] == goods.ToString() && !s.Player.FabaoOpened.Contains((int)Num(r, "id")));
            if (row == null) { Error(s, ErrorGrowthRefused); return; }
            if (!TakeAll(s, row["cost"])) { Error(s, ErrorGrowthCost); return; }
            s.Player.FabaoOpened.Add((int)Num(row, "id"));
            s.Send(new FaBaoTransformOpenResponse { itemModelId = (int)Num(row, "id") });
            s.Send(new FaBaoAttributeResponse { ability = FabaoAbility(s.Player) });
        }

        /// <summary>Wears an opened illusion.</summary>
        [Answers(MID.FaBaoTransformPutReq)]
        void FabaoTransformPut(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            int id = ((FaBaoTransformPutRequest)req).itemModelId;
            if (!s.Player.FabaoOpened.Contains(id)) { Error(s, ErrorGrowthRefused); return; }
            s.Player.FabaoTransform = id;
            s.Send(new FaBaoTransformPutResponse { faBaoTransformPut = new FaBaoTransform { itemModelId = id, status = 1, isPut = true } });
        }

        [Answers(MID.FaBaoHideReq)]
        void FabaoHide(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            s.Player.FabaoHide = !s.Player.FabaoHide;
            s.Send(new FaBaoHideResponse { isHide = s.Player.FabaoHide });
        }

        /// <summary>Sets one soul bead of the goods into the fabao.</summary>
        [Answers(MID.FaBaoSoulBeadUseReq)]
        void FabaoSoulBeadUse(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            int goods = ((FaBaoSoulBeadUseRequest)req).itemModelId;
            if (Player.IsCurrency(goods) || !Take(s, goods, 1)) { Error(s, ErrorGrowthCost); return; }
            s.Player.FabaoBeads[goods] = s.Player.FabaoBeads.GetValueOrDefault(goods) + 1;
            s.Send(new FaBaoSoulBeadResponse { faBaoSoulBead = new FaBaoSoulBead { itemModelId = goods, num = s.Player.FabaoBeads[goods] } });
        }

        // ---- Job 11: divine weapon ----

        /// <summary>Feeds the listed bag items (one each) to the weapon: each gives its GoodsDef value as exp, and the
        /// level rises while the exp covers it and the star allows the next level. The slot follows the answer.</summary>
        [Answers(MID.GodUpLevelReq)]
        void GodUpLevel(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var up = (GodUpLevelRequest)req;
            GodPosInfo w = s.Player.Weapon;
            var items = up.idsList.Select(id => s.Player.Item(id)).ToList();
            if (up.pos != w.pos || items.Count == 0 || items.Any(i => i == null)) { Error(s, ErrorGrowthCost); return; }
            foreach (ItemAttribute item in items)
            {
                w.exp += Num(Tables.Row("GoodsDef", item.modelId), "value");
                TakeItem(s, item.id, 1);
            }
            for (var level = Tables.Row("God_levelDef", w.levelId); level != null && Num(level, "next_id") != 0 && w.exp >= Num(level, "need_exp")
                && Num(Tables.Row("God_levelDef", Num(level, "next_id")), "need_star") <= w.starId; level = Tables.Row("God_levelDef", w.levelId))
            {
                w.exp -= Num(level, "need_exp");
                w.levelId = (int)Num(level, "next_id");
            }
            s.Send(new GodUpLevelResponse { pos = w.pos, levelId = w.levelId, exp = w.exp });
            s.Send(new GodPosInfoResponse { godPosInfo = w });
        }

        /// <summary>Raises the weapon's star once its level reaches what the star needs, taking the star's materials.</summary>
        [Answers(MID.GodUpStarReq)]
        void GodUpStar(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            GodPosInfo w = s.Player.Weapon;
            var star = Tables.Row("God_starDef", w.starId);
            if (((GodUpStarRequest)req).pos != w.pos || star == null || Num(star, "next_id") == 0
                || Num(Tables.Row("God_levelDef", w.levelId), "level") < Num(star, "need_level")) { Error(s, ErrorGrowthRefused); return; }
            if (!TakeAll(s, star["consume"])) { Error(s, ErrorGrowthCost); return; }
            w.starId = (int)Num(star, "next_id");
            s.Send(new GodUpStarResponse { pos = w.pos, starId = w.starId });
            s.Send(new GodPosInfoResponse { godPosInfo = w });
        }

        // ---- Job 12: fashion, mounts and wings ----

        /// <summary>The looks the client knows: every FashionDef row, locked or not (isLock 0: locked; permanent, so no end time).</summary>
        [Answers(MID.FashionListReq)]
        void FashionList(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var res = new FashionInfoResponse();
            res.info.AddRange(Tables.Rows("FashionDef").Select(r => (int)Num(r, "id"))
                .Select(id => new FashionInfo { modelId = id, isLock = s.Player.FashionUnlocked.Contains(id) ? 1 : 0,
                    stars = s.Player.FashionStars.TryGetValue(id, out int stars) ? stars : 0 }));
            s.Send(res);
        }

        /// <summary>Unlocks a look whose conditions the player meets ("kind,id,count;...": 2, 3, 6, 7 goods taken from the
        /// bag; 4 another look unlocked); its exp goes to the fashion shop.</summary>
        [Answers(MID.FashionUnLockReq)]
        void FashionUnLock(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            int id = ((FashionUnLockRequest)req).modelId;
            var row = Tables.Row("FashionDef", id);
            if (row == null || s.Player.FashionUnlocked.Contains(id)) { Error(s, ErrorGrowthRefused); return; }
            var conditions = row["cost"].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Split(',').Select(int.Parse).ToArray()).ToList();
            // A look with no conditions is only given (the first-charge mount: paid), never unlocked here.
            if (conditions.Count == 0 || !conditions.All(c => c[0] == 4 ? s.Player.FashionUnlocked.Contains(c[1]) : new[] { 2, 3, 6, 7 }.Contains(c[0]))) { Error(s, ErrorGrowthRefused); return; }
            if (!TakeAll(s, string.Join(";", conditions.Where(c => c[0] != 4).Select(c => c[1] + "," + c[2])))) { Error(s, ErrorGrowthCost); return; }
            s.Player.FashionUnlocked.Add(id);
            s.Player.FashionShop.exp += (int)Num(row, "exp");
            s.Send(new FashionUnLockResponse { modelId = id, shop = s.Player.FashionShop });
        }

        /// <summary>The fashion shop rises a level (below its last Fashion_shopDef row) once its exp reaches the level's row
        /// (exp, which is spent), for that row's costCurrency.</summary>
        [Answers(MID.FashionShopUpReq)]
        void FashionShopUp(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            FashionShop shop = s.Player.FashionShop;
            var row = Tables.Rows("Fashion_shopDef").FirstOrDefault(r => Num(r, "level") == shop.level);
            if (row == null || !Tables.Rows("Fashion_shopDef").Any(r => Num(r, "level") == shop.level + 1) || shop.exp < Num(row, "exp")) { Error(s, ErrorGrowthRefused); return; }
            if (!TakeAll(s, row["costCurrency"])) { Error(s, ErrorGrowthCost); return; }
            shop.exp -= (int)Num(row, "exp");
            shop.level++;
            s.Send(new FashionShopUpResponse { shop = shop });
        }

        /// <summary>Raises an unlocked look's stars by one, below its FashionstarsDef row's most, taking the row's cost.</summary>
        [Answers(MID.FashionUpStarsReq)]
        void FashionUpStars(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            int id = ((FashionUpStarsRequest)req).modelId;
            var row = Tables.Row("FashionDef", id);
            var stars = row == null ? null : Tables.Row("FashionstarsDef", Num(row, "starsId"));
            s.Player.FashionStars.TryGetValue(id, out int now);
            if (stars == null || !s.Player.FashionUnlocked.Contains(id) || now >= Num(stars, "maxStarsNum")) { Error(s, ErrorGrowthRefused); return; }
            if (!TakeAll(s, stars["cost"])) { Error(s, ErrorGrowthCost); return; }
            s.Player.FashionStars[id] = now + 1;
            s.Send(new FashionUpStarsResponse { modelId = id, stars = now + 1 });
        }

        /// <summary>Wears or takes off an unlocked look; the client learns its worn mount, wings or fashion as an attribute change.</summary>
        [Answers(MID.FashionPutReq)]
        void FashionPut(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var put = (FashionPutRequest)req;
            Player p = s.Player;
            var row = Tables.Row("FashionDef", put.modelId);
            if (row == null || !p.FashionUnlocked.Contains(put.modelId)) { Error(s, ErrorGrowthRefused); return; }
            int worn = put.isEquip ? put.modelId : 0;
            Property_Type type;
            switch ((Item_MainType)Num(row, "itemType"))
            {
                case Item_MainType.MOUNTS: if (!put.isEquip && p.Mount != put.modelId) worn = p.Mount; p.Mount = worn; type = Property_Type.Mount; break;
                case Item_MainType.FASHION: if (!put.isEquip && p.Fashion != put.modelId) worn = p.Fashion; p.Fashion = worn; type = Property_Type.Fashion; break;
                default: if (!put.isEquip && p.Wings != put.modelId) worn = p.Wings; p.Wings = worn; type = Property_Type.Wings; break;
            }
            var change = new ResPersonAttributeChangeMessage { personId = p.Id };
            change.ability.Add(new AttributeChanged { type = (int)type, value1 = worn });
            s.Send(change);
            s.Send(new FashionPutResponse { modelId = put.modelId, isEquip = put.isEquip });
        }

        /// <summary>The culture of a type (1 mounts: FashionMountDef rows; 2 wings: FashionWingDef rows).</summary>
        static FashionCultureInfoResponse CultureOf(Player p, int type)
        {
            FashionCultureInfoResponse c;
            if (!p.Culture.TryGetValue(type, out c)) p.Culture[type] = c = new FashionCultureInfoResponse { type = type };
            return c;
        }

        static string CultureTable(int type) { return type == 2 ? "FashionWingDef" : "FashionMountDef"; }

        [Answers(MID.FashionCultureInfoReq)]
        void FashionCultureInfo(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            s.Send(CultureOf(s.Player, ((FashionCultureInfoRequest)req).type));
        }

        /// <summary>Activates a culture at its first level and rank (the ids the client shows before activation).</summary>
        [Answers(MID.FashionActivationReq)]
        void FashionActivation(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var c = CultureOf(s.Player, ((FashionActivationRequest)req).type);
            if (c.modelId != 0) { Error(s, ErrorGrowthRefused); return; }
            c.modelId = c.type == 2 ? 20001 : 10001;
            c.rankModelId = c.type == 2 ? 10011 : 10001;
            s.Send(c);
        }

        /// <summary>Feeds one (type 1) or all held (type 2) of a culture's level-up goods; each gives its
        /// FashionItemConsumeDef exp, and the level rises while the exp covers it, up to a rank-up step (exp 0).</summary>
        [Answers(MID.FashionCultureUpLevelReq)]
        void FashionCultureUpLevel(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var up = (FashionCultureUpLevelRequest)req;
            var c = CultureOf(s.Player, up.cultureType);
            var level = Tables.Row(CultureTable(c.type), c.modelId);
            var goods = Tables.Rows("FashionItemConsumeDef").FirstOrDefault(r => Num(r, "type") == c.type && Num(r, "subType") == 1 && Num(r, "itemId") == up.itemModelId);
            if (level == null || Num(level, "exp") == 0 || goods == null) { Error(s, ErrorGrowthRefused); return; }
            long count = up.type == 2 ? s.Player.Count(up.itemModelId) : 1;
            if (count <= 0 || !Take(s, up.itemModelId, count)) { Error(s, ErrorGrowthCost); return; }
            c.exp += (int)(Num(goods, "exp") * count);
            for (; level != null && Num(level, "exp") > 0 && Num(level, "nextId") != 0 && c.exp >= Num(level, "exp"); level = Tables.Row(CultureTable(c.type), c.modelId))
            {
                c.exp -= (int)Num(level, "exp");
                c.modelId = (int)Num(level, "nextId");
            }
            s.Send(new FashionCultureUpLevelResponse { cultureType = c.type });
            s.Send(c);
        }

        /// <summary>At a rank-up step (a level row with exp 0), takes its costs and moves to the next level and rank.</summary>
        [Answers(MID.FashionCultureAdvancedReq)]
        void FashionCultureAdvanced(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var c = CultureOf(s.Player, ((FashionCultureAdvancedRequest)req).type);
            var level = Tables.Row(CultureTable(c.type), c.modelId);
            var rank = Tables.Row("FashionRankDef", c.rankModelId);
            if (level == null || Num(level, "exp") != 0 || Num(level, "nextId") == 0 || rank == null || Num(rank, "next_id") == 0) { Error(s, ErrorGrowthRefused); return; }
            if (!TakeAll(s, level["costs"])) { Error(s, ErrorGrowthCost); return; }
            c.modelId = (int)Num(level, "nextId");
            c.rankModelId = (int)Num(rank, "next_id");
            s.Send(c);
        }

        // ---- Job 13: achievements ----

        Achievement AchievementOf(Player p, Dictionary<string, string> row)
        {
            int id = (int)Num(row, "id");
            var a = new Achievement { modelId = id, getTime = p.CreateTime * 1000 };
            bool met = Conditions(p, row["totalValue"], a.condtionList);
            a.status = (int)(p.AchievementsTaken.Contains(id) ? AccomplishmentStatus.Get : met ? AccomplishmentStatus.Achieve : AccomplishmentStatus.Processing);
            return a;
        }

        void SendAchievements(Session s)
        {
            var res = new AchievementListResponse();
            res.achievementList.AddRange(Tables.Rows("AchievementDef").Select(r => AchievementOf(s.Player, r)));
            s.Send(res);
        }

        [Answers(MID.AchievementListReq)]
        void AchievementList(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            SendAchievements(s);
        }

        /// <summary>Takes the reward box of a reached achievement ("kind,goods,count;..."); the list follows.</summary>
        [Answers(MID.AchievementGetReq)]
        void AchievementGet(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var row = Tables.Row("AchievementDef", ((AchievementGetRequest)req).targetConfigID);
            if (row == null || AchievementOf(s.Player, row).status != (int)AccomplishmentStatus.Achieve) { Error(s, ErrorGrowthRefused); return; }
            s.Player.AchievementsTaken.Add((int)Num(row, "id"));
            var box = Tables.Row("BoxDef", Num(row, "boxID"));
            foreach (string entry in (box == null ? "" : box["reward"]).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] k = entry.Split(',');
                Give(s, int.Parse(k[1]), long.Parse(k[2]), Goods_Channel.ChannelNone);
            }
            SendAchievements(s);
        }

        // ---- Job 13: titles ----

        Title TitleOf(Player p, Dictionary<string, string> row)
        {
            int id = (int)Num(row, "id");
            bool met = Conditions(p, row["totalValue"], null);
            return new Title
            {
                modelId = id, getTime = p.CreateTime * 1000, remainDays = (int)Num(row, "days"),
                status = p.WornTitle == id ? AccomplishmentStatus.Get : met ? AccomplishmentStatus.Achieve : AccomplishmentStatus.Processing,
            };
        }

        [Answers(MID.AchieveTitleListReq)]
        void TitleList(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var res = new TitleListResponse();
            res.titleList.AddRange(Tables.Rows("AchievetitleDef").Select(r => TitleOf(s.Player, r)));
            s.Send(res);
        }

        /// <summary>Wears a reached title (isTakeDown true, as the client sends it for a title it may wear) or takes
        /// the worn one off; each changed title is sent, and the worn title as the player's attribute, then the answer.</summary>
        [Answers(MID.TitleTakeReq)]
        void TitleTake(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var take = (TakeTileRequest)req;
            Player p = s.Player;
            var row = Tables.Row("AchievetitleDef", take.targetConfigID);
            if (row == null) { Error(s, ErrorGrowthRefused); return; }
            Title title = TitleOf(p, row);
            if (take.isTakeDown ? title.status != AccomplishmentStatus.Achieve : title.status != AccomplishmentStatus.Get) { Error(s, ErrorGrowthRefused); return; }
            var old = Tables.Row("AchievetitleDef", p.WornTitle);
            p.WornTitle = take.isTakeDown ? take.targetConfigID : 0;
            if (old != null && p.WornTitle != 0) s.Send(new AchieveTitleSingleResponse { title = TitleOf(p, old) });
            s.Send(new AchieveTitleSingleResponse { title = TitleOf(p, row) });
            var change = new ResPersonAttributeChangeMessage { personId = p.Id };
            change.ability.Add(new AttributeChanged { type = (int)Property_Type.achieveTitleId, value1 = p.WornTitle });
            s.Send(change);
            s.Send(new TakeTileResponse());
        }
    }
}
