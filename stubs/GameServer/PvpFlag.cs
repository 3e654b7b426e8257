// Stand-in game server: the fight of the flag battle (job 46) on its field (BattleDef 101's map). Each side's flag is a
// gather node there (CollectDef type 7; its side is told by its mesh name, as BattleManager.CheckFlagIsCurTeamByName reads
// it). One who gathers the enemy's flag carries it (FlagStatusResponse Flag_Picked, to those on the map); brought to his
// own flag stand inside his own area (the client's TriggerFlag sends FlagStatusReq Suceess_Back) it counts for his side:
// he scores for it, the flag stands again and the side's flags home are pushed to each player of it. The fight ends when a side has three
// flags home (the HUD's "n/3") or when its time is up: the side with more flags home wins; where both have as many (no
// flag taken), the side with more power, as before. The other side is this server's robots: they stand and take no flag.
// A player there struck down by another (MapObjects' hurt, out of peace mode) counts for the striker's kill score, and
// the report lists every player who was in the fight with his scores.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class Player
    {
        // Job 46: the flag fight under way (its number: a later one voids an earlier one's timer), the flag carried (CollectDef
        // id, 0: none), the flags the player's side has brought home, the score for them, the kills (Kills) made before the
        // fight, and the other players who were in it.
        public int FlagFightNo, FlagCarried, FlagsHome, FlagRob, FlagKillsBefore;
        public readonly List<Player> FlagMates = new List<Player>();
    }

    public partial class World
    {
        // The side EnterBattleAnswer gives a player in the flag battle, the flags home that end it, the score a flag brought
        // home gives (FlagBattlePlayerInfo.robFlagIntegral), the score a player struck down there gives (killIntegral), and
        // the client's Flag_Status values sent.
        const int FlagPlayerSide = 1, FlagsToWin = 3, FlagRobScore = 10, FlagKillScore = 10;
        const int FlagPicked = 1, FlagBack = 4, FlagAtStand = 7;

        /// <summary>The side a flag belongs to (1, 2), by its CollectDef mesh; 0: not a flag.</summary>
        static int FlagSideOf(int collectId)
        {
            var row = Tables.Row("CollectDef", collectId);
            string mesh = row == null || row["type"] != "7" ? null : row["meshName"];
            return mesh == "monster_zhanqi01" ? 1 : mesh == "monster_zhanqi02" ? 2 : 0;
        }

        /// <summary>A flag's state told to everyone on the player's map (playerId 0: the flag is back at its stand).</summary>
        void FlagStatus(Player p, long playerId, int status)
        {
            foreach (Session o in OnMap(p.MapId)) o.Send(new FlagStatusResponse { playerId = playerId, status = status });
        }

        /// <summary>The flag fight, once its map is loaded: no flag carried, home or kill yet; the players in the fight already
        /// and this one know each other (their report rows); after the count-in and the battle's time it ends, unless three
        /// flags home ended it before.</summary>
        void FlagFight(Session s)
        {
            Player p = s.Player;
            var def = Tables.Row("BattleDef", FlagBattle);
            int no = ++p.FlagFightNo;
            p.FlagCarried = p.FlagsHome = p.FlagRob = 0;
            p.FlagKillsBefore = p.Kills.Count;
            p.FlagMates.Clear();
            foreach (Player o in OnMap(p.MapId).Select(o => o.Player).Where(o => o != p && o.BattleId == FlagBattle))
            {
                p.FlagMates.Add(o);
                if (!o.FlagMates.Contains(p)) o.FlagMates.Add(p);
            }
            s.Send(new FlagBattleTeamInfoResponse());
            PvpLater(Int(def["wait_time"]) + Int(def["exist_time"]), s, () => { if (p.FlagFightNo == no) FlagEnd(s); });
        }

        /// <summary>A gathered node that is a flag (WorldA's GatherFinish hands it here; false: not a flag). The enemy's flag,
        /// gathered in the flag fight by one who carries none, is carried off; one's own flag is not.</summary>
        bool FlagGathered(Session s, MapThing t)
        {
            int side = FlagSideOf(t.ModelId);
            if (side == 0) return false;
            Player p = s.Player;
            s.Send(new GatherFinshResponse { id = t.Id, configId = t.ModelId });
            if (p.BattleId != FlagBattle || side == FlagPlayerSide || p.FlagCarried != 0) return true;
            p.FlagCarried = t.ModelId;
            FlagStatus(p, p.Id, FlagPicked);
            return true;
        }

        /// <summary>A flag brought to a stand: counted when the player carries the enemy's flag to his own side's stand, for
        /// every player of his side in the fight; the flag stands again, the side's flags home go to each of them and the
        /// player's score to him, and three flags home end the fight for them all.</summary>
        [Answers(MID.FlagStatusReq)]
        void FlagStatusAnswer(Session s, object req)
        {
            var r = (FlagStatusRequest)req;
            Player p = s.Player;
            if (p.BattleId != FlagBattle || p.FlagCarried == 0 || r.status != FlagBack || r.teamSide != FlagPlayerSide) return;
            p.FlagCarried = 0;
            p.FlagRob += FlagRobScore;
            FlagStatus(p, p.Id, FlagBack);
            FlagStatus(p, 0, FlagAtStand);
            var side = OnMap(p.MapId).Where(o => o.Player.BattleId == FlagBattle).ToList();
            foreach (Session o in side) o.Send(new FlagBattleTeamInfoResponse { aFlagCount = ++o.Player.FlagsHome });
            FlagSingle(s, null);
            if (p.FlagsHome >= FlagsToWin) foreach (Session o in side) FlagEnd(o);
        }

        /// <summary>The player's own score in the fight (the battle HUD asks every 3 s): flags brought home and players struck
        /// down; no guards happen against the standing robots.</summary>
        [Answers(MID.FlagBattleSingleReq)]
        void FlagSingle(Session s, object req)
        {
            s.Send(new FlagBattleSingleResponse { statistics = FlagScoreOf(s.Player) });
        }

        static FlagBattlePlayerInfo FlagScoreOf(Player p)
        {
            return new FlagBattlePlayerInfo { playerName = p.Name, robFlagIntegral = p.FlagRob, killIntegral = (p.Kills.Count - p.FlagKillsBefore) * FlagKillScore };
        }

        /// <summary>The end of the flag fight: the result from the flags home (from power where both sides have as many), both
        /// sides' statistics kept, the score and a win counted, the award given; the result shows before the way back.</summary>
        void FlagEnd(Session s)
        {
            Player p = s.Player;
            if (p.BattleId != FlagBattle) return;
            p.FlagFightNo++;
            var def = Tables.Row("BattleDef", FlagBattle);
            var robots = Arena().Where(f => f.Player == null && FlagRobots.Contains(f.Name)).ToList();
            int theirs = 0;
            bool win = p.FlagsHome != theirs ? p.FlagsHome > theirs : p.Power > robots.Max(r => r.Power);
            var mine = FlagScoreOf(p);
            var sideA = new FlagTeamInfo { teamSide = 1, statistics = { mine } };
            sideA.statistics.AddRange(p.FlagMates.Select(FlagScoreOf));
            var sideB = new FlagTeamInfo { teamSide = 2 };
            sideB.statistics.AddRange(robots.Select(r => new FlagBattlePlayerInfo { playerName = r.Name }));
            p.FlagLastBattle = new List<FlagTeamInfo> { sideA, sideB };
            p.FlagScore += mine.robFlagIntegral + mine.killIntegral;
            p.FlagAllScore += mine.robFlagIntegral + mine.killIntegral;
            if (win) p.FlagWins++;
            p.FlagApplied = p.FlagMatched = false;
            p.FlagCarried = 0;
            s.Send(new FlagBattleTeamInfoResponse { aFlagCount = p.FlagsHome, bFlagCount = theirs });
            string award = def[win ? "victor_awards" : "fail_awards"];
            var res = new FlagBattleFinshRespnose { result = win ? 1 : 0, firstAward = true };
            GiveRewardListed(s, award, res.itemAttribute);
            s.Send(res);
            PvpLater(Int(def["result_show_time"]), s, () => { if (p.BattleId == FlagBattle) LeaveBattle(s); });
        }
    }
}
