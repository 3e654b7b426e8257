// Stand-in game server: the helper bots a team hires for a team instance (job 40, TeamInfoManager.RecruitMercenary). Each
// bot is a team member (RelationObject robot) and, in the instance, a player character on its map; the captain's client
// drives it (MercenaryAutoAI: its moves, skills and hits carry the bot's id as robotId) and the server answers for it.
// The bots leave the team once the captain is back on a map outside an instance.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    /// <summary>A hired helper bot: the hiring player's career, sex and level, a name from Random_nameDef.</summary>
    public class Bot
    {
        public long Id;
        public string Name;
        public int Job, Sex, Level, Hp, MaxHp;
        public float X, Y, Z;
        public bool Dead { get { return Hp <= 0; } }
    }

    public partial class World
    {
        /// <summary>The damage one hit of a bot deals, as a player's (Player.Attack).</summary>
        const int BotAttack = 50;

        readonly Dictionary<Team, List<Bot>> m_bots = new Dictionary<Team, List<Bot>>();

        List<Bot> BotsOf(Team t)
        {
            List<Bot> bots;
            return t != null && m_bots.TryGetValue(t, out bots) ? bots : new List<Bot>();
        }

        /// <summary>The team's bots as its members (the team panel, MercenaryManager.BeginingMercenary).</summary>
        IEnumerable<RelationObject> BotRelations(Team t)
        {
            return BotsOf(t).Select(b => new RelationObject { mapModelId = t.Captain.MapId, id = b.Id, name = b.Name, job = b.Job, sex = b.Sex,
                level = b.Level, robot = true, hp = b.Hp, maxHp = b.MaxHp, isOnline = true, circuit = 1 });
        }

        /// <summary>Hiring helper bots (TeamInfoManager.RecruitMercenary: the team's shortfall below the instance's min_players),
        /// as many as the team has room for: they join the team; the client then enters.</summary>
        [Answers(MID.HireRobotReq)]
        void HireRobots(Session s, object req)
        {
            Player p = s.Player;
            Team t = p.Team;
            int num = ((HireRobotRequest)req).num;
            if (t == null || num <= 0 || t.Members.Count + BotsOf(t).Count + num > TeamSize) return;
            var names = Tables.Rows("Random_nameDef");
            var family = names.Where(r => r["type"] == "0").ToList();
            var given = names.Where(r => r["type"] == (p.Sex == 2 ? "2" : "1")).ToList();
            List<Bot> bots = m_bots[t] = BotsOf(t);
            for (int i = 0; i < num; i++)
            {
                long id = ++m_nextThing;
                bots.Add(new Bot { Id = id, Name = family[(int)(id % family.Count)]["name"] + given[(int)(id % given.Count)]["name"],
                    Job = p.Job, Sex = p.Sex, Level = p.Level, MaxHp = 100 * p.Level, Hp = 100 * p.Level, X = p.X, Y = p.Y, Z = p.Z });
            }
            SendTeam(t);
            s.Send(new HireRobotResponse());
        }

        /// <summary>A member's map is loaded (World.EnterMapLoaded): in the team's instance it sees the bots beside the captain;
        /// the captain back outside an instance lets them go.</summary>
        void BotsOnMap(Session s)
        {
            Player p = s.Player;
            List<Bot> bots = BotsOf(p.Team);
            if (bots.Count == 0) return;
            if (p.Instance == 0)
            {
                if (p.Team.Captain != p) return;
                m_bots.Remove(p.Team);
                SendTeam(p.Team);
                return;
            }
            Player captain = p.Team.Captain;
            var res = new MapObjectEnterMapResponse();
            foreach (Bot b in bots)
            {
                if (p == captain) { b.X = p.X; b.Y = p.Y; b.Z = p.Z; }
                res.mapObjects.Add(new MapObject { type = 1, id = b.Id, modelID = b.Job,
                    absInfo = new AbsInfo { position = new Vector3 { x = b.X, y = b.Y, z = b.Z }, direction = new Vector3() },
                    person = new PersonSyncAttribute { id = b.Id, name = b.Name, level = b.Level, job = b.Job, sex = b.Sex, hp = b.Hp, maxHp = b.MaxHp, speed = 3 } });
            }
            s.Send(res);
        }

        /// <summary>The player's bot of this id, or null.</summary>
        Bot BotOf(Session s, long id)
        {
            return BotsOf(s.Player.Team).FirstOrDefault(b => b.Id == id);
        }

        /// <summary>A bot's move (MercenaryFollowState.MoveSync): the others on the map see it walk.</summary>
        void BotMoved(Session s, ModifyRequest r)
        {
            Bot b = BotOf(s, r.robotId);
            if (b == null || r.absInfos == null || r.absInfos.position == null) return;
            b.X = r.absInfos.position.x; b.Y = r.absInfos.position.y; b.Z = r.absInfos.position.z;
            foreach (Session o in OnMap(s.Player.MapId, s.Player.Copy).Where(o => o != s)) o.Send(new MapObjectSyncResponse { id = b.Id, absInfos = r.absInfos });
        }

        /// <summary>A bot's skill (MercenaryAutoAI.SendUseSkillMessage): everyone on the map sees it cast.</summary>
        void BotUseSkill(Session s, ReqUseSkillMessage r)
        {
            Bot b = BotOf(s, r.robotId);
            if (b == null) return;
            bool ok = Tables.Row("SkillDef", r.skillID * 100L + 1) != null && !b.Dead;
            var res = new ResUseSkillMessage { CasterID = b.Id, SkillID = r.skillID, targetID = r.targetID, dircetionY = r.dircetionY,
                destination = r.destination, fire = r.fire, isUseSucceed = ok ? 1 : 2 };
            foreach (Session o in OnMap(s.Player.MapId, s.Player.Copy)) o.Send(res);
        }

        /// <summary>A bot's hit (MercenaryAutoAI.SendSkillDamageMessage): as a player's (MapObjects.CountHurt), the monster loses the
        /// bot's attack, strikes the bot back, and a kill counts for the hiring player (its drop, its instance).</summary>
        void BotHurt(Session s, ReqCountHurtResultMessage r)
        {
            Bot b = BotOf(s, r.robotId);
            if (b == null || b.Dead) return;
            var res = new ResCountHurtResultMessage { CasterID = b.Id, skillID = r.skillID };
            var dead = new List<PersonDieInfo>();
            var strikes = new List<MapThing>();
            foreach (CountTarget c in r.count)
            {
                MapThing t = Thing(s, c.targetID);
                if (t == null || t.Type != TypeMonster || t.Dead) continue;
                int damage = Math.Min(t.Hp, BotAttack);
                t.Hp -= damage;
                res.hurtResult.Add(new HurtResultInfo { TargetID = t.Id, hurtResult = { new HurtResult { hurtType = 1, hurtValue = damage } }, repel = c.repel });
                if (t.Dead) dead.Add(new PersonDieInfo { id = t.Id, killId = b.Id });
                else strikes.Add(t);
            }
            if (res.hurtResult.Count == 0) return;
            foreach (Session o in OnMap(s.Player.MapId, s.Player.Copy))
            {
                o.Send(res);
                foreach (HurtResultInfo h in res.hurtResult) o.Send(HpChange(h.TargetID, Thing(s, h.TargetID).Hp));
            }
            if (dead.Count > 0) Die(s, dead, r.skillID);
            foreach (MapThing t in strikes)
            {
                int skill;
                if (!b.Dead && MonsterStrike(s, t, b.Id, ref b.Hp, out skill) && b.Dead)
                    Die(s, new List<PersonDieInfo> { new PersonDieInfo { id = b.Id, killId = t.Id } }, skill);
            }
        }
    }
}
