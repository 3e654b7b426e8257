// Stand-in game server: the answers of the world, quest and PvE jobs 39-43 (auto-fight and kill-count practice rewards;
// map instances and their modes; the sky tower and LianXianLu; the world boss and TianMo; the guild boss). Monsters,
// hits and deaths are MapObjects.cs's; a kill there reaches MonsterKilled here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ProtoMessage;

namespace GameServer
{
    public partial class Player
    {
        /// <summary>The monsters the player has killed (job 39, the practice rewards count them).</summary>
        public int MonsterKills;
        /// <summary>The PracticerewardDef rows claimed.</summary>
        public readonly HashSet<int> PracticeRewardsClaimed = new HashSet<int>();
        /// <summary>The player's record of each instance (MapinstanceDef id): challenges used, layer and stars reached,
        /// unlocked once cleared.</summary>
        public readonly Dictionary<int, InstanceRecord> InstanceRecords = new Dictionary<int, InstanceRecord>();
        /// <summary>The instance the player is in (0: none), its copy of the instance's map, and the map and spot it came from.</summary>
        public int Instance, Copy, ReturnMap;
        public Vector3 ReturnSpot;
        /// <summary>The sky tower's rank award claimed (job 41), and the LianXianLu awards claimed ("type,config id").</summary>
        public bool BabelAwardClaimed;
        public readonly HashSet<string> LianXianLuClaimed = new HashSet<string>();
        /// <summary>When the player entered its instance (the guild boss's kill time counts from it).</summary>
        public long InstanceEntered;
        /// <summary>The damage the player dealt on each map (the damage records; an instance's count starts at its entry).</summary>
        public readonly Dictionary<int, int> MapDamage = new Dictionary<int, int>();
        /// <summary>The damage the player dealt in each instance (by MapinstanceDef id; instances may share a map), since its entry.</summary>
        public readonly Dictionary<int, int> InstanceDamage = new Dictionary<int, int>();
        /// <summary>The trigger events of the player's instance that have run, and what they brought onto its map.</summary>
        public readonly List<int> InstanceEvents = new List<int>();
        public readonly List<MapThing> EventSpawns = new List<MapThing>();
    }

    public partial class World
    {
        /// <summary>A monster the player killed (MapObjects.Die).</summary>
        void MonsterKilled(Session s, MapThing t)
        {
            Player p = s.Player;
            p.MonsterKills++;
            var boss = Tables.Rows("World_bossDef").FirstOrDefault(r => Int(r["boss_id"]) == t.ModelId && Int(r["id"]) == t.MapId);
            if (boss != null) WorldBossKilled(s, t, boss);
            if (p.Instance == 0 || QianKunLianKill(s)) return;
            s.Send(Navigation(p.MapId, p.Copy, false));
            if (MapThings(p.MapId, p.Copy).Where(m => m.Type == TypeMonster).All(m => m.Dead)
                && (p.InstanceEvents.Count == 0 || TriggerEvents(p.MapId).Where(e => Value(e, "type") == 2).All(e => p.InstanceEvents.Contains((int)Value(e, "id")))))
                foreach (Session o in InstanceMates(s)) FinishInstance(o, true);
        }

        /// <summary>The player and its team's members in its instance on its map: they share its end and its events (the server's push,
        /// whose trigger list TriggerManager.OnTriggers splits into the captain's and the members' part).</summary>
        List<Session> InstanceMates(Session s)
        {
            return OnMap(s.Player.MapId, s.Player.Copy).Where(o => o == s || s.Player.Team != null && o.Player.Team == s.Player.Team && o.Player.Instance == s.Player.Instance).ToList();
        }

        /// <summary>The trigger events of a map (its config's triggereventdef rows, which TriggerManager reads too).</summary>
        static List<XmlNode> TriggerEvents(int mapId)
        {
            XmlDocument doc = MapConfig(mapId);
            return doc == null ? new List<XmlNode>() : doc.SelectNodes("/*/*/triggereventdef/*").Cast<XmlNode>().ToList();
        }

        /// <summary>An event of the player's instance reached (job 40, TriggerManager.ReqMapInstanceEvent: the first on entry,
        /// then those an event hands on): the server keeps it and has the clients of the team's members there run it.</summary>
        [Answers(MID.MapInstanceEventReq)]
        void InstanceEvent(Session s, object req)
        {
            int id = ((MapInstanceEventRequest)req).evenId;
            Player p = s.Player;
            if (p.Instance == 0 || !TriggerEvents(p.MapId).Any(e => (int)Value(e, "id") == id)) return;
            foreach (Session o in InstanceMates(s))
            {
                if (!o.Player.InstanceEvents.Contains(id)) o.Player.InstanceEvents.Add(id);
                o.Send(new MapInstanceServerEventResponse { evenId = id });
            }
        }

        /// <summary>An event brings its monster, NPC or gather node (job 40, TriggerManager.ReqMapInstanceRefresh; type 2, 3, 4
        /// as the client's CharacterType) to the event's spot, once for the team's members there; their clients walk on to it.</summary>
        [Answers(MID.MapInstanceRefreshReq)]
        void InstanceRefresh(Session s, object req)
        {
            var r = (MapInstanceRefreshRequest)req;
            Player p = s.Player;
            XmlNode e = TriggerEvents(p.MapId).FirstOrDefault(n => (int)Value(n, "id") == r.evenId);
            if (p.Instance == 0 || e == null || r.type < TypeMonster || r.type > TypeCollect || p.InstanceEvents.Contains(r.evenId) && p.EventSpawns.Any(t => t.ModelId == r.modelID)) return;
            var thing = new MapThing { Id = ++m_nextThing, Type = r.type, ModelId = r.modelID, MapId = p.MapId, Copy = p.Copy, Level = 1,
                X = Value(e, "position/x"), Y = Value(e, "position/z"), Z = Value(e, "position/y"), MaxHp = 1, Hp = 1 };
            MonsterStats(thing);
            MapThings(p.MapId, p.Copy).Add(thing);
            var res = new MapObjectEnterMapResponse();
            res.mapObjects.Add(MapObjectOf(thing));
            foreach (Session o in OnMap(p.MapId, p.Copy)) o.Send(res);
            foreach (Session o in InstanceMates(s))
            {
                if (!o.Player.InstanceEvents.Contains(r.evenId)) o.Player.InstanceEvents.Add(r.evenId);
                o.Player.EventSpawns.Add(thing);
                o.Send(Navigation(p.MapId, p.Copy, false));
                o.Send(new MapInstanceRefreshResponse { evenId = r.evenId });
            }
        }

        /// <summary>An instance's goals (jobs 40-43): each monster of its map, how many of them are dead (state 1 under way,
        /// 2 done); on entry all of them stand again.</summary>
        MapInstanceNavigationResponse Navigation(int map, int copy, bool entry)
        {
            var res = new MapInstanceNavigationResponse();
            foreach (var g in MapThings(map, copy).Where(m => m.Type == TypeMonster).GroupBy(m => m.ModelId))
            {
                int dead = entry ? 0 : g.Count(m => m.Dead);
                res.progress.Add(new ConditionInfo { key = g.Key, value = g.Count(), curValue = dead, state = dead == g.Count() ? 2 : 1 });
            }
            return res;
        }

        /// <summary>A hit the player dealt to a monster (MapObjects.CountHurt).</summary>
        void MonsterHit(Session s, MapThing t, int damage)
        {
            s.Player.MapDamage[t.MapId] = s.Player.MapDamage.GetValueOrDefault(t.MapId) + damage;
            if (s.Player.Instance != 0) s.Player.InstanceDamage[s.Player.Instance] = s.Player.InstanceDamage.GetValueOrDefault(s.Player.Instance) + damage;
        }

        InstanceRecord Record(Player p, int id)
        {
            InstanceRecord r;
            // A sky tower (type 12) record's layer is the floor to climb, the first at the start.
            if (!p.InstanceRecords.TryGetValue(id, out r)) p.InstanceRecords[id] = r = new InstanceRecord { configId = id, layer = Tables.Row("MapinstanceDef", id)?["type"] == "12" ? 1 : 0 };
            return r;
        }

        /// <summary>The player's instance records (job 40): one for each MapinstanceDef row.</summary>
        [Answers(MID.MapInstanceRecordsReq)]
        void InstanceRecords(Session s, object req)
        {
            var res = new MapInstanceRecordsResponse();
            res.records.AddRange(Tables.Rows("MapinstanceDef").Select(r => Record(s.Player, Int(r["id"]))));
            s.Send(res);
        }

        /// <summary>Entering an instance (job 40): the player is told the instance (its time runs exist_time seconds) and
        /// moves to its map; a challenge is used. It comes back where it left from.</summary>
        [Answers(MID.EnterMapInstanceReq)]
        void EnterInstance(Session s, object req)
        {
            int id = ((EnterMapInstanceRequest)req).modelID;
            var def = Tables.Row("MapinstanceDef", id);
            Team team = s.Player.Team;
            if (!ModeEntry(s, (EnterMapInstanceRequest)req, def)) return;
            if (def != null && team != null && ((EnterMapInstanceRequest)req).fightType == 2 && team.Members.Count + BotsOf(team).Count < Int(def["min_players"]))
            {
                Error(s, ErrorTeamTooSmall);
                return;
            }
            if (def != null && def["team_confirm"] == "1" && Int(def["max_players"]) > 1 && team != null && team.Members.Count > 1)
            {
                // A team instance asks every member first (the ready panel); all ready, all enter.
                m_readyChecks[team] = (id, new List<long>());
                foreach (Player m in team.Members) SessionOf(m.Id)?.Send(new EnterMapInstanceConfirmResponse { modelID = id });
                return;
            }
            EnterInstanceNow(s, id);
        }

        const int ErrorTeamTooSmall = 93001;

        /// <summary>A team's ready check (job 40): the instance its member asked for, the members who are ready.</summary>
        readonly Dictionary<Team, (int Instance, List<long> Ready)> m_readyChecks = new Dictionary<Team, (int, List<long>)>();

        /// <summary>A member is ready (TeamReadyPanel.OnReady): every member learns who is; once all are, they all enter.</summary>
        [Answers(MID.EnterMapInstanceConfirmReq)]
        void ConfirmInstance(Session s, object req)
        {
            Team t = s.Player.Team;
            (int Instance, List<long> Ready) check;
            if (t == null || !m_readyChecks.TryGetValue(t, out check) || check.Instance != ((EnterMapInstanceConfirmRequest)req).modelID) return;
            if (!check.Ready.Contains(s.Player.Id)) check.Ready.Add(s.Player.Id);
            var res = new EnterMapInstanceConfirmResponse { modelID = check.Instance };
            res.playerId.AddRange(check.Ready);
            List<Session> sessions = TeamOf(s);
            foreach (Session o in sessions) o.Send(res);
            if (!t.Members.All(m => check.Ready.Contains(m.Id))) return;
            m_readyChecks.Remove(t);
            foreach (Session o in sessions) EnterInstanceNow(o, check.Instance);
        }

        /// <summary>A member gives up (TeamReadyPanel.OnClose): the check ends and every member's panel closes.</summary>
        [Answers(MID.EnterMapInstanceCancelReq)]
        void CancelInstance(Session s, object req)
        {
            Team t = s.Player.Team;
            if (t == null || !m_readyChecks.Remove(t)) return;
            foreach (Player m in t.Members) SessionOf(m.Id)?.Send(new EnterMapInstanceCancelResponse());
        }

        /// <summary>The number of the last copy of an instance's map made.</summary>
        int m_copies;

        void EnterInstanceNow(Session s, int id)
        {
            var def = Tables.Row("MapinstanceDef", id);
            Player p = s.Player;
            if (def == null) return;
            if (p.Instance == 0) { p.ReturnMap = p.MapId; p.ReturnSpot = new Vector3 { x = p.X, y = p.Y, z = p.Z }; }
            p.Instance = id;
            InstanceRecord record = Record(p, id);
            record.count++;
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            p.InstanceEntered = now;
            foreach (MapThing t in p.EventSpawns) MapThings(t.MapId, t.Copy).Remove(t);
            p.EventSpawns.Clear();
            p.InstanceEvents.Clear();
            s.Send(new EnterMapInstanceResponse { mapInstanceInfo = new MapInstanceInfo { modelID = id, startTime = now, endTime = now + Int(def["exist_time"]),
                layer = record.layer, count = record.count, state = 1 } });
            int map = Int(def["map_id"]);
            // The instance's map is a copy of its own (its objects and their news), shared by the team's members in the same
            // instance, a guild's members in its guild arena (type 6) and everyone in the TianMo rift (type 17).
            Session mate = m_sessions.FirstOrDefault(o => o != s && o.Player != null && o.Player.Copy != 0 && o.Player.Instance == id
                && (def["type"] == "17" || (def["type"] == "6" ? o.Player.Guild == p.Guild : p.Team != null && o.Player.Team == p.Team)));
            int copy = mate != null ? mate.Player.Copy : ++m_copies;
            p.MapDamage.Remove(map);
            p.InstanceDamage.Remove(id);
            s.Send(Navigation(map, copy, true));
            MoveToMap(s, map, PortalBorn(map, 0), 1, copy);
            QianKunLianEntered(s, id);
        }

        /// <summary>An instance is over (job 40): cleared, its awards ("goods,count;...") are given and shown, and it is unlocked
        /// (its stars, its layer); the activity that lists it counts one more time.</summary>
        void FinishInstance(Session s, bool success)
        {
            Player p = s.Player;
            var def = Tables.Row("MapinstanceDef", p.Instance);
            var res = new MapInstanceFinishResponse { modelID = p.Instance, success = success };
            if (def["type"] == "17") TianMoFinished(s);
            if (def["type"] == "6") GuildBossKilled(s);
            JuLingFinished(s, success);
            if (success)
            {
                InstanceRecord record = Record(p, p.Instance);
                record.unLock = true;
                record.star = 3;
                record.layer = def["type"] == "12" ? record.layer + 1 : Math.Max(record.layer, 1);
                foreach (string cell in def["awards"].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] c = cell.Split(',');
                    Give(s, int.Parse(c[0]), long.Parse(c[1]), Goods_Channel.ChannelNone);
                    res.rewardRecords.Add(new RewardRecord { modelid = int.Parse(c[0]), num = int.Parse(c[1]) });
                }
                foreach (var a in Tables.Rows("ActivityDef").Where(a => a["function"].StartsWith("3,") && a["function"].Split(',').Skip(1).Contains(p.Instance.ToString())))
                    ActivityDone(s, Int(a["id"]));
            }
            s.Send(res);
            ModeFinished(s, def, success);
        }

        /// <summary>The sky tower's state (job 41): the floor the player climbs, and the monsters left on its map.</summary>
        [Answers(MID.BabelBaseInfoReq)]
        void BabelBaseInfo(Session s, object req)
        {
            Player p = s.Player;
            var tower = Tables.Rows("MapinstanceDef").FirstOrDefault(r => r["type"] == "12");
            s.Send(new BabelBaseInfoResponse { layer = tower == null ? 0 : Record(p, Int(tower["id"])).layer,
                remainMonsterCount = p.Instance == 0 ? 0 : MapThings(p.MapId, p.Copy).Count(m => m.Type == TypeMonster && !m.Dead) });
        }

        /// <summary>The floors the player has cleared in the sky tower (job 41).</summary>
        int FloorsCleared(Player p)
        {
            var tower = Tables.Rows("MapinstanceDef").FirstOrDefault(r => r["type"] == "12");
            InstanceRecord r;
            return tower != null && p.InstanceRecords.TryGetValue(Int(tower["id"]), out r) ? r.layer - 1 : 0;
        }

        /// <summary>The sky tower's ranking (job 41): the players by floors cleared; the rank award (the GlobalDef row of the
        /// player's rank, as the client reads it) can be claimed (1) once a floor is cleared, and is claimed (2) once.</summary>
        BabelRankResponse BabelRank(Player p)
        {
            var ranked = m_accounts.Values.SelectMany(a => a.Players).Where(o => FloorsCleared(o) > 0).OrderByDescending(FloorsCleared).ToList();
            var res = new BabelRankResponse { myRank = ranked.IndexOf(p) + 1, status = p.BabelAwardClaimed ? 2 : FloorsCleared(p) > 0 ? 1 : 0 };
            res.rank.AddRange(ranked.Select(o => new BableStarRankInfo { playerName = o.Name, layer = FloorsCleared(o) }));
            res.awardCount = TowerTokens(BabelRankAward(res.myRank));
            return res;
        }

        /// <summary>The award of a tower rank: GlobalDef 103, 104, 105 for the first three, 106 for 4-10 (UIMapInstanceRankPanel).</summary>
        static string BabelRankAward(int rank)
        {
            int id = rank == 1 ? 103 : rank == 2 ? 104 : rank == 3 ? 105 : rank >= 4 && rank <= 10 ? 106 : 0;
            return Tables.Row("GlobalDef", id)?["value"] ?? "";
        }

        /// <summary>The tower tokens (the goods GlobalDef 38 names) of an award "career,goods,count,bind;...".</summary>
        static int TowerTokens(string award)
        {
            string token = Tables.Row("GlobalDef", 38)?["value"];
            return award.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Split(',')).Where(c => c.Length > 2 && c[1] == token).Sum(c => Int(c[2]));
        }

        [Answers(MID.BabelRankReq)]
        void BabelRankAnswer(Session s, object req)
        {
            s.Send(BabelRank(s.Player));
        }

        /// <summary>Claiming the tower's rank award (job 41): given when it can be claimed; the answer tells the state.</summary>
        [Answers(MID.ReceiveBabelAwardReq)]
        void ReceiveBabelAward(Session s, object req)
        {
            BabelRankResponse rank = BabelRank(s.Player);
            if (rank.status == 1)
            {
                s.Player.BabelAwardClaimed = true;
                GiveCareer(s, BabelRankAward(rank.myRank), Goods_Channel.ChannelNone);
            }
            s.Send(new ReceiveBabelAwardResponse { status = s.Player.BabelAwardClaimed ? 2 : 0, awardCount = rank.awardCount });
        }

        /// <summary>A LianXianLu stage (a LianxianluDef row) is finished once its instance is cleared (job 41).</summary>
        bool StageFinished(Player p, Dictionary<string, string> row)
        {
            InstanceRecord r;
            return p.InstanceRecords.TryGetValue(Int(row["instance_id"]), out r) && r.unLock;
        }

        /// <summary>An award's state: 0 not reached, 1 to claim, 2 claimed.</summary>
        static int AwardState(Player p, int type, int configId, bool reached)
        {
            return p.LianXianLuClaimed.Contains(type + "," + configId) ? 2 : reached ? 1 : 0;
        }

        /// <summary>The LianXianLu chapters (job 41): one a map of the LianxianluDef rows, its all-pass award's state.</summary>
        [Answers(MID.LianXianLuMapInfoReq)]
        void LianXianLuMaps(Session s, object req)
        {
            Player p = s.Player;
            var res = new LianXianLuMapInfoResponse();
            foreach (var g in Tables.Rows("LianxianluDef").GroupBy(r => Int(r["map_id"])))
            {
                int status = AwardState(p, 0, Int(g.First()["id"]), g.All(r => StageFinished(p, r)));
                res.info.Add(new LianXianLuMapInfo { mapId = g.Key, status = status, hasAward = status == 1 || g.Any(r => AwardState(p, 2, Int(r["id"]), StageFinished(p, r)) == 1) });
            }
            s.Send(res);
        }

        /// <summary>A chapter's three difficulties (job 41): stages finished of all.</summary>
        [Answers(MID.LianXianLuDifficultyInfoReq)]
        void LianXianLuDifficulties(Session s, object req)
        {
            int map = ((LianXianLuDifficultyInfoRequest)req).mapId;
            var res = new LianXianLuDifficultyInfoResponse();
            for (int d = 1; d <= 3; d++)
            {
                var rows = Tables.Rows("LianxianluDef").Where(r => Int(r["map_id"]) == map && Int(r["difficulty"]) == d).ToList();
                res.info.Add(new LianXianLuDifficultyInfo { difficulty = d, allCount = rows.Count, finshCount = rows.Count(r => StageFinished(s.Player, r)),
                    hasAward = rows.Any(r => AwardState(s.Player, 2, Int(r["id"]), StageFinished(s.Player, r)) == 1) });
            }
            s.Send(res);
        }

        /// <summary>A difficulty's stages (job 41): each stage's first-clear award state, and the difficulty award's.</summary>
        [Answers(MID.LianXianLuDetailInfoReq)]
        void LianXianLuDetail(Session s, object req)
        {
            var r0 = (LianXianLuDetailInfoRequest)req;
            Player p = s.Player;
            var rows = Tables.Rows("LianxianluDef").Where(r => Int(r["map_id"]) == r0.mapId && Int(r["difficulty"]) == r0.difficulty).ToList();
            var res = new LianXianLuDetailInfoResponse { allCount = rows.Count, finshCount = rows.Count(r => StageFinished(p, r)) };
            res.info.AddRange(rows.Select(r => new LianXianLuDetailInfo { configId = Int(r["id"]), status = AwardState(p, 2, Int(r["id"]), StageFinished(p, r)) }));
            if (rows.Count > 0) res.difficultyAwardStatus = AwardState(p, 1, Int(rows[0]["id"]), res.finshCount == rows.Count);
            s.Send(res);
        }

        /// <summary>Claiming a LianXianLu award (job 41): type 2 a stage's first-clear award, 1 its difficulty's, 0 its chapter's
        /// all-pass award; given once it is reached and not yet claimed (result 0), else refused (result 1).</summary>
        [Answers(MID.LianXianLuGetAwardReq)]
        void LianXianLuGetAward(Session s, object req)
        {
            var r = (LianXianLuGetAwardRequest)req;
            Player p = s.Player;
            var row = Tables.Row("LianxianluDef", r.configId);
            var res = new LianXianLuGetAwardResponse { configId = r.configId, type = r.type, result = 1 };
            if (row != null)
            {
                var scope = Tables.Rows("LianxianluDef").Where(o => o["map_id"] == row["map_id"] && (r.type == 0 || o["difficulty"] == row["difficulty"]) && (r.type != 2 || o["id"] == row["id"]));
                string award = r.type == 2 ? row["q_first_award"] : r.type == 1 ? row["difficulty_award"] : row["all_award"];
                if (AwardState(p, r.type, r.configId, scope.All(o => StageFinished(p, o))) == 1)
                {
                    p.LianXianLuClaimed.Add(r.type + "," + r.configId);
                    GiveCareer(s, award, Goods_Channel.ChannelNone);
                    res.result = 0;
                }
            }
            s.Send(res);
        }

        /// <summary>The last killer (name, line) of each world boss (World_bossDef id).</summary>
        readonly Dictionary<int, WorldBossKiller> m_worldBossKillers = new Dictionary<int, WorldBossKiller>();

        /// <summary>The world bosses (job 42): each World_bossDef row's boss on its map (the row id): 1 standing, 2 killed (until
        /// someone enters its map again), its last killer.</summary>
        [Answers(MID.WorldBossInfoReq)]
        void WorldBossInfo(Session s, object req)
        {
            var res = new WorldBossInfoResponse();
            foreach (var r in Tables.Rows("World_bossDef"))
            {
                int id = Int(r["id"]), bossId = Int(r["boss_id"]);
                bool killed = MapThings(id).Any(t => t.ModelId == bossId && t.Dead);
                var state = new WorldBossState { bossId = bossId, state = killed ? 2 : 1, killNum = killed ? 1 : 0, lineNum = 1 };
                WorldBossKiller killer;
                if (m_worldBossKillers.TryGetValue(id, out killer)) state.killerInfo.Add(killer);
                res.boss.Add(state);
            }
            s.Send(res);
        }

        /// <summary>A world boss killed (job 42): its killer is kept; everyone on its map who hurt it gets its participation award.</summary>
        void WorldBossKilled(Session s, MapThing t, Dictionary<string, string> boss)
        {
            m_worldBossKillers[Int(boss["id"])] = new WorldBossKiller { killPlayerName = s.Player.Name, line = s.Player.Line };
            foreach (Session o in OnMap(t.MapId, t.Copy).Where(o => o.Player.MapDamage.GetValueOrDefault(t.MapId) > 0).ToList())
            {
                GiveCareer(o, boss["participation_award"], Goods_Channel.Activity_World_Boss);
                o.Player.MapDamage.Remove(t.MapId);
            }
        }

        /// <summary>The players on the player's map by the damage they dealt there (the TianMo ranking, job 42).</summary>
        List<ZhengTaoTianMoHurtRankInfo> TianMoRank(Session s)
        {
            int map = s.Player.MapId;
            return OnMap(map, s.Player.Copy).Select(o => o.Player).OrderByDescending(o => o.MapDamage.GetValueOrDefault(map))
                .Select(o => new ZhengTaoTianMoHurtRankInfo { playerId = o.Id, playerName = o.Name, level = o.Level, fight = o.Power, demage = o.MapDamage.GetValueOrDefault(map) }).ToList();
        }

        [Answers(MID.ZhengTaoTianMoRankReq)]
        void TianMoRankAnswer(Session s, object req)
        {
            var res = new ZhengTaoTianMoRankResponse();
            res.rank.AddRange(TianMoRank(s));
            s.Send(res);
        }

        /// <summary>A TianMo instance (type 17) cleared (job 42): the damage ranking ends it, and each ranked player gets the
        /// Tianmo_rank_awardDef award of its rank.</summary>
        void TianMoFinished(Session s)
        {
            var res = new ZhengTaoTianMoInstanceFinishResponse();
            res.rank.AddRange(TianMoRank(s));
            for (int i = 0; i < res.rank.Count; i++)
            {
                var award = Tables.Rows("Tianmo_rank_awardDef").FirstOrDefault(r => i + 1 >= Int(r["rank_start"]) && i + 1 <= Int(r["rank_end"]));
                Session o = m_sessions.FirstOrDefault(x => x.Player != null && x.Player.Id == res.rank[i].playerId);
                if (award != null && o != null) GiveCareer(o, award["award"], Goods_Channel.ChannelNone);
            }
            foreach (Session o in OnMap(s.Player.MapId, s.Player.Copy)) o.Send(res);
        }

        /// <summary>The guild boss of a guild level 1 (GuildbossDef row 1 names it), the one this stand-in offers.</summary>
        static Dictionary<string, string> GuildBossDef() { return Tables.Row("GuildbossDef", 1); }

        /// <summary>A guild's boss (job 43): 0 not applied, 1 open, 2 killed; the seconds its fastest kill took (0: none).</summary>
        class GuildBossState { public int Status, BestTime; }
        readonly Dictionary<Guild, GuildBossState> m_guildBosses = new Dictionary<Guild, GuildBossState>();

        /// <summary>The boss of the player's guild (null without a guild).</summary>
        GuildBossState GuildBossOf(Player p)
        {
            GuildBossState b;
            if (p.Guild == null) return null;
            if (!m_guildBosses.TryGetValue(p.Guild, out b)) m_guildBosses[p.Guild] = b = new GuildBossState();
            return b;
        }

        /// <summary>The guild boss's state (job 43): the fastest guild's name and kill time, the rank of the player's guild
        /// among the kills, and whether its boss is open.</summary>
        [Answers(MID.GuildBossInfoReq)]
        void GuildBossInfo(Session s, object req)
        {
            var killers = m_guildBosses.Where(g => g.Value.BestTime > 0).OrderBy(g => g.Value.BestTime).Select(g => g.Key).ToList();
            var res = new GuildBossInfoResponse { status = GuildBossOf(s.Player)?.Status ?? 0, selfRanking = killers.IndexOf(s.Player.Guild) + 1 };
            if (killers.Count > 0) { res.bestGuildName = killers[0].Name; res.bestTime = m_guildBosses[killers[0]].BestTime; }
            s.Send(res);
        }

        /// <summary>Applying for the guild boss (job 43): the guild's boss opens (a killed one opens again).</summary>
        [Answers(MID.GuildBossApplyReq)]
        void GuildBossApply(Session s, object req)
        {
            GuildBossState b = GuildBossOf(s.Player);
            if (b == null) return;
            b.Status = 1;
            s.Send(new GuildBossApplyResponse { status = b.Status });
        }

        /// <summary>The guild boss's damage (job 43): type 0 and 2 the damage each member of the player's guild dealt in its
        /// instance, type 1 each guild's damage as a share of the boss's hit points (%).</summary>
        [Answers(MID.GuildBossDamageReq)]
        void GuildBossDamage(Session s, object req)
        {
            int type = ((GuildBossDamageRequest)req).type;
            var def = GuildBossDef();
            var instance = Tables.Rows("MapinstanceDef").FirstOrDefault(r => r["type"] == "6");
            var boss = def == null ? null : Tables.Row("MonsterDef", Int(def["boss_id"]));
            var res = new GuildBossDamageResponse { type = type };
            if (instance != null && boss != null && s.Player.Guild != null)
            {
                int id = Int(instance["id"]), hp = Math.Max(1, Int(boss["hp"]));
                if (type == 1)
                    res.records.AddRange(m_guildBosses.Keys.Select(g => new DamageRecord { playerId = g.Id, name = g.Name,
                        releaseDamage = g.Members.Sum(o => o.InstanceDamage.GetValueOrDefault(id)) * 100 / hp }).Where(r => r.releaseDamage > 0));
                else
                    res.records.AddRange(s.Player.Guild.Members.Where(o => o.InstanceDamage.GetValueOrDefault(id) > 0).Select(o => new DamageRecord
                        { playerId = o.Id, name = o.Name, job = o.Job, releaseDamage = o.InstanceDamage[id] }));
            }
            s.Send(res);
        }

        /// <summary>The guild boss killed in its instance (type 6, job 43): its award ("career,goods,count,bind") to the killer,
        /// the guild's kill time kept.</summary>
        void GuildBossKilled(Session s)
        {
            Player p = s.Player;
            int time = (int)Math.Max(1, DateTimeOffset.UtcNow.ToUnixTimeSeconds() - p.InstanceEntered);
            GuildBossState b = GuildBossOf(p);
            if (b != null)
            {
                b.Status = 2;
                if (b.BestTime == 0 || time < b.BestTime) b.BestTime = time;
            }
            GiveCareer(s, GuildBossDef()?["award"], Goods_Channel.ChannelNone);
        }

        /// <summary>Leaving an instance (job 40): back to the map and spot the player entered it from.</summary>
        [Answers(MID.QuitMapInstanceReq)]
        void QuitInstance(Session s, object req)
        {
            Player p = s.Player;
            if (p.Instance == 0) return;
            p.Instance = 0;
            s.Send(new QuitMapInstanceResponse());
            MoveToMap(s, p.ReturnMap, p.ReturnSpot, 1);
            ModeLeft(s);
        }

        /// <summary>The damage records of the player's map (jobs 40, 42): the players there, by the damage they dealt.</summary>
        [Answers(MID.MapInstanceDamageRecordReq)]
        void DamageRecords(Session s, object req)
        {
            var res = new MapInstanceDamageRecordResponse();
            int map = s.Player.MapId;
            res.damageRecords.AddRange(OnMap(map, s.Player.Copy).Select(o => o.Player).OrderByDescending(o => o.MapDamage.GetValueOrDefault(map))
                .Select(o => new DamageRecord { playerId = o.Id, name = o.Name, job = o.Job, releaseDamage = o.MapDamage.GetValueOrDefault(map) }));
            s.Send(res);
        }

        /// <summary>Sweeping a cleared instance (job 40): its Wipe_outDef cost is taken, a challenge used and the instance's
        /// awards given (the client learns them from its bag).</summary>
        [Answers(MID.WipeOutReq)]
        void WipeOut(Session s, object req)
        {
            var row = Tables.Row("Wipe_outDef", ((WipeOutRequest)req).id);
            var def = row == null ? null : Tables.Row("MapinstanceDef", Int(row["modelid"]));
            if (def == null || !Record(s.Player, Int(def["id"])).unLock) return;
            if (!TakeAll(s, row["costs"])) { Error(s, ErrorGrowthCost); return; }
            Record(s.Player, Int(def["id"])).count++;
            GiveAll(s, def["awards"]);
        }

        /// <summary>The kill-count rewards (job 39): each PracticerewardDef row, 0 while the kills fall short of its number,
        /// 1 once reached, 2 once claimed. Unanswered before a character is chosen (the client asks every 120 s on the login pages too).</summary>
        [Answers(MID.ReqPracticeReward)]
        void PracticeRewards(Session s, object req)
        {
            Player p = s.Player;
            if (p == null) return;
            var res = new ResPracticeRewardMessage { killMonsterNum = p.MonsterKills };
            foreach (var r in Tables.Rows("PracticerewardDef"))
            {
                int id = Int(r["id"]);
                res.pr.Add(new PracticeReward { modelId = id, getState = p.PracticeRewardsClaimed.Contains(id) ? 2 : p.MonsterKills >= Int(r["killMonsterNum"]) ? 1 : 0 });
            }
            s.Send(res);
        }

        /// <summary>The refusals of a kill-count reward: the rows the auto-play panel's own refusals show (UIAutoPlayAwardItem).</summary>
        const int ErrorPracticeKills = 2222201, ErrorPracticeClaimed = 2222202;

        /// <summary>Claiming a kill-count reward (job 39): its "career,goods,count;..." award for the player's career; one claimed
        /// or not yet reached is refused.</summary>
        [Answers(MID.ReqGetReward)]
        void PracticeRewardClaim(Session s, object req)
        {
            int id = ((ReqGetRewardMessage)req).modelId;
            var row = Tables.Row("PracticerewardDef", id);
            Player p = s.Player;
            if (row == null) return;
            if (p.PracticeRewardsClaimed.Contains(id)) { Error(s, ErrorPracticeClaimed); return; }
            if (p.MonsterKills < Int(row["killMonsterNum"])) { Error(s, ErrorPracticeKills); return; }
            p.PracticeRewardsClaimed.Add(id);
            var res = new ResGetRewardMessage { modelId = id };
            foreach (ItemAttribute item in GiveCareer(s, row["award"], Goods_Channel.ChannelNone)) res.item.Add(item);
            s.Send(res);
        }

        /// <summary>Grants the cells "career,goods,count;..." of the player's career (0: every career); what was given (a bag
        /// item, or a currency's id and count).</summary>
        List<ItemAttribute> GiveCareer(Session s, string cells, Goods_Channel channel)
        {
            var given = new List<ItemAttribute>();
            foreach (string cell in (cells ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] c = cell.Split(',');
                if (c.Length < 3 || (c[0] != "0" && c[0] != s.Player.Job.ToString())) continue;
                ItemAttribute item = Give(s, int.Parse(c[1]), long.Parse(c[2]), channel);
                given.Add(item ?? new ItemAttribute { modelId = int.Parse(c[1]), count = int.Parse(c[2]) });
            }
            return given;
        }
    }
}
