// Stand-in game server: the answers of the pet jobs 17-18 (raising: level, star, aptitude wash, attribute points,
// skills, rename; recruit, lineup, explore, artifact) and the pets it keeps per player. Costs go through Take/TakeAll,
// grants through Give.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class Player
    {
        // The pets as the client reads them, the battle line-up and the reserve (pet ids in order), each pet's
        // attribute points by kind and its saved default scheme, the recruits made so far (each brings the next pet
        // of the book), the artifact level with its exp, and the explore missions.
        public readonly List<PetInfo> Pets = new List<PetInfo>();
        public readonly List<long> PetBattle = new List<long>(), PetPrepare = new List<long>();
        public readonly Dictionary<long, Dictionary<int, int>> PetPoints = new Dictionary<long, Dictionary<int, int>>();
        public readonly Dictionary<long, PetAbilityAttribute> PetSchemes = new Dictionary<long, PetAbilityAttribute>();
        public int Recruits, Artifact = 110501, ArtifactExp;
        public List<PetExplore> Explores;
        public bool PetKitGiven;

        public PetInfo Pet(long id)
        {
            return Pets.FirstOrDefault(x => x.petId == id);
        }

        /// <summary>The explore missions not started yet.</summary>
        public int ExploresLeft()
        {
            return Explores.Count(e => e.status == 1);
        }
    }

    public partial class World
    {
        /// <summary>What a new character of these jobs starts with: recruit tokens (a new character has no pet; it
        /// recruits its first ones), level pills and the stones that wash, raise stars and the artifact (three kinds of
        /// goods, so the bag keeps room for a draw; skill books and shards come from explore).</summary>
        const string PetKit = "2000017,5;110011,5;110021,3";
        // The rows of the client's pet list (the stand-in keeps no grid limit).
        const int PetGrids = 6;
        long m_nextPet = 7000000;

        /// <summary>At world entry (World.EnterMap): the starting goods once, then the pets and the artifact, which
        /// the client never asks for.</summary>
        void SendPets(Session s)
        {
            Player p = s.Player;
            if (!p.PetKitGiven) { p.PetKitGiven = true; GiveAll(s, PetKit); }
            var list = new PetListResponse { gridMaxNum = PetGrids };
            list.petInfo.AddRange(p.Pets);
            list.petId.AddRange(p.PetBattle);
            list.petIdPrepare.AddRange(p.PetPrepare);
            s.Send(list);
            s.Send(new PetArtifactResponse { modelId = p.Artifact, alreadyExp = p.ArtifactExp });
        }

        /// <summary>A new pet of that model: level 1, its aptitudes at four fifths of the book's, its own skills; it joins
        /// the reserve and the client learns it.</summary>
        void AddPet(Session s, int modelId)
        {
            var def = Tables.Row("PetDef", modelId);
            var pet = new PetInfo
            {
                petId = ++m_nextPet, modelId = modelId, name = def["name"], level = 1, state = Pet_State.Rest,
                skillInfo = new PetSkillInfo(), skillInfoNotSave = new PetSkillInfo(),
            };
            pet.aptitude.AddRange(Aptitudes(def).Select(a => new PetAptitude { type = a.type, maxValue = a.maxValue, value = a.maxValue * 4 / 5 }));
            pet.skillInfo.fixedSkill.AddRange(def["activeSkills"].Split(',').Where(x => x.Length > 0).Select(int.Parse));
            s.Player.Pets.Add(pet);
            s.Player.PetPrepare.Add(pet.petId);
            Ability(s.Player, pet);
            s.Send(new PetAddResponse { petInfo = pet });
        }

        /// <summary>The aptitudes a pet of this book row can reach (as the client's pet book shows them).</summary>
        static IEnumerable<PetAptitude> Aptitudes(Dictionary<string, string> def)
        {
            yield return new PetAptitude { type = PetAptitudeType.Aptitude_Grow_Up, maxValue = (int)Num(def, "grow_up") };
            yield return new PetAptitude { type = PetAptitudeType.Aptitude_Hp, maxValue = (int)Num(def, "hp") };
            yield return new PetAptitude { type = PetAptitudeType.Aptitude_Phy_Attack, maxValue = (int)Num(def, "phy_attack") };
            yield return new PetAptitude { type = PetAptitudeType.Aptitude_Magic_Attack, maxValue = (int)Num(def, "magic_attack") };
            yield return new PetAptitude { type = PetAptitudeType.Aptitude_Phy_Defense, maxValue = (int)Num(def, "phy_defense") };
            yield return new PetAptitude { type = PetAptitudeType.Aptitude_Magic_Defense, maxValue = (int)Num(def, "magic_defense") };
        }

        /// <summary>The pet's attributes: each fighting one its aptitude times its level, raised by its star's percent,
        /// the fight power a tenth of their sum; each pet attribute ten a level and the points given to its kind.</summary>
        static PetAbilityAttribute Ability(Player p, PetInfo pet)
        {
            var star = Tables.Row("Pet_star_upDef", pet.starUpModelId);
            Func<PetAptitudeType, string, int> at = (type, column) =>
                (int)(pet.aptitude.Where(a => a.type == type).Select(a => a.value).FirstOrDefault() * pet.level * (100 + Num(star, column)) / 100);
            var points = p.PetPoints.GetValueOrDefault(pet.petId) ?? new Dictionary<int, int>();
            var values = new Dictionary<AttributeType, int>
            {
                { AttributeType.PHY_ATTACK, at(PetAptitudeType.Aptitude_Phy_Attack, "phy_attack") },
                { AttributeType.PHY_DEFENCE, at(PetAptitudeType.Aptitude_Phy_Defense, "phy_defence") },
                { AttributeType.MAGIC_ATTACK, at(PetAptitudeType.Aptitude_Magic_Attack, "magic_attack") },
                { AttributeType.MAGIC_DEFENCE, at(PetAptitudeType.Aptitude_Magic_Defense, "magic_defence") },
                { AttributeType.HP, at(PetAptitudeType.Aptitude_Hp, "hp") },
            };
            values[AttributeType.FIGHT] = values.Values.Sum() / 10;
            foreach (int kind in new[] { 501, 502, 503, 504, 505 })
                values[(AttributeType)kind] = 10 * pet.level + points.GetValueOrDefault(kind);
            pet.ability = new PetAbilityAttribute();
            pet.ability.attr.AddRange(values.Select(v => new BaseAttribute { basetype = v.Key, attrValue = v.Value }));
            pet.hp = pet.hpMax = values[AttributeType.HP];
            return pet.ability;
        }

        /// <summary>The pet's attributes changed: the client stores them and redraws its lists.</summary>
        void SendAbility(Session s, PetInfo pet)
        {
            s.Send(new PetAttributeResponse { petId = pet.petId, ability = Ability(s.Player, pet) });
        }

        PetInfo OwnPet(Session s, long petId)
        {
            PetInfo pet = s.Player == null ? null : s.Player.Pet(petId);
            if (pet == null) Error(s, ErrorGrowthRefused);
            return pet;
        }


        // ---- Job 17: raising ----

        /// <summary>Feeds one of the named level-up goods, or (goods 0) all the level-up goods held (global 68); each gives
        /// its GoodsDef value as exp, and the level rises while the exp covers its Pet_levelDef row, five attribute
        /// points a level.</summary>
        [Answers(MID.PetUpLevelReq)]
        void PetUpLevel(Session s, object req)
        {
            var up = (PetUpLevelRequest)req;
            PetInfo pet = OwnPet(s, up.petId);
            if (pet == null) return;
            Func<PetInfo, Dictionary<string, string>> levelRow = x => Tables.Row("Pet_levelDef", long.Parse(Tables.Row("PetDef", x.modelId)["quality"] + x.level));
            if (Num(levelRow(pet), "next_id") == 0) { Error(s, ErrorGrowthRefused); return; }
            var feed = (up.itemModelId != 0 ? new[] { up.itemModelId } : Tables.Row("GlobalDef", 68)["value"].Split(',').Select(int.Parse))
                .Select(id => (id, count: up.itemModelId != 0 ? 1 : s.Player.Count(id))).Where(f => f.count > 0).ToList();
            if (feed.Count == 0 || !TakeAll(s, string.Join(";", feed.Select(f => f.id + "," + f.count)))) { Error(s, ErrorGrowthCost); return; }
            pet.exp += feed.Sum(f => Num(Tables.Row("GoodsDef", f.id), "value") * f.count);
            int was = pet.level;
            for (var row = levelRow(pet); Num(row, "next_id") != 0 && pet.exp >= Num(row, "next_exp"); row = levelRow(pet))
            {
                pet.exp -= Num(row, "next_exp");
                pet.level++;
                pet.attrPoint += 5;
            }
            if (pet.level != was)
            {
                var change = new ResPersonAttributeChangeMessage { personId = pet.petId };
                change.ability.Add(new AttributeChanged { type = (int)Property_Type.Level, value1 = pet.level });
                change.ability.Add(new AttributeChanged { type = (int)Property_Type.AttributePoint, value1 = pet.attrPoint });
                s.Send(change);
                SendAbility(s, pet);
            }
            s.Send(new PetExpChangeResponse { petId = pet.petId, currentExp = pet.exp });
            s.Send(new PetUpLevelResponse());
        }

        /// <summary>Raises the pet's star: the cost of the star it has (its star 0 row before the first), the row of
        /// the next star becomes its star.</summary>
        [Answers(MID.PetStarUpReq)]
        void PetStarUp(Session s, object req)
        {
            PetInfo pet = OwnPet(s, ((PetStarUpRequest)req).id);
            if (pet == null) return;
            var row = pet.starUpModelId != 0 ? Tables.Row("Pet_star_upDef", pet.starUpModelId)
                : Tables.Rows("Pet_star_upDef").FirstOrDefault(r => r["model_id"] == pet.modelId.ToString() && r["star"] == "0");
            if (row == null || Num(row, "next_id") == 0) { Error(s, ErrorGrowthRefused); return; }
            if (!TakeAll(s, row["costs"])) { Error(s, ErrorGrowthCost); return; }
            pet.starUpModelId = (int)Num(row, "next_id");
            s.Send(new PetStarUpResponse { modelId = pet.starUpModelId });
            SendAbility(s, pet);
        }

        static readonly Random s_wash = new Random();

        /// <summary>Washes the aptitudes for the book's wash cost: each is rolled again between three fifths of its
        /// highest and the highest, kept aside (with the skills) until saved.</summary>
        [Answers(MID.PetResetAptitudeReq)]
        void PetResetAptitude(Session s, object req)
        {
            PetInfo pet = OwnPet(s, ((PetResetAptitudeRequest)req).petId);
            if (pet == null) return;
            if (!TakeAll(s, Tables.Row("PetDef", pet.modelId)["wash_consume"])) { Error(s, ErrorGrowthCost); return; }
            pet.aptitudeNotSave.Clear();
            pet.aptitudeNotSave.AddRange(pet.aptitude.Select(a => new PetAptitude { type = a.type, maxValue = a.maxValue, value = s_wash.Next(a.maxValue * 3 / 5, a.maxValue + 1) }));
            pet.skillInfoNotSave = new PetSkillInfo();
            pet.skillInfoNotSave.fixedSkill.AddRange(pet.skillInfo.fixedSkill);
            pet.skillInfoNotSave.randomSkill.AddRange(pet.skillInfo.randomSkill);
            var res = new PetResetAptitudeResponse { petId = pet.petId, skillInfo = pet.skillInfoNotSave };
            res.aptitude.AddRange(pet.aptitudeNotSave);
            s.Send(res);
        }

        /// <summary>Keeps the washed aptitudes.</summary>
        [Answers(MID.PetResetAptitudeSaveReq)]
        void PetResetAptitudeSave(Session s, object req)
        {
            PetInfo pet = OwnPet(s, ((PetResetAptitudeSaveRequest)req).petId);
            if (pet == null) return;
            if (pet.aptitudeNotSave.Count == 0) { Error(s, ErrorGrowthRefused); return; }
            pet.aptitude.Clear();
            pet.aptitude.AddRange(pet.aptitudeNotSave);
            pet.aptitudeNotSave.Clear();
            pet.skillInfo = pet.skillInfoNotSave;
            pet.skillInfoNotSave = new PetSkillInfo();
            s.Send(new PetResetAptitudeSaveResponse { petId = pet.petId });
            SendAbility(s, pet);
        }

        /// <summary>The points given to each kind of attribute, the saved default scheme and the attributes.</summary>
        [Answers(MID.PetAttributePointDefaultReq)]
        void PetAttributePointDefault(Session s, object req)
        {
            PetInfo pet = OwnPet(s, ((PetAttributePointDefaultRequest)req).petId);
            if (pet == null) return;
            var added = new PetAbilityAttribute();
            added.attr.AddRange((s.Player.PetPoints.GetValueOrDefault(pet.petId) ?? new Dictionary<int, int>())
                .Select(x => new BaseAttribute { basetype = (AttributeType)x.Key, attrValue = x.Value }));
            s.Send(new PetAttributePointDefaultResponse
            {
                ability = s.Player.PetSchemes.GetValueOrDefault(pet.petId) ?? new PetAbilityAttribute(), addAbility = added, pointAbility = pet.ability,
            });
        }

        /// <summary>Gives the pet's points anew (the request holds them all): they may not pass five a level above the
        /// first.</summary>
        [Answers(MID.PetAddAttributePointReq)]
        void PetAddAttributePoint(Session s, object req)
        {
            var add = (PetAddAttributePointRequest)req;
            PetInfo pet = OwnPet(s, add.petId);
            if (pet == null) return;
            var points = (add.ability ?? new PetAbilityAttribute()).attr.Where(a => a.attrValue > 0).ToDictionary(a => (int)a.basetype, a => a.attrValue);
            int pool = (pet.level - 1) * 5;
            if (points.Values.Sum() > pool) { Error(s, ErrorGrowthRefused); return; }
            s.Player.PetPoints[pet.petId] = points;
            pet.attrPoint = pool - points.Values.Sum();
            s.Send(new PetAddAttributePointResponse { petId = pet.petId, attrPoint = pet.attrPoint, pointAbility = Ability(s.Player, pet) });
            SendAbility(s, pet);
        }

        [Answers(MID.PetAttributePointDefaultSaveReq)]
        void PetAttributePointDefaultSave(Session s, object req)
        {
            var save = (PetAttributePointDefaultSaveRequest)req;
            if (OwnPet(s, save.petId) == null) return;
            s.Player.PetSchemes[save.petId] = save.ability;
            s.Send(new PetAttributePointDefaultSaveResponse());
        }

        /// <summary>Learns a skill from its book in the bag (and the charm, when the player adds it).</summary>
        [Answers(MID.ReqSkillLearn)]
        void PetSkillLearn(Session s, object req)
        {
            var learn = (ReqSkillLearnMessage)req;
            PetInfo pet = OwnPet(s, learn.petId);
            if (pet == null) return;
            var book = Tables.Rows("GoodsDef").FirstOrDefault(g => g["type"] == "15" && g["activateSkillID"] == learn.skillModelID.ToString() && s.Player.Count(int.Parse(g["id"])) > 0);
            var res = new ResSkillLearnMessage { petId = pet.petId, skillModelID = learn.skillModelID, itemId = learn.itemId };
            string cost = book == null ? null : book["id"] + ",1" + (learn.itemId != 0 ? ";" + learn.itemId + ",1" : "");
            if (cost != null && !pet.skillInfo.fixedSkill.Concat(pet.skillInfo.randomSkill).Contains(learn.skillModelID) && TakeAll(s, cost))
            {
                res.type = 1;
                var skill = Tables.Row("SkillDef", learn.skillModelID);
                (skill != null && skill["petSkillType"] == "1" ? pet.skillInfo.fixedSkill : pet.skillInfo.randomSkill).Add(learn.skillModelID);
            }
            s.Send(res);
        }

        /// <summary>Renames a pet (GrowthA's NameChange answers the rename request of every kind).</summary>
        bool RenamePet(Session s, GoodsNameChangeRequest r, GoodsNameChangeResponse res)
        {
            PetInfo pet = s.Player == null ? null : s.Player.Pet(r.petId);
            if (r.type != NameChange_Type.PET_NAME || pet == null || string.IsNullOrEmpty(r.name)) return false;
            pet.name = r.name;
            res.status = 1;
            return true;
        }


        // ---- Job 18: recruit, lineup, explore, artifact ----

        /// <summary>A recruit draw (global 67, by type): the first of its costs the player holds pays; a draw of type 3
        /// or 4 brings ten pets, the others one, each the next pet of the book in turn.</summary>
        [Answers(MID.PetRecruitReq)]
        void PetRecruit(Session s, object req)
        {
            int type = ((PetRecruitRequest)req).type;
            string[] draws = Tables.Row("GlobalDef", 67)["value"].Split(';');
            if (s.Player == null || type < 1 || type > draws.Length) { Error(s, ErrorGrowthRefused); return; }
            string cost = draws[type - 1].Split('|')[1].Split('@')[0].Split('_')
                .FirstOrDefault(c => s.Player.Count(int.Parse(c.Split(',')[0])) >= long.Parse(c.Split(',')[1]));
            if (cost == null || !TakeAll(s, cost)) { Error(s, ErrorGrowthCost); return; }
            var book = Tables.Rows("PetDef").Select(r => int.Parse(r["id"])).OrderBy(id => id).ToList();
            var res = new PetRecruitResponse { status = 1, type = type };
            for (int i = type == 3 || type == 4 ? 10 : 1; i > 0; i--)
            {
                int modelId = book[s.Player.Recruits++ % book.Count];
                AddPet(s, modelId);
                res.GoodList.Add(new RecruitPrize { modelId = modelId, count = 1 });
            }
            s.Send(res);
        }

        /// <summary>Makes a pet of its shards (the book's fragmentNum "goods,count"); the pet comes first, so the
        /// artifact page that redraws as the shards go lists it.</summary>
        [Answers(MID.PetSynthesisReq)]
        void PetSynthesis(Session s, object req)
        {
            var def = Tables.Row("PetDef", ((PetSynthesisRequest)req).modelId);
            if (s.Player == null || def == null) { Error(s, ErrorGrowthRefused); return; }
            string[] shards = def["fragmentNum"].Split(',');
            if (s.Player.Count(int.Parse(shards[0])) < long.Parse(shards[1])) { Error(s, ErrorGrowthCost); return; }
            AddPet(s, (int)Num(def, "id"));
            Take(s, int.Parse(shards[0]), long.Parse(shards[1]));
            s.Send(new PetSynthesisResponse());
        }

        /// <summary>A reserve pet joins the battle line-up.</summary>
        [Answers(MID.PetBattleAddReq)]
        void PetBattleAdd(Session s, object req)
        {
            PetInfo pet = OwnPet(s, ((PetBattleAddRequest)req).petId);
            if (pet == null) return;
            if (!s.Player.PetPrepare.Remove(pet.petId)) { Error(s, ErrorGrowthRefused); return; }
            s.Player.PetBattle.Add(pet.petId);
            s.Send(new PetBattleAddResponse { petId = pet.petId });
        }

        /// <summary>The pets a pet instance takes (the embattle panel): the player's own of those named, as many as the
        /// instance row's petCount; the client then enters the instance.</summary>
        [Answers(MID.PetBattleInstanceAddReq)]
        void PetBattleInstanceAdd(Session s, object req)
        {
            var add = (PetBattleInstanceAddRequest)req;
            var def = Tables.Row("MapinstanceDef", add.instanceModelId);
            if (s.Player == null || def == null) { Error(s, ErrorGrowthRefused); return; }
            var res = new PetBattleInstanceAddResponse();
            res.petId.AddRange(add.petId.Distinct().Where(id => s.Player.Pet(id) != null).Take(Int(def["petCount"])));
            s.Send(res);
        }

        /// <summary>A battle pet goes back to the reserve.</summary>
        [Answers(MID.PetBattleRemoveReq)]
        void PetBattleRemove(Session s, object req)
        {
            PetInfo pet = OwnPet(s, ((PetBattleRemoveRequest)req).petId);
            if (pet == null) return;
            if (!s.Player.PetBattle.Remove(pet.petId)) { Error(s, ErrorGrowthRefused); return; }
            s.Player.PetPrepare.Add(pet.petId);
            s.Send(new PetBattleRemoveResponse { petId = pet.petId });
        }

        /// <summary>Two pets change places (type 1: a battle slot, 2: a reserve slot).</summary>
        [Answers(MID.PetBattleMoveReq)]
        void PetBattleMove(Session s, object req)
        {
            var move = (PetBattleMoveRequest)req;
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            Func<BattleMove, List<long>> list = m => m.type == 1 ? s.Player.PetBattle : s.Player.PetPrepare;
            Func<BattleMove, bool> holds = m => m != null && m.pos >= 0 && m.pos < list(m).Count && list(m)[m.pos] == m.petId;
            if (!holds(move.moveOut) || !holds(move.moveIn)) { Error(s, ErrorGrowthRefused); return; }
            list(move.moveOut)[move.moveOut.pos] = move.moveIn.petId;
            list(move.moveIn)[move.moveIn.pos] = move.moveOut.petId;
            s.Send(new PetBattleMoveResponse { moveOut = move.moveOut, moveIn = move.moveIn });
        }

        /// <summary>The explore missions, one of each PetexploreDef star, made at the first look.</summary>
        [Answers(MID.PetExploreReq)]
        void PetExplore(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            Player p = s.Player;
            if (p.Explores == null)
                p.Explores = Tables.Rows("PetexploreDef").Select(r => int.Parse(r["id"]))
                    .Select(star => new PetExplore { exploreId = star, star = star, status = 1, languageId = 110000 + star }).ToList();
            foreach (var e in p.Explores.Where(e => e.status == 2)) e.surplusTime = Math.Max(0, e.endTime - Now());
            var res = new PetExploreResponse { totalNum = Tables.Rows("PetexploreDef").Count, surplusNum = p.ExploresLeft() };
            res.petExploreList.AddRange(p.Explores);
            s.Send(res);
        }

        /// <summary>Sends a pet of the mission's quality or better, on no other mission, for the mission's time; when it
        /// ends the mission is done (status 3) and the client learns it.</summary>
        [Answers(MID.PetExploreStartReq)]
        void PetExploreStart(Session s, object req)
        {
            var start = (PetExploreStartRequest)req;
            PetInfo pet = OwnPet(s, start.petId);
            if (pet == null) return;
            Player p = s.Player;
            PetExplore e = p.Explores == null ? null : p.Explores.FirstOrDefault(x => x.exploreId == start.exploreId);
            var def = e == null ? null : Tables.Row("PetexploreDef", e.star);
            if (def == null || e.status != 1 || p.Explores.Any(x => x.status != 1 && x.petId == pet.petId)
                || Num(Tables.Row("PetDef", pet.modelId), "quality") < Num(def, "quality")) { Error(s, ErrorGrowthRefused); return; }
            e.status = 2;
            e.petId = pet.petId;
            e.petModelId = pet.modelId;
            e.surplusTime = Num(def, "time") * 1000;
            e.endTime = Now() + e.surplusTime;
            s.Send(new PetExploreOneResponse { petExplore = e, status = 1, surplusNum = p.ExploresLeft() });
            System.Threading.Tasks.Task.Delay((int)e.surplusTime).ContinueWith(_ =>
            {
                lock (this)
                {
                    if (e.status != 2) return;
                    e.status = 3;
                    e.surplusTime = 0;
                    s.Send(new PetExploreOneResponse { petExplore = e, status = 1, surplusNum = p.ExploresLeft() });
                }
            });
        }

        /// <summary>Takes a done mission's reward ("career,goods,count"); the mission leaves the list (status 3).</summary>
        [Answers(MID.PetExploreReceivePrizeReq)]
        void PetExploreReceivePrize(Session s, object req)
        {
            long id = ((PetExploreReceivePrizeRequest)req).exploreId;
            Player p = s.Player;
            PetExplore e = p == null || p.Explores == null ? null : p.Explores.FirstOrDefault(x => x.exploreId == id);
            if (e == null || e.status != 3) { Error(s, ErrorGrowthRefused); return; }
            string[] reward = Tables.Row("PetexploreDef", e.star)["reward_random"].Split(',');
            Give(s, int.Parse(reward[1]), long.Parse(reward[2]));
            p.Explores.Remove(e);
            s.Send(new PetExploreOneResponse { petExplore = new PetExplore { exploreId = id }, status = 3, surplusNum = p.ExploresLeft() });
        }

        /// <summary>Raises the artifact to its next level: for the level's stones, or for its exp.</summary>
        [Answers(MID.PetArtifactUpgradeReq)]
        void PetArtifactUpgrade(Session s, object req)
        {
            Player p = s.Player;
            var row = p == null ? null : Tables.Row("PetArtifactDef", p.Artifact);
            if (row == null || ((PetArtifactUpgradeRequest)req).modelId != p.Artifact || Num(row, "next_level") == 0) { Error(s, ErrorGrowthRefused); return; }
            if (Num(row, "exp") == 0 ? !TakeAll(s, row["consume"]) : p.ArtifactExp < Num(row, "exp")) { Error(s, ErrorGrowthCost); return; }
            p.ArtifactExp -= (int)Num(row, "exp");
            p.Artifact = (int)Num(row, "next_level");
            s.Send(new PetArtifactResponse { modelId = p.Artifact, alreadyExp = p.ArtifactExp });
        }
    }
}
