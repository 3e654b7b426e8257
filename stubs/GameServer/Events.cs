// Stand-in game server: the answers of the activity, welfare and event jobs (49-54): the activity calendar and its
// point chests, the quizzes, check-in and the welfare gifts, the operating events, the launch events and 7-day
// growth, and the XianWu season token. Each answer is built from the request, the table rows and what the player
// did (kept below); rewards go through Give. What is bought with money goes through the unpaid payment path.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ProtoMessage;

namespace GameServer
{
    public partial class Player
    {
        // Job 49: times each activity was done, the activities whose chest was claimed, the point chests bought (sort).
        public readonly Dictionary<int, int> ActivityTimes = new Dictionary<int, int>();
        public readonly HashSet<int> ActivityChestsClaimed = new HashSet<int>();
        public readonly HashSet<int> PointChestsBought = new HashSet<int>();
        // Job 51: the days the player entered the world, the check-in days (the cycle's day numbers) and the last
        // check-in date, the gift codes used; jobs 51-53: the operating-activity rows claimed.
        public readonly HashSet<DateTime> LoginDates = new HashSet<DateTime>();
        public readonly List<int> SignDays = new List<int>();
        public DateTime LastSign;
        public readonly HashSet<string> GiftCodesUsed = new HashSet<string>();
        public readonly HashSet<int> OperateClaimed = new HashSet<int>();
        // Job 51: the double-reward activity picked (0: none), the resets, the times it was done since and the rewards
        // gathered so, and whether they were claimed.
        public int DoubleActivity, DoubleResets, DoubleDone;
        public readonly List<AwardGoods> DoubleGoods = new List<AwardGoods>();
        public bool DoubleClaimed;
        // Job 51: when the player last left the world, the offline experience waiting, and the ExpRetrieveDef rows
        // retrieved today (the day they were).
        public DateTime LeftWorld;
        public long OfflineExp;
        public readonly HashSet<int> Retrieved = new HashSet<int>();
        public DateTime RetrievedDay;
        // Job 51: when the player entered the world (the online gifts count from there) and the timers that tell it
        // when each gift is reached.
        public DateTime EnteredWorld;
        public readonly List<Timer> OnlineGiftTimers = new List<Timer>();
        // Job 51: the fortune draw's days: when it was last opened (its tip), drawn and read.
        public DateTime DrawOpenedDay, DrawnDay, DrawReadDay;
        // Job 51: the eight-diagrams wheel today: its day, the draws made, the slots lit (1-8, the last one last), the
        // multiplier of its rewards.
        public DateTime DiagramsDay;
        public int DiagramsDraws, DiagramsMultiplier = 1;
        public readonly List<int> DiagramsLit = new List<int>();
        // Job 50: the exam runs by activity (questions, how far, points, right answers), the world questions answered.
        public readonly Dictionary<int, ExamRun> Exams = new Dictionary<int, ExamRun>();
        public readonly HashSet<int> WorldAnswered = new HashSet<int>();
        // Job 50: when the player joined the palace exam (at its examiner; default: not joined).
        public DateTime PalaceJoined;
        // Job 53: the 7-day growth rows claimed, the point rewards claimed.
        public readonly HashSet<int> GrowthClaimed = new HashSet<int>();
        public readonly List<int> GrowthPointsClaimed = new List<int>();
        // Job 53: the public-test reward was claimed.
        public bool PublicTestClaimed;
        // Job 52: the limited-sale goods bought ("row,goods" -> count), the lucky-wheel draws made (by row), the days the
        // game was shared and the last of them, the bingo targets and lines claimed and the exchanges made, the
        // encounter packs offered (pack -> end, ms).
        public readonly Dictionary<string, int> SaleBought = new Dictionary<string, int>();
        public readonly Dictionary<int, int> WheelDraws = new Dictionary<int, int>();
        public int ShareDays;
        public DateTime LastShare;
        public readonly HashSet<int> BingoTargetsClaimed = new HashSet<int>(), BingoLinesClaimed = new HashSet<int>();
        public readonly Dictionary<int, int> BingoExchanges = new Dictionary<int, int>();
        public readonly Dictionary<int, long> EncounterPacks = new Dictionary<int, long>();
        // Job 52: the prize draws made.
        public int PrizeDraws;
        // Job 54: the XianWu token level and experience, the levels whose rewards were claimed, the tasks done.
        public int XianWuLevel = 1;
        public long XianWuExp;
        public readonly List<int> XianWuClaimed = new List<int>();
        public readonly HashSet<int> XianWuTasksDone = new HashSet<int>();
    }

    public class ExamRun
    {
        public List<int> Questions;
        public int Index, Right, Exp;
    }

    public partial class World
    {
        // Errors the events answers give (their texts are LanguageDef rows of the same id).
        const int ErrorAlreadyClaimed = 80001, ErrorNotReached = 80002, ErrorEventsNotEnough = 80003;
        // The activity-point chests (sort 1-4) and the box each holds; their price is GlobalDef row 10.
        const int PointChestCount = 4, PointChestBox = 80001;
        // The activities that a check-in and the world quiz count for (ActivityDef rows; an exam counts for its own).
        const int CheckInActivity = 80001, QuizActivity = 80002;

        // The public-test reward (entries "career,goods,count"): every player took part in this server's public test; nothing
        // was paid in it.
        const string PublicTestReward = "0,80001,10;0,2000002,1000";

        // The gift codes this server gives out (code, reward "career,goods,count"), each usable once by a player.
        static readonly string[][] GiftCodes = { new[] { "WELCOME2024", "0,80001,5" } };


        /// <summary>What the client is told at world entry (it never asks): the check-in month, the XianWu token and its
        /// tasks, the launch privileges, the operating activities and an open world quiz.</summary>
        void SendEvents(Session s)
        {
            s.Player.LoginDates.Add(DateTime.Today);
            s.Player.EnteredWorld = DateTime.UtcNow;
            SendAttendance(s);
            OfflineGathered(s.Player);
            s.Send(Retrievals(s.Player));
            XianWuTasks(s, false);
            SendXianWu(s);
            // Job 53: the launch privileges are on sale for the character's first 7 days; none is bought (money).
            s.Send(new OpenPrivilegeResponse { isOpen = GrowthDay(s.Player) <= 7, endTime = (s.Player.CreateTime + 7 * 86400) * 1000 });
            var ops = new OperateActivityResponse();
            ops.activityList.AddRange(Tables.Rows("OperateActivityDef").GroupBy(r => r["type"]).Select(g => OperateActivityOf(s.Player, g)));
            s.Send(ops);
            OnlineGiftTimers(s);
            s.Send(DrawPush(s.Player, DrawState(s.Player)));
            SendBingo(s);
            s.Send(EncounterPacks(s.Player));
            // The world quiz is open (its entry shows) while its activity's time window (seconds of the day) lasts and
            // questions remain.
            string[] window = Tables.Row("ActivityDef", QuizActivity)?["limit_time"].Split('[').Last().TrimEnd(']').Split('-');
            int now = (int)DateTime.Now.TimeOfDay.TotalSeconds;
            if (window != null && window.Length == 2 && Int(window[0]) <= now && now < Int(window[1]) && WorldQuestions(s.Player).Any())
                s.Send(new ResInhaulCableMessage { inhaulCable = InhaulCableEnum.QUESTION_WORLD, type = 1, endTime = DateTimeOffset.Now.AddSeconds(Int(window[1]) - now).ToUnixTimeMilliseconds() });
        }

        /// <summary>Grants a reward cell: entries "career,goods,count" (career 0: any) parted by ';', or in a row of threes.</summary>
        void GiveReward(Session s, string cell)
        {
            foreach (string entry in (cell ?? "").Split(new[] { ';', '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = entry.Split(',');
                for (int i = 0; i + 2 < f.Length; i += f.Length % 3 == 0 ? 3 : f.Length)
                    if (Int(f[i]) == 0 || Int(f[i]) == s.Player.Job) Give(s, Int(f[i + 1]), Int(f[i + 2]));
            }
        }

        /// <summary>The activity was done once more (the jobs that count for an activity call this).</summary>
        void ActivityDone(Session s, int activityId)
        {
            s.Player.ActivityTimes[activityId] = s.Player.ActivityTimes.GetValueOrDefault(activityId) + 1;
            var row = Tables.Row("ActivityDef", activityId);
            if (row != null) s.Send(new ActivityResponse { type = ActivityType(row), Activity = ActivityItemOf(s.Player, row) });
            XianWuTasks(s, true);
            if (row != null) DoubleDone(s, row);
            SendBingo(s);
        }

        // Type 1 lists the daily activities, type 2 those with a time window (the fifth [..] of limit_time).
        static int ActivityType(Dictionary<string, string> row)
        {
            string[] parts = row["limit_time"].Split('[');
            return parts.Length > 5 && parts[5].TrimEnd(']').Length > 0 ? 2 : 1;
        }

        // Status: 0 not open (below its level), 1 can go, 2 all its times done and the chest waits, 3 chest claimed.
        static ActivityItem ActivityItemOf(Player p, Dictionary<string, string> row)
        {
            int id = Int(row["id"]), number = Int(row["number"]), done = p.ActivityTimes.GetValueOrDefault(id);
            int status = p.Level < Int(row["level"]) ? 0 : p.ActivityChestsClaimed.Contains(id) ? 3 : number > 0 && done >= number ? 2 : 1;
            return new ActivityItem { itemModelId = id, already_frequency = Math.Min(done, number), total_frequency = number, additional_status = status };
        }

        [Answers(MID.ActivityListReq)]
        void ActivityList(Session s, object req)
        {
            int type = ((ActivityListRequest)req).type;
            var res = new ActivityListResponse { type = type };
            res.ActivityList.AddRange(Tables.Rows("ActivityDef").Where(r => ActivityType(r) == type).Select(r => ActivityItemOf(s.Player, r)));
            s.Send(res);
        }

        /// <summary>Claims an activity's chest: its points (point_award "kind,goods,count") and its box.</summary>
        [Answers(MID.ActivityAdditionalReq)]
        void ActivityChest(Session s, object req)
        {
            var row = Tables.Row("ActivityDef", ((ActivityAdditionalRequest)req).activityId);
            if (row == null || ActivityItemOf(s.Player, row).additional_status != 2) { Error(s, row == null ? ErrorNotReached : ErrorAlreadyClaimed); return; }
            s.Player.ActivityChestsClaimed.Add(Int(row["id"]));
            string[] points = row["point_award"].Split(',');
            if (points.Length > 2) Give(s, Int(points[1]), Int(points[2]));
            GiveBox(s, Int(row["item_award"]));
            s.Send(new ActivityResponse { type = ActivityType(row), Activity = ActivityItemOf(s.Player, row) });
            GrowthChanged(s, 3);
        }

        /// <summary>A chest's goods (its BoxDef row) for the player's career; the bag's chests and a dug treasure use it too.</summary>
        void GiveBox(Session s, int boxId)
        {
            var box = Tables.Row("BoxDef", boxId);
            if (box != null) GiveReward(s, box["reward"]);
        }

        // A point chest: 0 to buy, 2 bought and ready to open (the stand-in opens no timer: a bought chest is ready).
        void SendPointChests(Session s)
        {
            var res = new ActivityTheChestListResponse();
            for (int sort = 1; sort <= PointChestCount; sort++)
                res.TheChestList.Add(new TheChestItem { sort = sort, quality = PointChestBox, status = s.Player.PointChestsBought.Contains(sort) ? 2 : 0 });
            s.Send(res);
        }

        [Answers(MID.ActivityTheChestListReq)]
        void PointChestList(Session s, object req) { SendPointChests(s); }

        [Answers(MID.PurchaseTheChestReq)]
        void PointChestBuy(Session s, object req)
        {
            int sort = ((PurchaseTheChestRequest)req).sort;
            if (sort < 1 || sort > PointChestCount || s.Player.PointChestsBought.Contains(sort)) { Error(s, ErrorAlreadyClaimed); return; }
            if (!Take(s, (int)Currency_Type.ActiveValue, Int(Tables.Row("GlobalDef", 10)["value"]))) { Error(s, ErrorNotReached); return; }
            s.Player.PointChestsBought.Add(sort);
            SendPointChests(s);
        }

        [Answers(MID.OpenTheChestReq)]
        void PointChestOpen(Session s, object req)
        {
            int sort = ((OpenTheChestRequest)req).sort;
            if (!s.Player.PointChestsBought.Remove(sort)) { Error(s, ErrorNotReached); return; }
            GiveBox(s, PointChestBox);
            SendPointChests(s);
        }

        // Job 51: the check-in month (the days of AttendanceDef); today counts once.
        void SendAttendance(Session s)
        {
            Player p = s.Player;
            var res = new AttendanceListResponse { maxNum = Tables.Rows("AttendanceDef").Count, isAttendance = p.LastSign == DateTime.Today };
            res.AttendanceList.AddRange(p.SignDays.Select(d => new Attendance { day = d }));
            s.Send(res);
        }

        /// <summary>Checks in (type 1) on the next day of the month and grants that day's row; type 2, the second claim
        /// of a day with a recharge, is refused: nothing was paid.</summary>
        [Answers(MID.AttendanceReq)]
        void CheckIn(Session s, object req)
        {
            var r = (AttendanceRequest)req;
            Player p = s.Player;
            var row = Tables.Rows("AttendanceDef").FirstOrDefault(d => Int(d["day"]) == r.day);
            if (p.LastSign == DateTime.Today || r.type != 1) { Error(s, ErrorAlreadyClaimed); return; }
            if (row == null || r.day != p.SignDays.Count + 1) { Error(s, ErrorNotReached); return; }
            p.SignDays.Add(r.day);
            p.LastSign = DateTime.Today;
            GiveReward(s, row["reward"]);
            SendAttendance(s);
            ActivityDone(s, CheckInActivity);
            GrowthChanged(s, 1);
        }

        [Answers(MID.CDKEYReq)]
        void GiftCode(Session s, object req)
        {
            string code = ((CDKEYRequest)req).code;
            string[] gift = GiftCodes.FirstOrDefault(g => g[0] == code);
            bool use = gift != null && s.Player.GiftCodesUsed.Add(code);
            if (use) GiveReward(s, gift[1]);
            s.Send(new CDKEYResponse { isUse = use });
        }

        // Job 51: double rewards for the activities of GlobalDef 141 (ActivityDef ids). A reset (its cost: the
        // Award_double_resetDef row whose times hold the resets done) picks the next of them open at the player's level;
        // each time the picked one is done after that gathers its reward once more, and when it was done
        // Award_doubleDef's award_add_num times the gathered rewards are claimed, once. An award's status: 0 not picked,
        // 1 picked, 2 done (to claim), 3 claimed.
        static List<int> DoubleActivities()
        {
            return (Tables.Row("GlobalDef", 141)?["value"] ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(Int).ToList();
        }

        static int DoubleTarget(int activityId) { return Math.Max(1, Int(Tables.Row("Award_doubleDef", activityId)?["award_add_num"])); }

        static AwardDoubleListResponse DoubleList(Player p)
        {
            var res = new AwardDoubleListResponse { activityId = p.DoubleActivity, resetNum = p.DoubleResets, isGet = p.DoubleClaimed };
            foreach (int id in DoubleActivities())
            {
                var award = new Award { activityId = id };
                if (id == p.DoubleActivity)
                {
                    award.status = p.DoubleClaimed ? 3 : p.DoubleDone >= DoubleTarget(id) ? 2 : 1;
                    award.addNum = p.DoubleDone;
                    award.awardGoods.AddRange(p.DoubleGoods);
                }
                res.award.Add(award);
            }
            return res;
        }

        [Answers(MID.AwardDoubleListReq)]
        void DoubleListAnswer(Session s, object req) { s.Send(DoubleList(s.Player)); }

        [Answers(MID.AwardDoubleResetReq)]
        void DoubleReset(Session s, object req)
        {
            Player p = s.Player;
            var open = DoubleActivities().Where(id => Int(Tables.Row("ActivityDef", id)?["level"]) <= p.Level).ToList();
            if (p.DoubleClaimed || open.Count == 0) { Error(s, ErrorAlreadyClaimed); return; }
            var cost = Tables.Rows("Award_double_resetDef").FirstOrDefault(r => Int(r["times_start"]) <= p.DoubleResets && p.DoubleResets <= Int(r["times_end"]));
            if (cost == null || !TakeAll(s, cost["costs"])) { Error(s, ErrorEventsNotEnough); return; }
            p.DoubleActivity = open[(open.IndexOf(p.DoubleActivity) + 1) % open.Count];
            p.DoubleResets++;
            p.DoubleDone = 0;
            p.DoubleGoods.Clear();
            s.Send(new AwardDoubleResetResponse { activityId = p.DoubleActivity });
        }

        /// <summary>The picked double activity was done: its reward ("career,goods,count,.." entries) is gathered again.</summary>
        void DoubleDone(Session s, Dictionary<string, string> activity)
        {
            Player p = s.Player;
            if (Int(activity["id"]) != p.DoubleActivity || p.DoubleClaimed || p.DoubleDone >= DoubleTarget(p.DoubleActivity)) return;
            p.DoubleDone++;
            foreach (string[] f in activity["reward"].Split(';').Select(e => e.Split(',')).Where(f => f.Length > 2 && (Int(f[0]) == 0 || Int(f[0]) == p.Job)))
            {
                AwardGoods had = p.DoubleGoods.FirstOrDefault(g => g.modelId == Int(f[1]));
                if (had != null) had.num += Int(f[2]);
                else p.DoubleGoods.Add(new AwardGoods { modelId = Int(f[1]), num = Int(f[2]) });
            }
            s.Send(DoubleList(p));
        }

        [Answers(MID.AwardDoubleAwardGetReq)]
        void DoubleClaim(Session s, object req)
        {
            Player p = s.Player;
            int id = ((AwardDoubleAwardGetRequest)req).activityId;
            if (p.DoubleClaimed || id != p.DoubleActivity || p.DoubleDone < DoubleTarget(id)) { Error(s, p.DoubleClaimed ? ErrorAlreadyClaimed : ErrorNotReached); return; }
            p.DoubleClaimed = true;
            foreach (AwardGoods g in p.DoubleGoods) Give(s, g.modelId, g.num);
            s.Send(new AwardDoubleAwardGetResponse { award = DoubleList(p).award.First(a => a.activityId == id), isGet = true });
        }

        // Job 51: reward retrieval. Offline experience: OfflineExpPerMinute for each minute the player was away from the
        // world, claimed free or, for the cost GlobalDef 175 names for the level, twice over. Missed activities: each
        // ExpRetrieveDef row whose activity (remarks) the player has not done today is offered until the day ends, bought
        // back with activity points (active) for 70% of its reward (random_award, rounded up, as the client shows it) or
        // with the goods of ingot for all of it.
        const int OfflineExpPerMinute = 10;

        static void OfflineGathered(Player p)
        {
            if (p.LeftWorld != default) p.OfflineExp += (long)(DateTime.UtcNow - p.LeftWorld).TotalMinutes * OfflineExpPerMinute;
            p.LeftWorld = default;
        }

        static List<Dictionary<string, string>> RetrievableRows(Player p)
        {
            if (p.RetrievedDay != DateTime.Today) { p.Retrieved.Clear(); p.RetrievedDay = DateTime.Today; }
            return Tables.Rows("ExpRetrieveDef").Where(r => !p.Retrieved.Contains(Int(r["id"])) && p.ActivityTimes.GetValueOrDefault(Int(r["m_remarks"])) == 0).ToList();
        }

        static OffLineRetrieveResponse Retrievals(Player p)
        {
            var res = new OffLineRetrieveResponse { offLineExp = p.OfflineExp };
            long dayEnd = new DateTimeOffset(DateTime.Today.AddDays(1)).ToUnixTimeMilliseconds();
            res.offLineRetrieve.AddRange(RetrievableRows(p).Select(r => new OffLineRetrieve { id = Int(r["id"]), modelId = Int(r["id"]), endTime = dayEnd }));
            return res;
        }

        [Answers(MID.OffLineRetrieveExpReq)]
        void RetrieveExp(Session s, object req)
        {
            Player p = s.Player;
            bool paid = ((OffLineRetrieveExpRequest)req).type == 2;
            string cost = (Tables.Row("GlobalDef", 175)?["value"] ?? "").Split(';').Select(c => c.Split('@'))
                .Where(c => c.Length == 2 && Int(c[0].Split('-')[0]) <= p.Level && p.Level <= Int(c[0].Split('-').Last())).Select(c => c[1]).FirstOrDefault();
            if (p.OfflineExp <= 0) { Error(s, ErrorNotReached); return; }
            if (paid && (cost == null || !TakeAll(s, cost))) { Error(s, ErrorEventsNotEnough); return; }
            long exp = p.OfflineExp * (paid ? 2 : 1);
            p.OfflineExp = 0;
            GiveExp(s, exp);
            s.Send(Retrievals(p));
        }

        [Answers(MID.OffLineRetrieveRewardReq)]
        void RetrieveOne(Session s, object req)
        {
            var r = (OffLineRetrieveRewardRequest)req;
            Retrieve(s, RetrievableRows(s.Player).Where(row => Int(row["id"]) == r.id).ToList(), r.type);
        }

        [Answers(MID.OffLineRetrieveRewardAllReq)]
        void RetrieveAll(Session s, object req) { Retrieve(s, RetrievableRows(s.Player), ((OffLineRetrieveRewardAllRequest)req).type); }

        /// <summary>Buys back the rows: type 1 with activity points (70% of the rewards), 2 with the ingot goods.</summary>
        void Retrieve(Session s, List<Dictionary<string, string>> rows, int type)
        {
            string cost = string.Join(";", rows.Select(r => r[type == 1 ? "m_active" : "m_ingot"]));
            if (rows.Count == 0) { Error(s, ErrorAlreadyClaimed); return; }
            if (!TakeAll(s, cost)) { Error(s, ErrorEventsNotEnough); return; }
            foreach (var row in rows)
            {
                s.Player.Retrieved.Add(Int(row["id"]));
                foreach (string[] f in row["m_random_award"].Split(';').Select(e => e.Split(',')).Where(f => f.Length > 2 && (Int(f[0]) == 0 || Int(f[0]) == s.Player.Job)))
                    Give(s, Int(f[1]), type == 1 ? (long)Math.Ceiling(Int(f[2]) * 0.7) : Int(f[2]));
            }
            s.Send(Retrievals(s.Player));
        }

        // Job 51: the daily fortune draw. Today's fortune is a DrawDef row (by the day of the year); reading it (the
        // solution) grants its reward (DrawRewards), once a day. The states pushed: 1 not drawn, 2 drawn, 3 read; 0 when
        // the draw opens (the first map the player loads in a day: its tip shows); closed, 4, or 5 after reading (its
        // button goes). The count-down runs to the day's end.
        static readonly int[][] DrawRewards =
        {
            // DrawDef id, reward kind (DrawRewardType: 2 gold, 4 goods), goods, count
            new[] { 150001, 4, 80001, 3 }, new[] { 150002, 2, 2000002, 300 }, new[] { 150003, 4, 80001, 1 },
        };

        static int DrawState(Player p) { return p.DrawReadDay == DateTime.Today ? 3 : p.DrawnDay == DateTime.Today ? 2 : 1; }

        static int TodaysFortune()
        {
            var rows = Tables.Rows("DrawDef");
            return rows.Count == 0 ? 0 : Int(rows[DateTime.Today.DayOfYear % rows.Count]["id"]);
        }

        static int DrawCountDown() { return (int)(DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds; }

        static DrawReward DrawRewardOf(int fortune)
        {
            int[] r = DrawRewards.FirstOrDefault(d => d[0] == fortune);
            return r == null ? new DrawReward() : new DrawReward { key = r[1], modelId = r[2], num = r[3] };
        }

        static DrawPushResponse DrawPush(Player p, int state)
        {
            int fortune = TodaysFortune();
            return new DrawPushResponse
            {
                status = state, modelId = state == 2 || state == 3 ? fortune : 0, reward = state == 3 ? DrawRewardOf(fortune) : null, countDown = DrawCountDown(),
            };
        }

        /// <summary>A map was loaded: the first time in a day the draw opens (the client shows its tip).</summary>
        void DrawOpened(Session s)
        {
            if (s.Player.DrawOpenedDay == DateTime.Today || DrawState(s.Player) != 1) return;
            s.Player.DrawOpenedDay = DateTime.Today;
            s.Send(DrawPush(s.Player, 0));
        }

        [Answers(MID.DrawDivinationReq)]
        void DrawFortune(Session s, object req)
        {
            if (DrawState(s.Player) == 3 || TodaysFortune() == 0) { Error(s, ErrorAlreadyClaimed); return; }
            s.Player.DrawnDay = DateTime.Today;
            s.Send(new DrawDivinationResponse { modelId = TodaysFortune(), countDown = DrawCountDown() });
        }

        [Answers(MID.DrawSolutionReq)]
        void DrawRead(Session s, object req)
        {
            int fortune = ((DrawSolutionRequest)req).modelId;
            if (DrawState(s.Player) != 2 || fortune != TodaysFortune()) { Error(s, DrawState(s.Player) == 3 ? ErrorAlreadyClaimed : ErrorNotReached); return; }
            s.Player.DrawReadDay = DateTime.Today;
            DrawReward reward = DrawRewardOf(fortune);
            if (reward.modelId != 0) Give(s, reward.modelId, reward.num);
            s.Send(new DrawSolutionResponse { reward = reward });
        }

        [Answers(MID.DrawCloseReq)]
        void DrawClose(Session s, object req) { s.Send(new DrawCloseResponse { status = DrawState(s.Player) == 3 ? 5 : 4 }); }

        // Job 51: the eight-diagrams wheel. GlobalDef 71 draws a day; a draw stops on a slot not lit yet (by chance, as
        // a wheel does) and gives the day's goods (GlobalDef 74 "weekday,goods;..") times the multiplier; a refresh (its
        // cost GlobalDef 70 "goods,count") rolls the multiplier again from GlobalDef 72's list. All of it restarts with
        // the day; the times count down to the day's end.
        static readonly Random DiagramsChance = new Random();

        static void DiagramsToday(Player p)
        {
            if (p.DiagramsDay == DateTime.Today) return;
            p.DiagramsDay = DateTime.Today;
            p.DiagramsDraws = 0;
            p.DiagramsMultiplier = 1;
            p.DiagramsLit.Clear();
        }

        static EightDiagramsResponse DiagramsState(Player p)
        {
            DiagramsToday(p);
            int left = (int)(DateTime.Today.AddDays(1) - DateTime.Now).TotalMilliseconds;
            var res = new EightDiagramsResponse
            {
                surplusNum = Math.Max(0, Int(Tables.Row("GlobalDef", 71)?["value"]) - p.DiagramsDraws), basicsNum = p.DiagramsMultiplier,
                wholeTime = left, nextTime = left, lastLuckNum = p.DiagramsLit.LastOrDefault(),
            };
            res.indexList.AddRange(p.DiagramsLit);
            return res;
        }

        [Answers(MID.EightDiagramsReq)]
        void DiagramsList(Session s, object req) { s.Send(DiagramsState(s.Player)); }

        [Answers(MID.EightDiagramsLuckDrawReq)]
        void DiagramsDraw(Session s, object req)
        {
            Player p = s.Player;
            var unlit = Enumerable.Range(1, 8).Where(i => !p.DiagramsLit.Contains(i)).ToList();
            string goods = (Tables.Row("GlobalDef", 74)?["value"] ?? "").Split(';').Select(e => e.Split(','))
                .Where(e => e.Length > 1 && Int(e[0]) == ((int)DateTime.Today.DayOfWeek + 6) % 7 + 1).Select(e => e[1]).FirstOrDefault();
            if (DiagramsState(p).surplusNum <= 0 || unlit.Count == 0 || goods == null) { Error(s, ErrorNotReached); return; }
            int slot = unlit[DiagramsChance.Next(unlit.Count)];
            p.DiagramsDraws++;
            p.DiagramsLit.Add(slot);
            Give(s, Int(goods), p.DiagramsMultiplier);
            s.Send(new EightDiagramsLuckDrawResponse { index = slot, number = p.DiagramsMultiplier });
        }

        [Answers(MID.EightDiagramsRefreshReq)]
        void DiagramsRefresh(Session s, object req)
        {
            Player p = s.Player;
            var multipliers = (Tables.Row("GlobalDef", 72)?["value"] ?? "").Split(';').Select(e => Int(e.Split(',')[0])).Where(m => m > 0).ToList();
            if (multipliers.Count == 0 || !TakeAll(s, Tables.Row("GlobalDef", 70)?["value"])) { Error(s, ErrorEventsNotEnough); return; }
            DiagramsToday(p);
            p.DiagramsMultiplier = multipliers[DiagramsChance.Next(multipliers.Count)];
            s.Send(DiagramsState(p));
        }

        // Jobs 51-53: an operating activity is the OperateActivityDef rows of one type; a row is 1 (not reached: the
        // level, the login days or the recharge it asks for), 2 (to claim) or 3 (claimed). Nothing is recharged here.
        // The online gifts (main type 6) ask for minutes online since the world entry (other, which also orders them);
        // value is when that is reached (ms).
        OperateActivity OperateActivityOf(Player p, IEnumerable<Dictionary<string, string>> rows)
        {
            var act = new OperateActivity();
            foreach (var r in rows)
            {
                act.smallType = Int(r["type"]);
                act.mainType = Int(r["maintype"]);
                int id = Int(r["id"]);
                DateTime online = p.EnteredWorld.AddMinutes(act.mainType == OnlineGiftMainType ? Int(r["other"]) : 0);
                bool reached = p.Level >= Int(r["q_need_level"]) && p.LoginDates.Count >= Int(r["login_limit"]) && Int(r["recharge_ingot"]) <= 0
                    && online <= DateTime.UtcNow;
                if (RushTypes.Contains(act.smallType))
                {
                    act.valueI = RushRank(p, act.smallType);
                    act.value = RushValue(p, act.smallType).ToString();
                    act.activityState = GrowthDay(p) <= 7 ? 1 : 2;
                    // The other races' rows reward the places their other names ("from,to").
                    if (act.smallType != RushLevelType) reached &= act.valueI >= Int(r["other"].Split(',')[0]) && act.valueI <= Int(r["other"].Split(',').Last());
                }
                var detail = new OperateActivityDetail
                {
                    modelID = id, status = p.OperateClaimed.Contains(id) ? 3 : reached ? 2 : 1, name = r["name"], uiType = Int(r["uiType"]),
                    base_type = r["base_type"], login_limit = Int(r["login_limit"]), recharge_ingot = Int(r["recharge_ingot"]),
                    q_need_level = Int(r["q_need_level"]), reward = r["reward"], randomreward = r["randomreward"], other = r["other"],
                    link = r["link"], banner_icon = r["banner_icon"], banner_info = r["banner_info"], banner_myinfo = r["banner_myinfo"],
                    item_title = r["item_title"], ui_date = r["ui_date"], recharge = Int(r["recharge"]), priority = Int(r["priority"]),
                    value = act.mainType == OnlineGiftMainType ? new DateTimeOffset(online).ToUnixTimeMilliseconds().ToString() : null,
                };
                act.activityList.Add(detail);
                OperateDetailOf(p, r, detail, act);
            }
            return act;
        }

        const int OnlineGiftMainType = 6;

        /// <summary>The online gifts not reached yet are told to the player when they are (the client only counts down).</summary>
        void OnlineGiftTimers(Session s)
        {
            Player p = s.Player;
            p.OnlineGiftTimers.ForEach(t => t.Dispose());
            p.OnlineGiftTimers.Clear();
            DateTime entered = p.EnteredWorld;
            foreach (var group in Tables.Rows("OperateActivityDef").Where(r => Int(r["maintype"]) == OnlineGiftMainType).GroupBy(r => r["type"]))
                foreach (int minutes in group.Select(r => Int(r["other"])).Where(m => m > 0).Distinct())
                    p.OnlineGiftTimers.Add(new Timer(_ =>
                    {
                        lock (this)
                            if (s.Player == p && p.EnteredWorld == entered && m_sessions.Contains(s))
                                s.Send(new OperateActivityOneResponse { operateActivity = OperateActivityOf(p, group) });
                    }, null, TimeSpan.FromMinutes(minutes), Timeout.InfiniteTimeSpan));
        }

        // Job 53: the server-launch races are the small types 15-21 (15, the level race, whose rows are the level gifts);
        // they run the character's first 7 days and rank the characters of its server by the race's measure (the earlier
        // made first at a tie): 15 the level, 16 the worn gear's attributes, 17 the best pet's level, 18 and 19 the mount's
        // and the wings' culture level (its level row's place, 0 not activated), 20 the fabao's level, 21 the power.
        static readonly int[] RushTypes = { 15, 16, 17, 18, 19, 20, 21 };
        const int RushLevelType = 15;

        static long RushValue(Player p, int type)
        {
            FashionCultureInfoResponse culture;
            switch (type)
            {
                case 16: return p.WornAttributes().Sum(a => (long)a.Item2);
                case 17: return p.Pets.Select(o => o.level).DefaultIfEmpty().Max();
                case 18: case 19: return p.Culture.TryGetValue(type - 17, out culture) ? culture.modelId % 10000 : 0;
                case 20: return p.FabaoLevel.id;
                case 21: return p.Power;
                default: return p.Level;
            }
        }

        List<Player> RushRanking(Player p, int type)
        {
            return m_accounts.Values.SelectMany(a => a.Players).Where(o => o.ServerId == p.ServerId).OrderByDescending(o => RushValue(o, type)).ThenBy(o => o.CreateTime).ToList();
        }

        int RushRank(Player p, int type) { return RushRanking(p, type).IndexOf(p) + 1; }

        /// <summary>One operating activity (a small type) again.</summary>
        [Answers(MID.OperateActivityOneReq)]
        void OperateOne(Session s, object req)
        {
            int type = ((OperateActivityOneRequest)req).smallType;
            var rows = Tables.Rows("OperateActivityDef").Where(r => Int(r["type"]) == type).ToList();
            if (rows.Count > 0) s.Send(new OperateActivityOneResponse { operateActivity = OperateActivityOf(s.Player, rows) });
        }

        /// <summary>A page (50 places) of a race; the request is the answer's own class.</summary>
        [Answers(MID.ReqOpenServiceRanking)]
        void RushRankingPage(Session s, object req)
        {
            var r = (ResOpenServiceRankingMessage)req;
            var res = new ResOpenServiceRankingMessage { type = r.type, page = r.page };
            if (RushTypes.Contains(r.type))
                res.rankingList.AddRange(RushRanking(s.Player, r.type).Select((o, i) => new OpenServiceRanking { sort = i + 1, name = o.Name, rankingVaule = RushValue(o, r.type) })
                    .Skip((Math.Max(1, r.page) - 1) * 50).Take(50));
            s.Send(res);
        }

        // Job 52: the operating events with a panel of their own. What each shows beside the common fields:
        // - the limited sale (main type 8): a tier (recharge_ingot, reached with none) sells the goods of its randomreward,
        //   entries "career,goods,count,player limit,server limit,price goods,price,original price,discount";
        // - the login gift (small type 41) counts the login days; the free-return buy (42): bought (2) once paid;
        // - the lucky wheel (main type 9): its draws by recharge thresholds (other "thresholds@draw_goods,cost;..", none
        //   recharged here: the thresholds of 0), link "used_remaining", the slots' multipliers (randomreward), the wins;
        // - sharing (small type 32): row 0 the day's share reward (value "days:reward"; 2 shared today; modelID 0, first
        //   as the client sorts), the others the rewards for the days shared (other; value "days:reward"; modelID the days
        //   shared, which the client shows).
        const int SaleMainType = 8, WheelMainType = 9, LoginGiftType = 41, FreeReturnType = 42, ShareType = 32;
        readonly Dictionary<string, int> m_eventsSold = new Dictionary<string, int>();
        readonly List<WinningRecord> m_wheelWins = new List<WinningRecord>();
        static readonly Random EventsChance = new Random();

        void OperateDetailOf(Player p, Dictionary<string, string> r, OperateActivityDetail detail, OperateActivity act)
        {
            int id = detail.modelID;
            if (act.mainType == SaleMainType)
            {
                act.value = "0";
                foreach (string[] f in r["randomreward"].Split(';').Select(e => e.Split(',')).Where(f => f.Length > 8))
                    detail.itemLimitList.Add(new ItemLimit
                    {
                        job = Int(f[0]), modelId = Int(f[1]), num = Int(f[2]), playerLimit = Int(f[3]), serverLimit = Int(f[4]), consume = f[5] + "," + f[6],
                        originalPrice = f[7], scale = float.Parse(f[8], System.Globalization.CultureInfo.InvariantCulture),
                        playerPurchased = p.SaleBought.GetValueOrDefault(id + "," + f[1]), serverSold = m_eventsSold.GetValueOrDefault(id + "," + f[1]),
                    });
            }
            if (act.smallType == LoginGiftType) act.value = p.LoginDates.Count.ToString();
            if (act.smallType == FreeReturnType && detail.status == 3) detail.status = 2;
            if (act.mainType == WheelMainType)
            {
                int used = p.WheelDraws.GetValueOrDefault(id);
                int draws = r["other"].Split('@')[0].Split(',').Count(t => Int(t) <= 0);
                act.value = "0";
                detail.link = used + "_" + Math.Max(0, draws - used);
                detail.winningRecordList.AddRange(m_wheelWins.Where(w => w.name == p.Name));
                act.winningRecordList.Clear();
                act.winningRecordList.AddRange(m_wheelWins);
            }
            if (r["base_type"].StartsWith(PrizeDrawType + "_"))
            {
                act.value = p.PrizeDraws.ToString();
                detail.status = p.OperateClaimed.Contains(id) ? 3 : p.PrizeDraws >= Int(r["other"].Split(',').Last()) ? 2 : 1;
            }
            if (act.smallType == PrizeDrawType)
            {
                act.winningRecordList.Clear();
                act.winningRecordList.AddRange(m_prizeWins);
            }
            if (act.smallType == ShareType)
            {
                bool daily = act.activityList.Count == 1;
                detail.value = (daily ? p.ShareDays : Int(r["other"])) + ":" + r["reward"];
                detail.status = daily ? (p.LastShare == DateTime.Today ? 2 : 1) : p.OperateClaimed.Contains(id) ? 3 : p.ShareDays >= Int(r["other"]) ? 2 : 1;
                detail.modelID = daily ? 0 : p.ShareDays;
            }
        }

        /// <summary>The OperateActivityDef rows of a row's small type.</summary>
        static List<Dictionary<string, string>> OperateGroup(Dictionary<string, string> row)
        {
            return Tables.Rows("OperateActivityDef").Where(r => r["type"] == row["type"]).ToList();
        }

        [Answers(MID.KuangHuanDaLeGouBuyReq)]
        void SaleBuy(Session s, object req)
        {
            var r = (KuangHuanDaLeGouBuyRequest)req;
            var row = Tables.Row("OperateActivityDef", r.modelId);
            var detail = row == null ? null : OperateActivityOf(s.Player, OperateGroup(row)).activityList.First(d => d.modelID == r.modelId);
            ItemLimit limit = detail?.itemLimitList.FirstOrDefault(l => l.modelId == r.itemModelId);
            if (limit == null || detail.status != 2 || limit.playerPurchased >= limit.playerLimit || limit.serverSold >= limit.serverLimit) { Error(s, ErrorNotReached); return; }
            if (!TakeAll(s, limit.consume)) { Error(s, ErrorEventsNotEnough); return; }
            string key = r.modelId + "," + r.itemModelId;
            s.Player.SaleBought[key] = limit.playerPurchased + 1;
            m_eventsSold[key] = limit.serverSold + 1;
            Give(s, limit.modelId, limit.num);
            s.Send(new OperateActivityOneResponse { operateActivity = OperateActivityOf(s.Player, OperateGroup(row)) });
        }

        /// <summary>The free-return buy: its price in ingots (recharge_ingot) for its reward, once.</summary>
        [Answers(MID.FreeReturnBuyReq)]
        void FreeReturnBuy(Session s, object req)
        {
            var row = Tables.Row("OperateActivityDef", ((FreeReturnBuyRequest)req).modelId);
            if (row == null || Int(row["type"]) != FreeReturnType || s.Player.OperateClaimed.Contains(Int(row["id"]))) { Error(s, ErrorAlreadyClaimed); return; }
            if (!Take(s, (int)Currency_Type.Ingot, Int(row["recharge_ingot"]))) { Error(s, ErrorEventsNotEnough); return; }
            s.Player.OperateClaimed.Add(Int(row["id"]));
            GiveReward(s, row["reward"]);
            s.Send(new OperateActivityOneResponse { operateActivity = OperateActivityOf(s.Player, OperateGroup(row)) });
        }

        /// <summary>A lucky-wheel draw: its cost (the draw's entry "n_goods,cost") back times the multiplier of a slot the wheel
        /// stops on by chance.</summary>
        [Answers(MID.LuckTurntableDrawReq)]
        void WheelDraw(Session s, object req)
        {
            Player p = s.Player;
            var row = Tables.Rows("OperateActivityDef").FirstOrDefault(r => Int(r["maintype"]) == WheelMainType);
            var detail = row == null ? null : OperateActivityOf(p, OperateGroup(row)).activityList[0];
            string[] costs = row == null ? new string[0] : row["other"].Split('@').Last().Split(';');
            int used = p.WheelDraws.GetValueOrDefault(detail?.modelID ?? 0);
            string[] cost = used < costs.Length ? costs[used].Split('_').Last().Split(',') : null;
            string[] slots = row == null ? new string[0] : row["randomreward"].Split(';');
            if (detail == null || detail.link.Split('_')[1] == "0" || cost == null || cost.Length < 2 || !Take(s, Int(cost[0]), Int(cost[1])))
            {
                s.Send(new LuckTurntableDrawResponse { status = 0 });
                return;
            }
            int slot = EventsChance.Next(slots.Length);
            decimal multiplier = decimal.Parse(slots[slot].Split(',')[0], System.Globalization.CultureInfo.InvariantCulture);
            int won = (int)Math.Ceiling(multiplier * Int(cost[1]));
            p.WheelDraws[detail.modelID] = used + 1;
            Give(s, Int(cost[0]), won);
            m_wheelWins.Add(new WinningRecord { name = p.Name, scale = (float)multiplier, modelId = Int(cost[0]), num = won });
            var res = new LuckTurntableDrawResponse { status = 1 };
            res.index.Add(slot);
            s.Send(res);
            s.Send(new OperateActivityOneResponse { operateActivity = OperateActivityOf(p, OperateGroup(row)) });
        }

        // Job 52: the prize draw (small type 9, ItemInfoType4): a draw of n costs its entry "n,goods,cost" of the row's other
        // and wins the next n slots of its randomreward in turn; its child activities ("9_0" the chests, "9_1" the reward
        // list) are reached by the draws made.
        const int PrizeDrawType = 9;
        readonly List<WinningRecord> m_prizeWins = new List<WinningRecord>();

        [Answers(MID.LuckDrawReq)]
        void PrizeDraw(Session s, object req)
        {
            Player p = s.Player;
            int count = ((LuckDrawRequest)req).frequency;
            var row = Tables.Rows("OperateActivityDef").FirstOrDefault(r => Int(r["type"]) == PrizeDrawType);
            string[] cost = row?["other"].Split(';').Select(e => e.Split(',')).FirstOrDefault(e => e.Length > 2 && Int(e[0]) == count);
            if (cost == null || !Take(s, Int(cost[1]), Int(cost[2]))) { s.Send(new LuckDrawResponse { status = 0 }); return; }
            string[] slots = row["randomreward"].Split(';');
            var res = new LuckDrawResponse { status = 1 };
            for (int i = 0; i < count; i++, p.PrizeDraws++)
            {
                string[] slot = slots[p.PrizeDraws % slots.Length].Split(',');
                Give(s, Int(slot[1]), Int(slot[2]));
                m_prizeWins.Add(new WinningRecord { name = p.Name, modelId = Int(slot[1]), num = Int(slot[2]) });
                res.index.Add(p.PrizeDraws % slots.Length);
            }
            s.Send(res);
            foreach (var group in Tables.Rows("OperateActivityDef").Where(r => Int(r["type"]) == PrizeDrawType || r["base_type"].StartsWith(PrizeDrawType + "_")).GroupBy(r => r["type"]))
                s.Send(new OperateActivityOneResponse { operateActivity = OperateActivityOf(p, group) });
        }

        /// <summary>The game was shared: the first share of a day counts a day and gives the day's reward (row 0).</summary>
        [Answers(MID.ReqShare)]
        void Share(Session s, object req)
        {
            Player p = s.Player;
            var rows = Tables.Rows("OperateActivityDef").Where(r => Int(r["type"]) == ShareType).ToList();
            if (rows.Count == 0) return;
            if (p.LastShare != DateTime.Today)
            {
                p.LastShare = DateTime.Today;
                p.ShareDays++;
                GiveReward(s, rows[0]["reward"]);
            }
            var res = new ResShareMessage();
            res.shareList.Add(OperateActivityOf(p, rows));
            s.Send(res);
        }

        /// <summary>A festival pack is bought with money: its RechargeDef row (recharge) is ordered, and stays unpaid.</summary>
        [Answers(MID.FestivalPackageBuyReq)]
        void FestivalBuy(Session s, object req)
        {
            var row = Tables.Row("OperateActivityDef", ((FestivalPackageBuyRequest)req).modelId);
            if (row == null || Int(row["recharge"]) == 0) { Error(s, ErrorNotReached); return; }
            CreateOrder(s, new BillingsrRequest { goods_id = Int(row["recharge"]) });
        }

        // Job 52: the XXDZZ bingo: a 4x4 card of targets (XiuXianBigBattleTargetDef 1001-, condition "kind,count,activity":
        // kind 1 the level, 12 the times that activity was done) whose rewards are claimed when reached; a line's reward
        // (XiuXianBigBattleRewardDef, condition: its target ids) once all of them are claimed; exchanges of the goods won
        // (XiuXianBigBattleExchangeDef: cost "goods,count;..", reward, num times). It runs 7 days from the character's making.
        static int BingoProgress(Player p, string condition)
        {
            string[] c = condition.Split(',');
            return Int(c[0]) == 1 ? p.Level : Int(c[0]) == 12 && c.Length > 2 ? p.ActivityTimes.GetValueOrDefault(Int(c[2])) : 0;
        }

        static XiuXianBigBattleTarget BingoTarget(Player p, Dictionary<string, string> row)
        {
            int id = Int(row["id"]), done = BingoProgress(p, row["condition"]), need = Int(row["condition"].Split(',').ElementAtOrDefault(1));
            return new XiuXianBigBattleTarget { modelId = id, alreadyTarget = Math.Min(done, need), status = p.BingoTargetsClaimed.Contains(id) ? 2 : done >= need ? 1 : 0 };
        }

        void SendBingo(Session s)
        {
            Player p = s.Player;
            if (Tables.Rows("XiuXianBigBattleTargetDef").Count == 0) return;
            var res = new XiuXianBigBattleListResponse { isOpen = GrowthDay(p) <= 7, endTime = (p.CreateTime + 7 * 86400) * 1000 };
            res.XiuXianBigBattleTargetList.AddRange(Tables.Rows("XiuXianBigBattleTargetDef").Select(r => BingoTarget(p, r)));
            foreach (var line in Tables.Rows("XiuXianBigBattleRewardDef"))
            {
                var targets = line["condition"].Split(',').Select(Int).ToList();
                var reward = new XiuXianBigBattleReward { modelId = Int(line["id"]) };
                reward.completedTargetIdList.AddRange(targets.Where(p.BingoTargetsClaimed.Contains));
                reward.status = p.BingoLinesClaimed.Contains(reward.modelId) ? 2 : reward.completedTargetIdList.Count == targets.Count ? 1 : 0;
                res.XiuXianBigBattleRewardList.Add(reward);
            }
            res.XiuXianBigBattleExchangeList.AddRange(p.BingoExchanges.Select(e => new XiuXianBigBattleExchange { modelId = e.Key, num = e.Value }));
            s.Send(res);
        }

        [Answers(MID.XiuXianBigBattleTargetReq)]
        void BingoTargetClaim(Session s, object req)
        {
            var row = Tables.Row("XiuXianBigBattleTargetDef", ((XiuXianBigBattleTargetRequest)req).modelId);
            if (row == null || BingoTarget(s.Player, row).status != 1) { Error(s, ErrorNotReached); return; }
            s.Player.BingoTargetsClaimed.Add(Int(row["id"]));
            GiveReward(s, row["reward"]);
            SendBingo(s);
        }

        [Answers(MID.XiuXianBigBattleRewardReq)]
        void BingoLineClaim(Session s, object req)
        {
            var row = Tables.Row("XiuXianBigBattleRewardDef", ((XiuXianBigBattleRewardRequest)req).modelId);
            if (row == null || s.Player.BingoLinesClaimed.Contains(Int(row["id"])) || !row["condition"].Split(',').Select(Int).All(s.Player.BingoTargetsClaimed.Contains)) { Error(s, ErrorNotReached); return; }
            s.Player.BingoLinesClaimed.Add(Int(row["id"]));
            GiveReward(s, row["reward"]);
            SendBingo(s);
        }

        [Answers(MID.XiuXianBigBattleExchangeReq)]
        void BingoExchange(Session s, object req)
        {
            var row = Tables.Row("XiuXianBigBattleExchangeDef", ((XiuXianBigBattleExchangeRequest)req).modelId);
            int id = row == null ? 0 : Int(row["id"]);
            if (row == null || s.Player.BingoExchanges.GetValueOrDefault(id) >= Int(row["num"])) { Error(s, ErrorAlreadyClaimed); return; }
            if (!TakeAll(s, row["cost"])) { Error(s, ErrorEventsNotEnough); return; }
            s.Player.BingoExchanges[id] = s.Player.BingoExchanges.GetValueOrDefault(id) + 1;
            GiveReward(s, row["reward"]);
            SendBingo(s);
        }

        // Job 52: the encounter packs: each TriggerPacksDef row is offered for a day from the day's first world entry; it is
        // bought with money (its RechargeDef row, through the payment path), so none is bought here.
        static TriggerPacksListResponse EncounterPacks(Player p)
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            foreach (var row in Tables.Rows("TriggerPacksDef"))
                if (p.EncounterPacks.GetValueOrDefault(Int(row["id"])) <= now) p.EncounterPacks[Int(row["id"])] = now + 86400000L;
            var res = new TriggerPacksListResponse();
            res.triggerPacksList.AddRange(p.EncounterPacks.Select(e => new TriggerPacks { modelId = e.Key, endTime = e.Value }));
            return res;
        }

        [Answers(MID.TriggerPacksListReq)]
        void EncounterList(Session s, object req) { s.Send(EncounterPacks(s.Player)); }

        /// <summary>Claims an operating-activity row that is reached and not claimed yet.</summary>
        [Answers(MID.OperateActivityPackageReq)]
        void OperateClaim(Session s, object req)
        {
            var claim = (OperateActivityPackageRequest)req;
            var row = Tables.Row("OperateActivityDef", claim.modelID);
            // A share reward is asked for by the share activity and the days it wants (ShareGameDayItem).
            if (row != null && Int(row["type"]) == ShareType) row = OperateGroup(row).Skip(1).FirstOrDefault(r => Int(r["other"]) == claim.value);
            var rows = row == null ? null : OperateGroup(row);
            int status = row == null ? 1 : OperateActivityOf(s.Player, rows).activityList[rows.FindIndex(r => r["id"] == row["id"])].status;
            if (status != 2) { Error(s, status == 3 ? ErrorAlreadyClaimed : ErrorNotReached); return; }
            s.Player.OperateClaimed.Add(Int(row["id"]));
            GiveReward(s, row["reward"]);
            s.Send(new OperateActivityOneResponse { operateActivity = OperateActivityOf(s.Player, rows) });
        }

        // Job 50: an exam asks the first questions of the bank (Exam_questionDef row 1 gives how many); each right answer
        // scores its share of 100 and grants the question's award and exp (the exam's total exp goes with each answer).
        // A finished exam lists no questions again.
        [Answers(MID.ExamQuestionListReq)]
        void ExamList(Session s, object req)
        {
            int activity = ((ExamQuestionListRequest)req).activityId;
            ExamRun run;
            if (!s.Player.Exams.TryGetValue(activity, out run))
            {
                int count = Int(Tables.Row("Exam_questionDef", 1)?["provincial_question_num"]);
                run = s.Player.Exams[activity] = new ExamRun { Questions = Tables.Rows("Exam_question_bankDef").Take(count).Select(r => Int(r["id"])).ToList() };
            }
            var res = new ExamQuestionListResponse { index = run.Index, point = ExamPoints(run), rightCount = run.Right, exp = run.Exp };
            if (run.Index < run.Questions.Count) res.question.AddRange(run.Questions.Select(q => new ExamQuestion { modelId = q }));
            s.Send(res);
        }

        static int ExamPoints(ExamRun run) { return run.Questions.Count == 0 ? 0 : 100 * run.Right / run.Questions.Count; }

        [Answers(MID.ExamQuestionSelectReq)]
        void ExamAnswer(Session s, object req)
        {
            var r = (ExamQuestionSelectRequest)req;
            ExamRun run;
            if (!s.Player.Exams.TryGetValue(r.activityId, out run) || run.Index >= run.Questions.Count || run.Questions[run.Index] != r.modelId) { Error(s, ErrorNotReached); return; }
            var row = Tables.Row("Exam_question_bankDef", r.modelId);
            if (Int(row["result"]) == r.index) { int exp = Int(row["exp"]); run.Right++; run.Exp += exp; GiveReward(s, row["award"]); GiveExp(s, exp); }
            run.Index++;
            s.Send(new ExamQuestionSelectResponse { point = ExamPoints(run), rightCount = run.Right, exp = run.Exp });
            if (run.Index == run.Questions.Count) ActivityDone(s, r.activityId);
        }

        // The palace exam (activity 1010) is joined at its examiner (an NPC function); the client asks at world entry
        // (activity 0) whether the player is in it. The answer names the examiner to visit (the first of Exam_questionDef
        // row 1's npc list) and the time since joining; a player not in it, or done with it, is told nothing, and so is a
        // session with no player (the client also asks after a log-out).
        const int PalaceExam = 1010;

        [Answers(MID.ExamQuestionJoinReq)]
        void ExamJoin(Session s, object req)
        {
            Player p = s.Player;
            if (p == null) return;
            bool joining = ((ExamQuestionJoinRequest)req).activityId == PalaceExam;
            ExamRun run;
            bool done = p.Exams.TryGetValue(PalaceExam, out run) && run.Index >= run.Questions.Count;
            if (joining && p.PalaceJoined == default && !done) p.PalaceJoined = DateTime.UtcNow;
            if (p.PalaceJoined == default || done) { if (joining) Error(s, ErrorAlreadyClaimed); return; }
            int examiner = Int((Tables.Row("Exam_questionDef", 1)?["npc"] ?? "").Split(',')[0]);
            s.Send(new ExamQuestionJoinResponse { activityId = PalaceExam, npcId = examiner, time = (long)(DateTime.UtcNow - p.PalaceJoined).TotalMilliseconds });
        }

        // The world quiz: the questions of World_question_bankDef not answered yet; a right answer grants its reward box.
        static IEnumerable<int> WorldQuestions(Player p)
        {
            return Tables.Rows("World_question_bankDef").Select(r => Int(r["id"])).Where(id => !p.WorldAnswered.Contains(id));
        }

        [Answers(MID.WorldQuestionListReq)]
        void WorldQuizList(Session s, object req)
        {
            var res = new WorldQuestionListResponse();
            res.question.AddRange(WorldQuestions(s.Player).Select(id => new WorldQuestion { modelId = id }));
            s.Send(res);
        }

        [Answers(MID.WorldQuestionSelectReq)]
        void WorldQuizAnswer(Session s, object req)
        {
            var r = (WorldQuestionSelectRequest)req;
            var row = Tables.Row("World_question_bankDef", r.modelId);
            if (row == null || !s.Player.WorldAnswered.Add(r.modelId)) { Error(s, ErrorAlreadyClaimed); return; }
            var res = new WorldQuestionSelectResponse { modelId = r.modelId };
            var box = Tables.Row("BoxDef", Int(row["rewardID"]));
            if (Int(row["result"]) == r.index && box != null)
            {
                GiveReward(s, box["reward"]);
                foreach (string[] f in box["reward"].Split(';').Select(e => e.Split(',')))
                    res.reward.Add(new Reward { modelId = Int(f[1]), num = Int(f[2]) });
            }
            s.Send(res);
            if (!WorldQuestions(s.Player).Any()) ActivityDone(s, QuizActivity);
        }

        // Job 53: 7-day growth runs for the character's first 7 days. A row's total_count "kind,target" counts what this
        // server keeps: 1 the days checked in, 2 the level, 3 the activity chests claimed. Status 0 under way, 1 to claim
        // (reached, on a day that has come), 2 claimed; the points are those of the claimed rows.
        static int GrowthProgress(Player p, string kind)
        {
            switch (Int(kind)) { case 1: return p.SignDays.Count; case 2: return p.Level; case 3: return p.ActivityChestsClaimed.Count; default: return 0; }
        }

        /// <summary>What a growth kind counts moved on: the rows of that kind are pushed again.</summary>
        void GrowthChanged(Session s, int kind)
        {
            foreach (var row in Tables.Rows("GrowthCourseDef").Where(r => Int(r["total_count"].Split(',')[0]) == kind))
                s.Send(new GrowthCourseOneResponse { growthCourse = GrowthOf(s.Player, row), integral = GrowthPoints(s.Player) });
        }

        static int GrowthDay(Player p) { return (int)((DateTimeOffset.UtcNow.ToUnixTimeSeconds() - p.CreateTime) / 86400) + 1; }

        static GrowthCourseUtil GrowthOf(Player p, Dictionary<string, string> row)
        {
            string[] count = row["total_count"].Split(',');
            int id = Int(row["id"]), done = GrowthProgress(p, count[0]), target = Int(count.Length > 1 ? count[1] : "1");
            int status = p.GrowthClaimed.Contains(id) ? 2 : done >= target && Int(row["day"]) <= GrowthDay(p) ? 1 : 0;
            return new GrowthCourseUtil { modelId = id, status = status, alreadyNum = Math.Min(done, target) };
        }

        static int GrowthPoints(Player p)
        {
            return Tables.Rows("GrowthCourseDef").Where(r => p.GrowthClaimed.Contains(Int(r["id"]))).Sum(r => Int(r["point_award"]));
        }

        [Answers(MID.GrowthCourseListReq)]
        void GrowthList(Session s, object req)
        {
            Player p = s.Player;
            var res = new GrowthCourseListResponse
            {
                integral = GrowthPoints(p), openDay = GrowthDay(p), endTime = (p.CreateTime + 7 * 86400) * 1000, isOpen = GrowthDay(p) <= 7,
            };
            res.growthCourseList.AddRange(Tables.Rows("GrowthCourseDef").Select(r => GrowthOf(p, r)));
            res.haveReceived.AddRange(p.GrowthPointsClaimed);
            s.Send(res);
        }

        [Answers(MID.GrowthCourseReceiveReq)]
        void GrowthClaim(Session s, object req)
        {
            var row = Tables.Row("GrowthCourseDef", ((GrowthCourseReceiveRequest)req).modelId);
            GrowthCourseUtil g = row == null ? null : GrowthOf(s.Player, row);
            if (g == null || g.status != 1) { Error(s, g != null && g.status == 2 ? ErrorAlreadyClaimed : ErrorNotReached); return; }
            s.Player.GrowthClaimed.Add(g.modelId);
            var got = new GrowthCourseReceiveResponse();
            GiveRewardListed(s, row["award"], got.GoodList);
            s.Send(new GrowthCourseOneResponse { growthCourse = GrowthOf(s.Player, row), integral = GrowthPoints(s.Player) });
            s.Send(got);
        }

        [Answers(MID.integralReceiveReq)]
        void GrowthPointClaim(Session s, object req)
        {
            var row = Tables.Row("GrowthCourseRewardDef", ((integralReceiveRequest)req).modelId);
            if (row == null || s.Player.GrowthPointsClaimed.Contains(Int(row["id"])) || GrowthPoints(s.Player) < Int(row["point_seg"])) { Error(s, ErrorNotReached); return; }
            s.Player.GrowthPointsClaimed.Add(Int(row["id"]));
            var got = new integralReceiveResponse();
            GiveRewardListed(s, row["award"], got.GoodList);
            var have = new GrowthCoursehaveReceivedResponse();
            have.haveReceived.AddRange(s.Player.GrowthPointsClaimed);
            s.Send(have);
            s.Send(got);
        }

        // Job 53: the public-test reward: asked for at its envoy (an NPC function), shown, and claimed once.
        [Answers(MID.QualificationEnquiryReq)]
        void PublicTestEnquiry(Session s, object req)
        {
            if (s.Player.PublicTestClaimed) { Error(s, ErrorAlreadyClaimed); return; }
            var res = new QualificationEnquiryResponse { payAmount = 0 };
            foreach (string[] f in PublicTestReward.Split(';').Select(e => e.Split(',')).Where(f => Int(f[0]) == 0 || Int(f[0]) == s.Player.Job))
                res.GoodList.Add(new ItemAttribute { modelId = Int(f[1]), count = Int(f[2]) });
            s.Send(res);
        }

        [Answers(MID.PublicSurveyRewardReq)]
        void PublicTestClaim(Session s, object req)
        {
            if (s.Player.PublicTestClaimed) { Error(s, ErrorAlreadyClaimed); return; }
            s.Player.PublicTestClaimed = true;
            GiveReward(s, PublicTestReward);
        }

        /// <summary>GiveReward, listing what was given as goods (for the answers that show it).</summary>
        void GiveRewardListed(Session s, string cell, List<ItemAttribute> listed)
        {
            GiveReward(s, cell);
            foreach (string[] f in cell.Split(';').Select(e => e.Split(',')).Where(f => f.Length > 2))
                listed.Add(new ItemAttribute { modelId = Int(f[1]), count = Int(f[2]) });
        }

        // Job 54: the XianWu season token: the season is the first number of XianwutokenrewardDef, running 30 days from
        // the character's creation; its tasks' condition "kind,count,activity" counts 1 the character level or 12 the
        // times that activity was done; a task done gives its experience, and XianwutokenexpDef the experience a level
        // needs. Level rewards are claimed once; the premium track is bought with money, so it is never owned here.
        static int XianWuSeason() { return Tables.Rows("XianwutokenrewardDef").Select(r => Int(r["number"])).DefaultIfEmpty(0).Min(); }

        void SendXianWu(Session s)
        {
            Player p = s.Player;
            var res = new XianwuTokenListResponse
            {
                level = p.XianWuLevel, exp = p.XianWuExp, num = XianWuSeason(), isOpen = true,
                startTime = p.CreateTime * 1000, endTime = (p.CreateTime + 30 * 86400) * 1000,
            };
            res.ordinaryRewardsList.AddRange(p.XianWuClaimed);
            s.Send(res);
        }

        static XianwuTokenTask XianWuTaskOf(Player p, Dictionary<string, string> row)
        {
            string[] c = row["condition"].Split(',');
            int done = Int(c[0]) == 1 ? p.Level : Int(c[0]) == 12 && c.Length > 2 ? p.ActivityTimes.GetValueOrDefault(Int(c[2])) : 0;
            int id = Int(row["id"]), count = Int(c.Length > 1 ? c[1] : "1");
            return new XianwuTokenTask { modelId = id, status = p.XianWuTasksDone.Contains(id) ? 2 : 1, alreadyNum = Math.Min(done, count) };
        }

        /// <summary>Tasks newly done give their experience (levels follow); the list, or each changed task, is sent.</summary>
        void XianWuTasks(Session s, bool changesOnly)
        {
            Player p = s.Player;
            var list = new XianwuTokenTaskListResponse();
            bool gained = false;
            foreach (var row in Tables.Rows("XianwutokentaskDef"))
            {
                XianwuTokenTask task = XianWuTaskOf(p, row);
                string[] c = row["condition"].Split(',');
                if (task.status == 1 && task.alreadyNum >= Int(c.Length > 1 ? c[1] : "1") && p.XianWuTasksDone.Add(task.modelId))
                {
                    p.XianWuExp += Int(row["exp"]);
                    gained = true;
                    task.status = 2;
                    if (changesOnly) s.Send(new XianwuTokenTaskOneResponse { xianwuTokenTask = task });
                }
                list.taskList.Add(task);
            }
            if (!changesOnly) s.Send(list);
            if (!gained) return;
            for (var lv = Tables.Rows("XianwutokenexpDef").FirstOrDefault(r => Int(r["level"]) == p.XianWuLevel);
                 lv != null && Int(lv["next_id"]) != 0 && p.XianWuExp >= Int(lv["next_exp"]);
                 lv = Tables.Rows("XianwutokenexpDef").FirstOrDefault(r => Int(r["level"]) == p.XianWuLevel))
            {
                p.XianWuExp -= Int(lv["next_exp"]);
                p.XianWuLevel++;
            }
            if (changesOnly) s.Send(new XianwuTokenOneResponse { level = p.XianWuLevel, exp = p.XianWuExp });
        }

        [Answers(MID.XianwuTokenReceiveReq)]
        void XianWuClaim(Session s, object req)
        {
            var r = (XianwuTokenReceiveRequest)req;
            Player p = s.Player;
            if (r.advancedRewards.Count > 0) { Error(s, ErrorNotReached); return; }
            foreach (int level in r.ordinaryRewards.Distinct())
            {
                var row = Tables.Rows("XianwutokenrewardDef").FirstOrDefault(d => Int(d["number"]) == XianWuSeason() && Int(d["receive_level"]) == level);
                if (row == null || level > p.XianWuLevel || p.XianWuClaimed.Contains(level)) continue;
                p.XianWuClaimed.Add(level);
                GiveReward(s, row["ordinary_rewards"]);
            }
            SendXianWu(s);
        }

        /// <summary>A level bought for GlobalDef row 178's goods ("goods,count").</summary>
        [Answers(MID.XianwuTokenLevelBuyReq)]
        void XianWuBuyLevel(Session s, object req)
        {
            string[] cost = (Tables.Row("GlobalDef", 178)?["value"] ?? "").Split(',');
            if (cost.Length < 2 || !Take(s, Int(cost[0]), Int(cost[1]))) { Error(s, ErrorEventsNotEnough); return; }
            s.Player.XianWuLevel++;
            s.Send(new XianwuTokenOneResponse { level = s.Player.XianWuLevel, exp = s.Player.XianWuExp });
        }
    }
}
