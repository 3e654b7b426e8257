// Stand-in game server: the answers of the PvP and ranking jobs 44-48: the arena (a ladder of the players and the robots
// this server holds; a challenge is decided by the two sides' power), the battlefields (tasks, score, segments, result),
// the flag battle, guild battles and war declarations, the rankings and worship. Battle maps are entered and left
// through WorldA's travel; rewards go through Give.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class Player
    {
        /// <summary>The power a fight is decided by (no attribute formulas in this stand-in: level, attack and the worn
        /// gear's, the realm's and the cultivation lines' attributes).</summary>
        public int Power { get { return Level * 500 + (Attack + WornAttributes().Concat(GrowthAttributes()).Sum(a => a.Item2)) * 10; } }
        // Job 44: the day the arena counts for, challenges used and wins that day, the best rank, the reports, the
        // rank rewards claimed.
        public DateTime ArenaDay;
        public int ArenaUsed, ArenaWins, ArenaTopRank;
        public long ArenaOpponent;
        public readonly List<BattlefieldReport> ArenaReports = new List<BattlefieldReport>();
        public readonly HashSet<int> ArenaClaimed = new HashSet<int>();
        // Jobs 44-47: the battle the player is in (BattleDef id, 0: none), and where it stood before it.
        public int BattleId;
        public int BattleReturnMap;
        public Vector3 BattleReturnPos;
        // Job 45: the battlefield score of the season and of all time, the task held (Battle_taskDef id, 0: none) and how far
        // it is, the score rewards claimed.
        public int DestinyScore, DestinyAllScore, BattleTaskId;
        public ConditionInfo BattleTask;
        public readonly HashSet<int> ScoreRewardsClaimed = new HashSet<int>();
        // Job 46: signed up for the flag battle, matched (may enter), the flag score of the season and all time, the wins,
        // the win-count chests claimed, and the last battle's two sides (for its statistics).
        public bool FlagApplied, FlagMatched;
        public int FlagScore, FlagAllScore, FlagWins;
        public readonly HashSet<int> FlagBoxesClaimed = new HashSet<int>();
        public List<FlagTeamInfo> FlagLastBattle;
        // Job 48 (worship): the day it counts for, worships and draws done that day, the experience it gave, the worship
        // reward claimed, the top players worshipped that day, the draws won, and the welfare others' worship left here.
        public DateTime WorshipDay;
        public int Worships, Draws;
        public long WorshipExp;
        public bool WorshipRewardClaimed;
        public readonly HashSet<long> WorshipTargets = new HashSet<long>();
        public readonly List<WinningRecord> WorshipWins = new List<WinningRecord>();
        public readonly List<WorshipWelfareReward> Welfare = new List<WorshipWelfareReward>();
        // Job 48: the day the ranking rewards count for, and the rankings (sub type, career tab) claimed that day.
        public DateTime RankingDay;
        public readonly HashSet<string> RankingClaimed = new HashSet<string>();
    }

    /// <summary>One on the arena ladder: a player, or a robot of this server.</summary>
    public class ArenaFighter
    {
        public long Id;
        public string Name;
        public int Level, Job, Sex, RobotPower;
        public Player Player;
        public int Power { get { return Player != null ? Player.Power : RobotPower; } }
    }

    public partial class World
    {
        // The arena's BattleDef row (its type, Single_Arena) and the robots that hold the ladder first: name, level,
        // career, sex, power (warriors: the model the art stand-ins hold).
        const int ArenaBattle = 7;
        const int ErrorPvpAlreadyClaimed = 130001, ErrorPvpNotReached = 130002, ErrorPvpNoChallenges = 130003, ErrorPvpTaskHeld = 130004, ErrorPvpNotOpen = 130005, ErrorPvpNoWorships = 130007;
        static readonly object[][] ArenaRobots =
        {
            new object[] { "Iron Warden", 30, 1, 0, 4000 }, new object[] { "Jade Blade", 20, 1, 0, 3000 }, new object[] { "Cloud Monk", 12, 1, 0, 2000 },
            new object[] { "Reed Archer", 6, 1, 0, 1200 }, new object[] { "Straw Dummy", 1, 1, 0, 800 },
        };
        List<ArenaFighter> m_arena;

        /// <summary>The ladder, best first: the robots, then the players in the order they were made.</summary>
        List<ArenaFighter> Arena()
        {
            if (m_arena == null)
            {
                m_arena = new List<ArenaFighter>();
                foreach (object[] r in ArenaRobots)
                    m_arena.Add(new ArenaFighter { Id = 130001 + m_arena.Count, Name = (string)r[0], Level = (int)r[1], Job = (int)r[2], Sex = (int)r[3], RobotPower = (int)r[4] });
            }
            foreach (Player o in m_accounts.Values.SelectMany(a => a.Players).OrderBy(o => o.Id).Where(o => !m_arena.Any(f => f.Player == o)))
                m_arena.Add(new ArenaFighter { Id = o.Id, Player = o });
            return m_arena;
        }

        int ArenaRank(Player p)
        {
            return Arena().FindIndex(f => f.Player == p) + 1;
        }

        /// <summary>A new day gives the player its challenges again.</summary>
        void ArenaDay(Player p)
        {
            if (p.ArenaDay == DateTime.Today) return;
            p.ArenaDay = DateTime.Today;
            p.ArenaUsed = p.ArenaWins = 0;
        }

        [Answers(MID.ArenaInfoReq)]
        void ArenaInfo(Session s, object req)
        {
            Player p = s.Player;
            ArenaDay(p);
            int rank = ArenaRank(p);
            if (p.ArenaTopRank == 0 || rank < p.ArenaTopRank) p.ArenaTopRank = rank;
            var res = new ArenaInfoResponse { oneMaxCount = Int(Tables.Row("BattleDef", ArenaBattle)["challenge_max_count"]), oneCurrentRank = rank, oneTopRank = p.ArenaTopRank };
            res.oneRemainCount = Math.Max(0, res.oneMaxCount - p.ArenaUsed);
            // The win-count chests of the day: reached (1) once the day's wins come to their count.
            foreach (var r in Tables.Rows("Battle_flag_box_awardDef").Where(r => Tables.Row("Arena_awardDef", Int(r["id"])) != null))
                res.awardInfo.Add(new IntegralAwardInfo { configId = Int(r["id"]), status = p.ArenaWins >= Int(r["victory_count"]) ? 1 : 0 });
            s.Send(res);
        }

        /// <summary>Those the player may challenge: the four just above it on the ladder (below it when it leads).</summary>
        [Answers(MID.ArenaOneChallengePlayersReq)]
        void ArenaChallengers(Session s, object req)
        {
            var ladder = Arena();
            int index = ArenaRank(s.Player) - 1;
            var res = new ArenaOneChallengePlayersResponse();
            var near = index > 0 ? Enumerable.Range(Math.Max(0, index - 4), Math.Min(4, index)) : Enumerable.Range(1, Math.Min(4, ladder.Count - 1));
            foreach (int i in near)
            {
                ArenaFighter f = ladder[i];
                Player o = f.Player;
                res.player.Add(new ArenaOneChallengePlayer { id = f.Id, name = o != null ? o.Name : f.Name, level = o != null ? o.Level : f.Level, job = o != null ? o.Job : f.Job,
                    sex = o != null ? o.Sex : f.Sex, fight = f.Power, rank = i + 1 });
            }
            s.Send(res);
        }

        /// <summary>A challenge (job 44): it uses one of the day's challenges and takes the player to the arena map; there the
        /// stronger side wins (see ArenaFight). None left is refused.</summary>
        [Answers(MID.ArenaOneEnterReq)]
        void ArenaEnter(Session s, object req)
        {
            var r = (ArenaOneEnterRequest)req;
            Player p = s.Player;
            ArenaDay(p);
            ArenaFighter target = Arena().FirstOrDefault(f => f.Id == r.id);
            if (target == null || target.Player == p) { Error(s, ErrorNoSuchPlayer); return; }
            if (p.ArenaUsed >= Int(Tables.Row("BattleDef", ArenaBattle)["challenge_max_count"])) { Error(s, ErrorPvpNoChallenges); return; }
            p.ArenaUsed++;
            p.ArenaOpponent = target.Id;
            EnterBattle(s, ArenaBattle, 1);
        }

        /// <summary>Into a battle (BattleDef id): the client learns the battle and its side, then travels to the battle's
        /// map; where the player stood is kept for the way back.</summary>
        void EnterBattle(Session s, int battleId, int side, BattleInfo times = null)
        {
            Player p = s.Player;
            var def = Tables.Row("BattleDef", battleId);
            if (p.BattleId == 0) { p.BattleReturnMap = p.MapId; p.BattleReturnPos = new Vector3 { x = p.X, y = p.Y, z = p.Z }; }
            p.BattleId = battleId;
            int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            s.Send(new EnterBattleResponse { teamSide = side, battleInfo = times ?? new BattleInfo { configId = battleId, createTime = now, startTime = now,
                endTime = now + (Int(def["wait_time"]) + Int(def["exist_time"])) / 1000 } });
            int map = Int(def["map_id"]);
            MoveToMap(s, map, PortalBorn(map, 0), 1);
        }

        /// <summary>Out of the battle, back where the player stood before it.</summary>
        void LeaveBattle(Session s)
        {
            Player p = s.Player;
            if (p.BattleId == 0) return;
            p.BattleId = 0;
            // One struck down there comes back alive (as the city war's end revives its fallen).
            if (p.Dead) Relive(s, new ReqPlayerReliveMessage { type = 4 });
            MoveToMap(s, p.BattleReturnMap, p.BattleReturnPos, 1);
        }

        [Answers(MID.QuitBattleReq)]
        void QuitBattle(Session s, object req)
        {
            s.Send(new QuitBattleResponse());
            LeaveBattle(s);
        }

        /// <summary>What a battle does once the player has loaded its map (World.EnterMapLoaded): the arena fight, the battlefield's.</summary>
        void BattleMapLoaded(Session s)
        {
            Player p = s.Player;
            if (p.BattleId == 0 || p.MapId != Int(Tables.Row("BattleDef", p.BattleId)["map_id"])) return;
            if (p.BattleId == ArenaBattle) ArenaFight(s);
            else if (p.BattleId == LifeBattle) LifeFight(s);
            else if (p.BattleId == FlagBattle) FlagFight(s);
        }

        /// <summary>The arena fight: after the count-in the side with more power wins; a winner placed below its opponent
        /// takes its place. Both sides get a report; the result shows for the battle's result time, then the player is
        /// sent back.</summary>
        void ArenaFight(Session s)
        {
            Player p = s.Player;
            PvpLater(3000, s, () =>
            {
                var ladder = Arena();
                ArenaFighter me = ladder.First(f => f.Player == p), foe = ladder.FirstOrDefault(f => f.Id == p.ArenaOpponent);
                if (foe == null || p.BattleId != ArenaBattle) return;
                bool win = me.Power > foe.Power;
                int mine = ladder.IndexOf(me), theirs = ladder.IndexOf(foe);
                if (win && theirs < mine) { ladder[theirs] = me; ladder[mine] = foe; }
                int rank = ladder.IndexOf(me) + 1;
                if (win) p.ArenaWins++;
                if (rank < p.ArenaTopRank || p.ArenaTopRank == 0) p.ArenaTopRank = rank;
                int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                p.ArenaReports.Insert(0, new BattlefieldReport { type = win ? 1 : 2, challengeTime = now, name = foe.Player != null ? foe.Player.Name : foe.Name, rank = rank });
                if (foe.Player != null)
                    foe.Player.ArenaReports.Insert(0, new BattlefieldReport { type = win ? 4 : 3, challengeTime = now, name = p.Name, rank = ladder.IndexOf(foe) + 1 });
                GiveReward(s, Tables.Rows("Arena_awardDef").FirstOrDefault(r => Int(r["type"]) == (win ? 4 : 5))?["award"]);
                s.Send(new ArenaOneResultResponse { victory = win, rank = rank });
                PvpLater(Int(Tables.Row("BattleDef", ArenaBattle)["result_show_time"]), s, () => { if (p.BattleId == ArenaBattle) LeaveBattle(s); });
            });
        }

        /// <summary>Runs an answer later (a fight's time), while the session is still on.</summary>
        void PvpLater(int ms, Session s, Action act)
        {
            System.Threading.Tasks.Task.Delay(ms).ContinueWith(_ => { lock (this) if (m_sessions.Contains(s) && s.Player != null) act(); });
        }

        [Answers(MID.ArenaOneBattlefieldReportReq)]
        void ArenaReports(Session s, object req)
        {
            var res = new ArenaOneBattlefieldReportResponse();
            res.report.AddRange(s.Player.ArenaReports.Take(20));
            s.Send(res);
        }

        /// <summary>The rank rewards (Arena_awardDef types 2, daily by the current rank, and 3, by the best rank): 0 rank not
        /// reached, 1 to claim, 2 claimed (as the battle reward lists read them).</summary>
        [Answers(MID.ArenaOneCarerrRankReq)]
        void ArenaRankRewards(Session s, object req)
        {
            var res = new ArenaOneCarerrRankResponse();
            foreach (var r in Tables.Rows("Arena_awardDef").Where(r => r["type"] == "2" || r["type"] == "3"))
                res.awardInfo.Add(new IntegralAwardInfo { configId = Int(r["id"]), status = ArenaRewardState(s.Player, r) });
            s.Send(res);
        }

        int ArenaRewardState(Player p, Dictionary<string, string> r)
        {
            if (p.ArenaClaimed.Contains(Int(r["id"]))) return 2;
            int rank = r["type"] == "3" ? p.ArenaTopRank : ArenaRank(p);
            return rank > 0 && rank >= Int(r["rank_start"]) && rank <= Int(r["rank_end"]) ? 1 : 0;
        }

        /// <summary>Claiming a rank reward: given once, when the rank reaches it; the list comes again with it claimed.</summary>
        [Answers(MID.ArenaOneGetCarerrAwardReq)]
        void ArenaClaim(Session s, object req)
        {
            int id = ((ArenaOneGetCarerrAwardRequest)req).configId;
            var r = Tables.Row("Arena_awardDef", id);
            int state = r == null ? 0 : ArenaRewardState(s.Player, r);
            if (state != 1) { Error(s, state == 2 ? ErrorPvpAlreadyClaimed : ErrorPvpNotReached); return; }
            s.Player.ArenaClaimed.Add(id);
            GiveReward(s, r["award"]);
            s.Send(new ArenaOneGetCarerrAwardResponse());
            ArenaRankRewards(s, null);
        }

        // Job 48: the rankings by RankingDef sub type (101: power, 102: level), a page of rows at a time.
        const int RankingPage = 20;

        static long RankingValue(Player p, int subType)
        {
            return subType == 102 ? p.Level : p.Power;
        }

        /// <summary>The players this server knows, of the career a tab names (0: all), best first by the ranked value.</summary>
        List<Player> RankingList(int subType, int career)
        {
            return m_accounts.Values.SelectMany(a => a.Players).Where(p => career == 0 || p.Job == career)
                .OrderByDescending(p => RankingValue(p, subType)).ThenBy(p => p.Id).ToList();
        }

        static ModelPlayer ModelOf(Player p)
        {
            return new ModelPlayer { pid = p.Id, pname = p.Name, job = p.Job, sex = p.Sex };
        }

        /// <summary>The ranking reward of the player's place (a line of Ranking_awardDef award_goods per place, '|' between):
        /// 1 to claim, 2 claimed today, 0 none.</summary>
        int RankingAwardState(Player p, int subType, int tab, int sort)
        {
            if (p.RankingDay != DateTime.Today) { p.RankingDay = DateTime.Today; p.RankingClaimed.Clear(); }
            if (p.RankingClaimed.Contains(subType + "," + tab)) return 2;
            var def = Tables.Rows("Ranking_awardDef").FirstOrDefault(r => Int(r["sub_type"]) == subType && Int(r["tab_sub_type"]) == tab);
            return def != null && sort > 0 && sort <= def["award_goods"].Split('|').Length ? 1 : 0;
        }

        /// <summary>A page of a ranking (req: type = the RankingDef sub type, typeTab = the tab's career, page = rows held,
        /// time = the stamp of the rows held). The stamp is the day and the list's order and values: rows held under another
        /// stamp are stale, so the first page comes again (RankingManager replaces its rows on a page that starts at 1).</summary>
        [Answers(MID.ReqRanking)]
        void Ranking(Session s, object req)
        {
            var r = (ReqRankingMessage)req;
            var list = RankingList(r.type, r.typeTab);
            long stamp = list.Aggregate(17L, (h, o) => unchecked(h * 31 + o.Id * 7 + RankingValue(o, r.type)));
            var res = new ResRankingMessage { type = r.type, typeTab = r.typeTab, size = list.Count, time = DateTime.Today.ToString("yyyyMMdd") + "." + stamp };
            int page = r.time == res.time ? r.page : 0;
            for (int i = page; i < list.Count && i < page + RankingPage; i++)
                res.rankingList.Add(new Ranking { id = list[i].Id, sort = i + 1, data = RankingValue(list[i], r.type), playInfo = ModelOf(list[i]) });
            int mine = list.IndexOf(s.Player) + 1;
            res.myRanking = new Ranking { id = s.Player.Id, sort = mine, data = RankingValue(s.Player, r.type), playInfo = ModelOf(s.Player) };
            res.myRanking.playInfo.lastAwardType = RankingAwardState(s.Player, r.type, r.typeTab, mine);
            s.Send(res);
        }

        /// <summary>Claiming the reward of the player's place in a ranking, once a day; none to claim answers 0.</summary>
        [Answers(MID.ReqRankingAward)]
        void RankingAward(Session s, object req)
        {
            var r = (ReqRankingAwardMessage)req;
            int sort = RankingList(r.type, r.typeTab).IndexOf(s.Player) + 1;
            int state = RankingAwardState(s.Player, r.type, r.typeTab, sort);
            if (state == 1)
            {
                var def = Tables.Rows("Ranking_awardDef").First(d => Int(d["sub_type"]) == r.type && Int(d["tab_sub_type"]) == r.typeTab);
                GiveReward(s, def["award_goods"].Split('|')[sort - 1]);
                s.Player.RankingClaimed.Add(r.type + "," + r.typeTab);
            }
            s.Send(new ResRankingAwardMessage { type = r.type, subType = r.type, typeTab = r.typeTab, lastAwardType = state == 1 ? 2 : 0 });
        }

        // Job 45: the battlefield (BattleDef 1, BattleType.Life), its season (Battle_seasonDef) and the robots that fight in it.
        const int LifeBattle = 1, LifeSeason = 130001;
        static readonly string[] BattleRobots = { "Iron Warden", "Reed Archer", "Straw Dummy" };

        /// <summary>What the client is told at world entry: the battlefield, the flag battle's sign-up and worship while open (their
        /// entries on the right of the HUD).</summary>
        void SendPvp(Session s)
        {
            SendWorship(s);
            foreach (var b in new[] { (LifeBattle, "time_limit", InhaulCableEnum.DESTINY_BATTLE_BUTTON), (FlagBattle, "apply_time", InhaulCableEnum.FLAG_BATTLE_APPLY_BUTTON) })
            {
                long end = BattleOpenUntil(b.Item1, b.Item2);
                if (end > 0) s.Send(new ResInhaulCableMessage { inhaulCable = b.Item3, type = 1, endTime = end });
            }
        }

        /// <summary>The end (ms) of the time window of a cell "[][][][][start-end]" (seconds of the day; windows parted by ';')
        /// that is open now, 0 when none is.</summary>
        static long OpenUntil(string cell)
        {
            int now = (int)DateTime.Now.TimeOfDay.TotalSeconds;
            foreach (string window in (cell ?? "").Split(';'))
            {
                string[] w = window.Split('[').Last().TrimEnd(']').Split('-');
                if (w.Length == 2 && Int(w[0]) <= now && now < Int(w[1]))
                    return DateTimeOffset.Now.AddSeconds(Int(w[1]) - now).ToUnixTimeMilliseconds();
            }
            return 0;
        }

        /// <summary>The end of a battle's window open now (its time_limit, or another column), 0 when none is.</summary>
        static long BattleOpenUntil(int battleId, string column = "time_limit")
        {
            return OpenUntil(Tables.Row("BattleDef", battleId)?[column]);
        }

        [Answers(MID.DestinyBattleInfoReq)]
        void DestinyInfo(Session s, object req)
        {
            Player p = s.Player;
            s.Send(new DestinyBattleInfoResponse { destinyIntegral = p.DestinyScore, allIntegral = p.DestinyAllScore, task = p.BattleTask, taskId = p.BattleTaskId, season = LifeSeason });
        }

        /// <summary>The battlefield tasks on offer: every Battle_taskDef row.</summary>
        [Answers(MID.DestinyBattleTaskListReq)]
        void DestinyTasks(Session s, object req)
        {
            var res = new DestinyBattleTaskListResponse();
            res.taskId.AddRange(Tables.Rows("Battle_taskDef").Select(r => Int(r["id"])));
            s.Send(res);
        }

        /// <summary>Taking a battlefield task (its condition "type,target,count"): held until it is done; one at a time.</summary>
        [Answers(MID.DestinyBattleTaskAcceptReq)]
        void DestinyTaskAccept(Session s, object req)
        {
            int id = ((DestinyBattleTaskAcceptRequest)req).taskId;
            var def = Tables.Row("Battle_taskDef", id);
            if (def == null) { Error(s, ErrorPvpNotReached); return; }
            if (s.Player.BattleTask != null && s.Player.BattleTask.state != 2) { Error(s, ErrorPvpTaskHeld); return; }
            s.Player.BattleTaskId = id;
            s.Player.BattleTask = new ConditionInfo { key = Int(def["conditions"].Split(',')[0]), value = Int(def["conditions"].Split(',')[2]) };
            s.Send(new DestinyBattleTaskAcceptResponse { taskId = id });
        }

        [Answers(MID.EnterBattleReq)]
        void EnterBattleAnswer(Session s, object req)
        {
            int type = ((EnterBattleRequest)req).type;
            if (type == LifeBattle && BattleOpenUntil(LifeBattle) > 0) EnterBattle(s, LifeBattle, 1);
            else if (type == 2 && s.Player.FlagMatched) EnterBattle(s, FlagBattle, 1);
            else if (type == 4) CityWarEnter(s);
            else Error(s, ErrorPvpNotOpen);
        }

        /// <summary>The battlefield's statistics while it lasts: those on its map, the player's score so far.</summary>
        [Answers(MID.DestinyBattleStatisticsReq)]
        void DestinyStatistics(Session s, object req)
        {
            s.Send(new DestinyBattleStatisticsResponse { personNumber = OnMap(s.Player.MapId).Count() + BattleRobots.Length, integral = s.Player.DestinyScore, selfRank = 1 });
        }

        /// <summary>The battlefield fight (once its map is loaded): it lasts the battle's exist_time; then each side scores by its
        /// power (the player a tenth of its own, the robots theirs), the player's task counts the score (condition 36) or the
        /// robots beaten (37, those weaker than it), a task done gives its award, and the standings (the robots and the fight's players, best score first) show for the result time
        /// before the way back.</summary>
        void LifeFight(Session s)
        {
            Player p = s.Player;
            var def = Tables.Row("BattleDef", LifeBattle);
            PvpLater(Int(def["exist_time"]), s, () =>
            {
                if (p.BattleId != LifeBattle) return;
                int gained = p.Power / 10;
                p.DestinyScore += gained;
                p.DestinyAllScore += gained;
                var res = new DestinyBattleRankingResponse { type = 0, firstAward = true };
                var robots = Arena().Where(f => f.Player == null && BattleRobots.Contains(f.Name)).ToList();
                // The players of this fight (those on its map in the battle), each with the score its power gives.
                var players = OnMap(p.MapId).Select(o => o.Player).Where(o => o.BattleId == LifeBattle && o != p).Append(p);
                res.destinyPlayerInfo.AddRange(robots.Select(r => new DestinyPlayerInfo { name = r.Name, killIntegral = r.Power / 10, member_level = r.Level, member_fight = r.Power })
                    .Concat(players.Select(o => new DestinyPlayerInfo { name = o.Name, killIntegral = o.Power / 10, member_level = o.Level, member_fight = o.Power })).OrderByDescending(i => i.killIntegral));
                ConditionInfo task = p.BattleTask;
                if (task != null && task.state != 2)
                {
                    task.curValue = Math.Min(task.value, task.curValue + (task.key == 36 ? gained : robots.Count(r => r.Power < p.Power)));
                    if (task.curValue >= task.value)
                    {
                        task.state = 2;
                        GiveReward(s, Tables.Row("Battle_taskDef", p.BattleTaskId)["award"]);
                    }
                }
                GiveRewardListed(s, def["victor_awards"], res.itemAttribute);
                s.Send(res);
                DestinyInfo(s, null);
                PvpLater(Int(def["result_show_time"]), s, () => { if (p.BattleId == LifeBattle) LeaveBattle(s); });
            });
        }

        /// <summary>The score rewards (Battle_integral_awardDef): 0 the season's score is short, 1 to claim, 2 claimed.</summary>
        [Answers(MID.BattleIntegralAwardInfoReq)]
        void ScoreRewards(Session s, object req)
        {
            var res = new BattleIntegralAwardInfoResponse();
            foreach (var r in Tables.Rows("Battle_integral_awardDef"))
                res.info.Add(new IntegralAwardInfo { configId = Int(r["id"]), status = ScoreRewardState(s.Player, r) });
            s.Send(res);
        }

        static int ScoreRewardState(Player p, Dictionary<string, string> r)
        {
            return p.ScoreRewardsClaimed.Contains(Int(r["id"])) ? 2 : p.DestinyScore >= Int(r["integral"]) ? 1 : 0;
        }

        [Answers(MID.BattleIntegralAwardGetReq)]
        void ScoreRewardClaim(Session s, object req)
        {
            int id = ((BattleIntegralAwardGetRequest)req).configId;
            var r = Tables.Row("Battle_integral_awardDef", id);
            int state = r == null ? 0 : ScoreRewardState(s.Player, r);
            if (state != 1) { Error(s, state == 2 ? ErrorPvpAlreadyClaimed : ErrorPvpNotReached); return; }
            s.Player.ScoreRewardsClaimed.Add(id);
            GiveReward(s, r["award"]);
            s.Send(new BattleIntegralAwardGetResponse { configId = id });
        }

        // Job 46: the flag battle (BattleDef 101, BattleType.Flag; UIBattlefieldPanel reads that row) and the robot side it meets.
        const int FlagBattle = 101;
        static readonly string[] FlagRobots = { "Straw Dummy" };

        /// <summary>The flag battle's win-count chests: the Battle_flag_box_awardDef rows that are not the arena's.</summary>
        static IEnumerable<Dictionary<string, string>> FlagBoxes()
        {
            return Tables.Rows("Battle_flag_box_awardDef").Where(r => Tables.Row("Arena_awardDef", Int(r["id"])) == null);
        }

        static int FlagBoxState(Player p, Dictionary<string, string> r)
        {
            return p.FlagBoxesClaimed.Contains(Int(r["id"])) ? 2 : p.FlagWins >= Int(r["victory_count"]) ? 1 : 0;
        }

        /// <summary>The flag battle: the player's score, those signed up, its own state (0 may sign up, 2 signed up, 3 matched:
        /// may enter), the chests.</summary>
        [Answers(MID.FlagBattleInfoReq)]
        void FlagInfo(Session s, object req)
        {
            Player p = s.Player;
            var res = new FlagBattleInfoResponse { flagIntergal = p.FlagScore, allIntegral = p.FlagAllScore, season = LifeSeason,
                applyCount = m_sessions.Count(o => o.Player != null && o.Player.FlagApplied), selfStatus = p.FlagMatched ? 3 : p.FlagApplied ? 2 : 0 };
            res.boxInfo.AddRange(FlagBoxes().Select(r => new FlagBoxInfo { configId = Int(r["id"]), status = FlagBoxState(p, r) }));
            s.Send(res);
        }

        /// <summary>Signing up (while the apply window is open): the match is made after the battle's wait time, and the flag
        /// battle's entry is pushed then.</summary>
        [Answers(MID.FlagApplyReq)]
        void FlagApply(Session s, object req)
        {
            Player p = s.Player;
            if (BattleOpenUntil(FlagBattle, "apply_time") == 0) { Error(s, ErrorPvpNotOpen); return; }
            p.FlagApplied = true;
            s.Send(new FlagApplyResponse { applyCount = m_sessions.Count(o => o.Player != null && o.Player.FlagApplied) });
            PvpLater(Int(Tables.Row("BattleDef", FlagBattle)["wait_time"]), s, () =>
            {
                if (!p.FlagApplied || p.FlagMatched) return;
                p.FlagMatched = true;
                long end = BattleOpenUntil(FlagBattle);
                if (end > 0) s.Send(new ResInhaulCableMessage { inhaulCable = InhaulCableEnum.FLAG_BATTLE_BUTTON, type = 1, endTime = end });
            });
        }

        [Answers(MID.FlagBattleStatisticsReq)]
        void FlagStatistics(Session s, object req)
        {
            var res = new FlagBattleStatisticsResponse();
            if (s.Player.FlagLastBattle != null) res.flagTeamInfo.AddRange(s.Player.FlagLastBattle);
            s.Send(res);
        }

        /// <summary>A win-count chest: given once its wins are reached.</summary>
        [Answers(MID.FlagBoxAwardGetReq)]
        void FlagBoxClaim(Session s, object req)
        {
            int id = ((FlagBoxAwardGetRequest)req).configId;
            var r = FlagBoxes().FirstOrDefault(b => Int(b["id"]) == id);
            int state = r == null ? 0 : FlagBoxState(s.Player, r);
            if (state != 1) { Error(s, state == 2 ? ErrorPvpAlreadyClaimed : ErrorPvpNotReached); return; }
            s.Player.FlagBoxesClaimed.Add(id);
            GiveReward(s, r["award"]);
            s.Send(new FlagBoxAwardGetResponse { configId = id });
        }

        // Job 48 (worship): the worship event (WorshipDef 1001, the row WorshipManager reads); the top players of the power
        // ranking are those worshipped, and each is given a welfare gift (the goods of the event's worship reward) once a day
        // by each worshipper.
        const int WorshipEvent = 1001, WorshipTop = 3;
        long m_nextWelfare = 130000;

        Player WorshipDayOf(Player p)
        {
            if (p.WorshipDay == DateTime.Today) return p;
            p.WorshipDay = DateTime.Today;
            p.Worships = p.Draws = 0;
            p.WorshipExp = 0;
            p.WorshipRewardClaimed = false;
            p.WorshipTargets.Clear();
            return p;
        }

        /// <summary>The player's worship state: worships and draws (one earned a worship, up to the event's draws), the
        /// experience, the worship reward waiting once all the day's worships are done, the draws won, the welfare held.</summary>
        WorshipInActionResponse WorshipState(Player p)
        {
            var def = Tables.Row("WorshipDef", WorshipEvent);
            WorshipDayOf(p);
            var res = new WorshipInActionResponse { worshipAlreadyNum = p.Worships, luckDrawAlreadyNum = p.Draws, totalExp = p.WorshipExp,
                luckDrawTotalNum = Math.Min(p.Worships, Int(def["luckDrawNum"])), endTime = (int)(OpenUntil(def["time_limit"]) / 1000),
                isReward = p.Worships >= Int(def["worshipNum"]) && !p.WorshipRewardClaimed };
            res.welfareRewardList.AddRange(p.Welfare);
            res.winningRecordList.AddRange(p.WorshipWins);
            return res;
        }

        /// <summary>At world entry, while the worship event is open: its entry on the HUD, its area, the player's state.</summary>
        void SendWorship(Session s)
        {
            var def = Tables.Row("WorshipDef", WorshipEvent);
            long end = OpenUntil(def?["time_limit"]);
            if (end == 0) return;
            s.Send(new ResInhaulCableMessage { inhaulCable = InhaulCableEnum.WORSHIP_BUTTON, type = 1, endTime = end });
            s.Send(new WorshipOpenResponse());
            s.Send(WorshipState(s.Player));
        }

        [Answers(MID.WorshipEnterReq)]
        [Answers(MID.WorshipExitReq)]
        void WorshipArea(Session s, object req) { s.Send(WorshipState(s.Player)); }

        /// <summary>A worship (one of the day's worshipNum): experience for the worshipper; each top player it has not worshipped
        /// today is given a welfare gift.</summary>
        [Answers(MID.WorshipReq)]
        void Worship(Session s, object req)
        {
            Player p = WorshipDayOf(s.Player);
            var def = Tables.Row("WorshipDef", WorshipEvent);
            if (p.Worships >= Int(def["worshipNum"])) { Error(s, ErrorPvpNoWorships); return; }
            p.Worships++;
            long exp = (p.Level * 50 + 100) * 2;
            p.WorshipExp += exp;
            GiveExp(s, exp);
            string[] gift = def["worshipReward"].Split(';')[0].Split(',');
            foreach (Player top in RankingList(101, 0).Take(WorshipTop).Where(t => t != p && p.WorshipTargets.Add(t.Id)))
            {
                var w = new WorshipWelfareReward { id = ++m_nextWelfare, sendName = p.Name, sendGoodsId = Int(gift[1]), sendNum = Int(gift[2]) };
                w.goodsitem.Add(new ItemAttribute { modelId = Int(gift[1]), count = Int(gift[2]) });
                top.Welfare.Add(w);
                foreach (Session o in m_sessions.Where(o => o.Player == top)) o.Send(WorshipState(top));
            }
            s.Send(WorshipState(p));
        }

        /// <summary>A draw of the wheel (one a worship, up to the event's draws): the turntable's entries in turn (no odds here).</summary>
        [Answers(MID.WorshipLuckDrawReq)]
        void WorshipDraw(Session s, object req)
        {
            Player p = WorshipDayOf(s.Player);
            var def = Tables.Row("WorshipDef", WorshipEvent);
            string[] wheel = def["turntableReward"].Split(';');
            if (p.Draws >= Math.Min(p.Worships, Int(def["luckDrawNum"]))) { s.Send(new WorshipLuckDrawResponse { status = 0 }); return; }
            int index = p.Draws++ % wheel.Length;
            string[] f = wheel[index].Split(',');
            Give(s, Int(f[1]), Int(f[2]));
            p.WorshipWins.Insert(0, new WinningRecord { name = p.Name, modelId = Int(f[1]), num = Int(f[2]) });
            s.Send(new WorshipLuckDrawResponse { index = index, status = 1 });
            s.Send(WorshipState(p));
        }

        /// <summary>The worship reward, once the day's worships are all done.</summary>
        [Answers(MID.WorshipRewardReq)]
        void WorshipReward(Session s, object req)
        {
            Player p = WorshipDayOf(s.Player);
            if (!WorshipState(p).isReward) { Error(s, p.WorshipRewardClaimed ? ErrorPvpAlreadyClaimed : ErrorPvpNotReached); return; }
            p.WorshipRewardClaimed = true;
            GiveReward(s, Tables.Row("WorshipDef", WorshipEvent)["worshipReward"]);
            s.Send(WorshipState(p));
        }

        /// <summary>Collecting welfare: one gift (by its id), or all of them.</summary>
        [Answers(MID.WorshipModifyWelfareReq)]
        [Answers(MID.WorshipCollectionWelfareReq)]
        void WorshipWelfare(Session s, object req)
        {
            var one = req as WorshipModifyWelfareRequest;
            foreach (WorshipWelfareReward w in s.Player.Welfare.Where(w => one == null || w.id == one.targetID).ToList())
            {
                s.Player.Welfare.Remove(w);
                Give(s, w.sendGoodsId, w.sendNum);
            }
            s.Send(WorshipState(s.Player));
        }

        // Job 47: guild battles. The guilds themselves are the guild answers' (job 26); this part keeps its own plain state
        // only: the war declarations between guilds (by guild id) and the guilds signed up for the city war, in order.
        // PvpGuildOf gives the guild a player belongs to (id 0: none); the guild answers fill it in.
        const int ErrorPvpNoGuild = 130006;

        class GuildWar { public long From, To; public string FromName; public int KillLimit, PeopleLimit, EndTime; }
        readonly List<GuildWar> m_guildWars = new List<GuildWar>();
        readonly List<(long Id, string Name)> m_cityWar = new List<(long, string)>();

        partial void PvpGuildOf(Player p, ref long guildId, ref string guildName);

        long GuildIdOf(Player p, out string name)
        {
            long id = 0;
            name = string.Empty;
            PvpGuildOf(p, ref id, ref name);
            return id;
        }

        IEnumerable<Session> GuildSessions(long guildId)
        {
            string name;
            return m_sessions.Where(o => o.Player != null && GuildIdOf(o.Player, out name) == guildId);
        }

        static DeclareWarNoticeInfo NoticeOf(GuildWar w)
        {
            return new DeclareWarNoticeInfo { declareGuildId = w.From, guildName = w.FromName, killLimit = w.KillLimit, peopleLimit = w.PeopleLimit, endTime = w.EndTime };
        }

        /// <summary>Declaring war on a guild (with the kill and head-count limits): the target guild's members online learn
        /// of it (their HUD entry) and may answer it for an hour.</summary>
        [Answers(MID.DeclareGuildReq)]
        void DeclareGuild(Session s, object req)
        {
            var r = (DeclareGuildRequest)req;
            string name;
            long mine = GuildIdOf(s.Player, out name);
            if (mine == 0 || mine == r.declareGuildId) { Error(s, ErrorPvpNoGuild); return; }
            var war = new GuildWar { From = mine, FromName = name, To = r.declareGuildId, KillLimit = r.killLimit, PeopleLimit = r.peopleLimit,
                EndTime = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600 };
            m_guildWars.RemoveAll(w => w.From == mine && w.To == war.To);
            m_guildWars.Add(war);
            s.Send(new DeclareGuildResponse { status = 0 });
            foreach (Session o in GuildSessions(war.To)) o.Send(new DeclareGuildNoticeResponse { notice = NoticeOf(war) });
        }

        /// <summary>The declarations made on the player's guild and not yet answered.</summary>
        [Answers(MID.DeclareGuildNoticeListReq)]
        void DeclareGuildNotices(Session s, object req)
        {
            string name;
            long mine = GuildIdOf(s.Player, out name);
            var res = new DeclareGuildNoticeListResponse();
            res.notices.AddRange(m_guildWars.Where(w => mine != 0 && w.To == mine).Select(NoticeOf));
            s.Send(res);
        }

        /// <summary>Answering a declaration (type 0 accept, 1 refuse): both guilds' members online are told.</summary>
        [Answers(MID.GuildDeclareWarNoticeHandleReq)]
        void DeclareGuildAnswer(Session s, object req)
        {
            var r = (GuildDeclareWarNoticeHandleRequest)req;
            string name;
            long mine = GuildIdOf(s.Player, out name);
            GuildWar war = m_guildWars.FirstOrDefault(w => mine != 0 && w.To == mine && w.From == r.declareGuildId);
            if (war == null) { Error(s, ErrorPvpNotReached); return; }
            m_guildWars.Remove(war);
            foreach (Session o in GuildSessions(war.To).Concat(GuildSessions(war.From)))
                o.Send(new GuildDeclareWarNoticeHandleResponse { type = r.type });
        }

        [Answers(MID.GuildDeclareWarInfoReq)]
        void DeclareGuildInfo(Session s, object req) { s.Send(new GuildDeclareWarInfoResponse()); }

        /// <summary>Signing the player's guild up for the city war (once): its members learn the guild's new challenge status.</summary>
        [Answers(MID.GuildChallengeApplyReq)]
        void CityWarApply(Session s, object req)
        {
            string name;
            long mine = GuildIdOf(s.Player, out name);
            if (mine == 0) { Error(s, ErrorPvpNoGuild); return; }
            if (CityWarApplied(s)) return;
            if (!m_cityWar.Any(g => g.Id == mine)) m_cityWar.Add((mine, name));
            foreach (Session o in GuildSessions(mine)) o.Send(MyGuild(o.Player));
            CityWarInfo(s, null);
        }

        /// <summary>The city war's first round: the guilds signed up, paired in the order they came (the last alone has a bye).</summary>
        [Answers(MID.GuildChallengeBattleInfoReq)]
        void CityWarInfo(Session s, object req)
        {
            var round = new ChallengeBattleInfo { round = 1 };
            for (int i = 0; i < m_cityWar.Count; i += 2)
                round.ChallengeInfoList.Add(new ChallengeInfo { battleAId = m_cityWar[i].Id, battleAName = m_cityWar[i].Name,
                    battleBId = i + 1 < m_cityWar.Count ? m_cityWar[i + 1].Id : 0, battleBName = i + 1 < m_cityWar.Count ? m_cityWar[i + 1].Name : string.Empty });
            var res = new GuildChallengeBattleInfoResponse();
            if (round.ChallengeInfoList.Count > 0) res.ChallengeBattleInfo.Add(round);
            CityWarPodium(res);
            s.Send(res);
        }
    }
}
