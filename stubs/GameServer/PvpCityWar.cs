// Stand-in game server: the city war's battle (job 47; the sign-up and the first round's pairings are Pvp.cs's). Once
// a pairing of two guilds exists the war opens after a short wait: the members of both guilds online are told (the
// notice, the HUD entry and its time, the guild's "Enter" status) and make the roster; a roster member enters the city
// war's battle map (BattleDef 301, BattleType.Guild_Chanllenge) on its guild's side; the battle starts after the row's
// wait time and lasts its exist time. A kill of a member of the other guild there (MapObjects' hurt, out of peace
// mode) is a point; the first side to the score of GlobalDef 124, or the side ahead when the time is up, wins (even
// scores: the side with more power, as the other battles decide). The result and the rewards go to those in the
// battle, who are sent back after the result time; the report and the roster are answered from the war's state.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class World
    {
        // The city war's BattleDef row, the wait (ms) between a pairing and the war's opening (as the flag battle's match
        // waits), the revive time of the fallen (UIDeadPanel counts 15 s in this battle and asks for none), and the
        // error of a member not on the roster.
        const int CityWarBattle = 301, CityWarOpenWait = 5000, CityWarRevive = 15, ErrorCityWarReserve = 98001;

        class CityWarSide
        {
            public long GuildId;
            public string Name;
            public int Side;
            public readonly HashSet<long> Roster = new HashSet<long>();
        }

        class CityWar
        {
            public CityWarSide A, B;
            public int Created, Start, End;
            public bool Over;
            public int Winner;
            /// <summary>Those who entered its battle, with their kill count (Player.Kills) when they first came in.</summary>
            public readonly Dictionary<Player, int> Fighters = new Dictionary<Player, int>();
            public readonly Dictionary<Player, int> FellAt = new Dictionary<Player, int>();
            public CityWarSide SideOf(long guildId) { return A.GuildId == guildId ? A : B.GuildId == guildId ? B : null; }
            public CityWarSide Other(CityWarSide side) { return side == A ? B : A; }
        }

        readonly List<CityWar> m_cityWars = new List<CityWar>();

        static int NowUnix() { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

        void CityWarLater(int ms, Action act)
        {
            System.Threading.Tasks.Task.Delay(ms).ContinueWith(_ => { lock (this) act(); });
        }

        /// <summary>The war (open or last fought) of a guild.</summary>
        CityWar CityWarOf(long guildId)
        {
            return m_cityWars.LastOrDefault(w => guildId != 0 && w.SideOf(guildId) != null);
        }

        /// <summary>The guild's challenge status while its war is open (2: its members may enter).</summary>
        bool CityWarOn(long guildId)
        {
            CityWar w = CityWarOf(guildId);
            return w != null && !w.Over;
        }

        /// <summary>A sign-up (Pvp.cs's CityWarApply) while the guild's war is open enters the battle (the war page's button
        /// then reads "Enter"); otherwise the pairings are looked at after the short wait. True when it entered.</summary>
        bool CityWarApplied(Session s)
        {
            string name;
            long mine = GuildIdOf(s.Player, out name);
            if (CityWarOn(mine)) { CityWarEnter(s); return true; }
            CityWarLater(CityWarOpenWait, CityWarOpen);
            return false;
        }

        /// <summary>Each pairing of the first round whose guilds have no war yet opens its war.</summary>
        void CityWarOpen()
        {
            var def = Tables.Row("BattleDef", CityWarBattle);
            for (int i = 0; i + 1 < m_cityWar.Count; i += 2)
            {
                var a = m_cityWar[i];
                var b = m_cityWar[i + 1];
                if (CityWarOf(a.Id) != null || CityWarOf(b.Id) != null) continue;
                int now = NowUnix();
                var war = new CityWar { A = new CityWarSide { GuildId = a.Id, Name = a.Name, Side = 1 }, B = new CityWarSide { GuildId = b.Id, Name = b.Name, Side = 2 },
                    Created = now, Start = now + Int(def["wait_time"]) / 1000 };
                war.End = war.Start + Int(def["exist_time"]) / 1000;
                m_cityWars.Add(war);
                foreach (CityWarSide side in new[] { war.A, war.B })
                    foreach (Session o in GuildSessions(side.GuildId))
                    {
                        side.Roster.Add(o.Player.Id);
                        o.Send(new OpenGuildChallengeResponse());
                        o.Send(new ResInhaulCableMessage { inhaulCable = InhaulCableEnum.GUILD_CHANNEL_BUTTON, type = 1, endTime = war.End * 1000L });
                        o.Send(new GuildChallengeStartNoticeResponse { type = 1 });
                        o.Send(MyGuild(o.Player));
                    }
                CityWarLater(1000, () => CityWarTick(war));
            }
        }

        /// <summary>Entering (the HUD entry's EnterBattleReq type 4, or the war page's button): a roster member of a guild at
        /// war goes to the battle map on its guild's side.</summary>
        void CityWarEnter(Session s)
        {
            Player p = s.Player;
            string name;
            long mine = GuildIdOf(p, out name);
            CityWar war = CityWarOf(mine);
            if (war == null || war.Over) { Error(s, ErrorPvpNotOpen); return; }
            CityWarSide side = war.SideOf(mine);
            if (!side.Roster.Contains(p.Id)) { Error(s, ErrorCityWarReserve); return; }
            if (!war.Fighters.ContainsKey(p)) war.Fighters[p] = p.Kills.Count;
            s.Send(new GuildChallengeEnterResponse { guildAName = war.A.Name, guildBName = war.B.Name, teamSide = side.Side });
            EnterBattle(s, CityWarBattle, side.Side, new BattleInfo { configId = CityWarBattle, createTime = war.Created, startTime = war.Start, endTime = war.End });
        }

        /// <summary>The sessions in the war's battle now.</summary>
        IEnumerable<Session> CityWarIn(CityWar war)
        {
            int map = Int(Tables.Row("BattleDef", CityWarBattle)["map_id"]);
            return m_sessions.Where(o => o.Player != null && o.Player.BattleId == CityWarBattle && o.Player.InMap && o.Player.MapId == map && war.Fighters.ContainsKey(o.Player) && o.Player.Guild != null && war.SideOf(o.Player.Guild.Id) != null);
        }

        /// <summary>A fighter's kills of the other guild's fighters since it came in, and its deaths by their hands.</summary>
        int CityWarKills(CityWar war, Player p)
        {
            CityWarSide other = war.Other(war.SideOf(p.Guild == null ? 0 : p.Guild.Id) ?? war.A);
            var foes = war.Fighters.Keys.Where(f => f.Guild != null && f.Guild.Id == other.GuildId).Select(f => f.Id).ToHashSet();
            return p.Kills.Skip(war.Fighters[p]).Count(foes.Contains);
        }

        int CityWarDeaths(CityWar war, Player p)
        {
            return war.Fighters.Keys.Where(f => f != p).Sum(f => f.Kills.Skip(war.Fighters[f]).Count(id => id == p.Id));
        }

        IEnumerable<Player> CityWarFighters(CityWar war, CityWarSide side)
        {
            return war.Fighters.Keys.Where(f => f.Guild != null && f.Guild.Id == side.GuildId);
        }

        int CityWarScore(CityWar war, CityWarSide side)
        {
            return CityWarFighters(war, side).Sum(f => CityWarKills(war, f));
        }

        /// <summary>Each second while the war lasts: the sides' scores to those in it, the fallen revived after the revive
        /// time, and the end once a side has the score to win or the time is up.</summary>
        void CityWarTick(CityWar war)
        {
            if (war.Over) return;
            int now = NowUnix(), target = Int(Tables.Row("GlobalDef", 124)?["value"]);
            int a = CityWarScore(war, war.A), b = CityWarScore(war, war.B);
            foreach (Session o in CityWarIn(war).ToList())
            {
                bool sideA = war.SideOf(o.Player.Guild.Id) == war.A;
                o.Send(new GuildChallengeNewestResponse { integral = sideA ? a : b, targetIntegral = sideA ? b : a });
                if (!o.Player.Dead) { war.FellAt.Remove(o.Player); continue; }
                if (!war.FellAt.ContainsKey(o.Player)) war.FellAt[o.Player] = now;
                else if (now - war.FellAt[o.Player] >= CityWarRevive) Relive(o, new ReqPlayerReliveMessage { type = 4 });
            }
            if (now >= war.End || (target > 0 && (a >= target || b >= target))) CityWarEnd(war, a, b);
            else CityWarLater(1000, () => CityWarTick(war));
        }

        /// <summary>The round's end: the winner (more points; even: more power), the result and the side's rewards to those in
        /// the battle, the way back after the result time; the guilds' members learn the war is over.</summary>
        void CityWarEnd(CityWar war, int a, int b)
        {
            war.Over = true;
            var def = Tables.Row("BattleDef", CityWarBattle);
            int powerA = CityWarFighters(war, war.A).Sum(f => f.Power), powerB = CityWarFighters(war, war.B).Sum(f => f.Power);
            war.Winner = a != b ? (a > b ? 1 : 2) : powerA >= powerB ? 1 : 2;
            foreach (Session o in CityWarIn(war).ToList())
            {
                Player p = o.Player;
                if (p.Dead) Relive(o, new ReqPlayerReliveMessage { type = 4 });
                bool won = war.SideOf(p.Guild.Id).Side == war.Winner;
                GiveReward(o, def[won ? "victor_awards" : "fail_awards"]);
                o.Send(new GuildChallengeFinshResponse { victory = won });
                PvpLater(Int(def["result_show_time"]), o, () => { if (p.BattleId == CityWarBattle) LeaveBattle(o); });
            }
            foreach (CityWarSide side in new[] { war.A, war.B })
                foreach (Session o in GuildSessions(side.GuildId))
                {
                    o.Send(new GuildChallengeStartNoticeResponse { type = 2 });
                    o.Send(new ResInhaulCableMessage { inhaulCable = InhaulCableEnum.GUILD_CHANNEL_BUTTON, type = 2 });
                    o.Send(MyGuild(o.Player));
                }
        }

        /// <summary>The rounds' podium: where the first round was a single pairing its war decided the final (the winner first,
        /// the other second); with more pairings no later round is played here, so none is named.</summary>
        void CityWarPodium(GuildChallengeBattleInfoResponse res)
        {
            CityWar war = m_cityWar.Count == 2 ? CityWarOf(m_cityWar[0].Id) : null;
            if (war == null || !war.Over) return;
            res.championName = (war.Winner == 1 ? war.A : war.B).Name;
            res.runnerUpName = (war.Winner == 1 ? war.B : war.A).Name;
        }

        /// <summary>The report (polled each second while it shows): each side's guild, points and fighters, from the player's
        /// guild's war (open or last fought).</summary>
        [Answers(MID.GuildChallengeResultReq)]
        void CityWarResult(Session s, object req)
        {
            string name;
            CityWar war = CityWarOf(GuildIdOf(s.Player, out name));
            var res = new GuildChallengeResultResponse();
            if (war != null)
                foreach (CityWarSide side in new[] { war.A, war.B })
                {
                    var team = new ChallengeTeamInfo { teamSide = side.Side, name = side.Name, killIntegral = CityWarScore(war, side) };
                    team.guildChallengePlayerInfo.AddRange(CityWarFighters(war, side).Select(f => new GuildChallengePlayerInfo { name = f.Name, job = f.Job, sex = f.Sex,
                        killNumber = CityWarKills(war, f), deathNumber = CityWarDeaths(war, f), killIntegral = CityWarKills(war, f), member_post = f.Post,
                        member_level = f.Level, member_fight = f.Power }));
                    res.challengeTeamInfo.Add(team);
                }
            s.Send(res);
        }

        /// <summary>The guild's roster for its open war (those who may enter) and its members online off the roster.</summary>
        [Answers(MID.GuildChallengeMemberListReq)]
        void CityWarMembers(Session s, object req)
        {
            Player p = s.Player;
            CityWar war = p.Guild == null ? null : CityWarOf(p.Guild.Id);
            var res = new GuildChallengeMemberListResponse();
            if (war != null && !war.Over)
            {
                CityWarSide side = war.SideOf(p.Guild.Id);
                res.enterList.AddRange(p.Guild.Members.Where(m => side.Roster.Contains(m.Id)).Select(Member));
                res.onlineList.AddRange(p.Guild.Members.Where(m => !side.Roster.Contains(m.Id) && OnlineSession(m.Id) != null).Select(Member));
            }
            s.Send(res);
        }

        /// <summary>A change of the roster (type 1: a member online onto it, 2: one off it to the reserve); the lists again.</summary>
        [Answers(MID.GuildChallengeReplaceReq)]
        void CityWarReplace(Session s, object req)
        {
            var r = (GuildChallengeReplaceRequest)req;
            Player p = s.Player;
            CityWar war = p.Guild == null ? null : CityWarOf(p.Guild.Id);
            Player target = p.Guild?.Members.FirstOrDefault(m => m.Id == r.targetPlayerId);
            if (war == null || war.Over || target == null) { Error(s, ErrorPvpNotOpen); return; }
            CityWarSide side = war.SideOf(p.Guild.Id);
            if (r.type == 1) side.Roster.Add(target.Id);
            else if (r.type == 2) side.Roster.Remove(target.Id);
            s.Send(new GuildChallengeReplaceResponse());
            CityWarMembers(s, null);
        }
    }
}
