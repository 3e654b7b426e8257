// Stand-in game server: the answers of the world, quest and PvE jobs 39-43 (auto-fight and kill-count practice rewards;
// map instances and their modes; the sky tower and LianXianLu; the world boss and TianMo; the guild boss). Monsters,
// hits and deaths are MapObjects.cs's; a kill there reaches MonsterKilled here.
using System;
using System.Collections.Generic;
using System.Linq;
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
        /// <summary>The instance the player is in (0: none), and the map and spot it came from.</summary>
        public int Instance, ReturnMap;
        public Vector3 ReturnSpot;
        /// <summary>The damage the player dealt on each map (the damage records; an instance's count starts at its entry).</summary>
        public readonly Dictionary<int, int> MapDamage = new Dictionary<int, int>();
    }

    public partial class World
    {
        /// <summary>A monster the player killed (MapObjects.Die).</summary>
        void MonsterKilled(Session s, MapThing t)
        {
            Player p = s.Player;
            p.MonsterKills++;
            if (p.Instance == 0) return;
            s.Send(Navigation(p.MapId, false));
            if (MapThings(p.MapId).Where(m => m.Type == TypeMonster).All(m => m.Dead)) FinishInstance(s, true);
        }

        /// <summary>An instance's goals (jobs 40-43): each monster of its map, how many of them are dead (state 1 under way,
        /// 2 done); on entry all of them stand again.</summary>
        MapInstanceNavigationResponse Navigation(int map, bool entry)
        {
            var res = new MapInstanceNavigationResponse();
            foreach (var g in MapThings(map).Where(m => m.Type == TypeMonster).GroupBy(m => m.ModelId))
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
        }

        InstanceRecord Record(Player p, int id)
        {
            InstanceRecord r;
            if (!p.InstanceRecords.TryGetValue(id, out r)) p.InstanceRecords[id] = r = new InstanceRecord { configId = id };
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
            Player p = s.Player;
            if (def == null) return;
            if (p.Instance == 0) { p.ReturnMap = p.MapId; p.ReturnSpot = new Vector3 { x = p.X, y = p.Y, z = p.Z }; }
            p.Instance = id;
            InstanceRecord record = Record(p, id);
            record.count++;
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            s.Send(new EnterMapInstanceResponse { mapInstanceInfo = new MapInstanceInfo { modelID = id, startTime = now, endTime = now + Int(def["exist_time"]),
                layer = record.layer, count = record.count, state = 1 } });
            int map = Int(def["map_id"]);
            p.MapDamage.Remove(map);
            s.Send(Navigation(map, true));
            MoveToMap(s, map, PortalBorn(map, 0), 1);
        }

        /// <summary>An instance is over (job 40): cleared, its awards ("goods,count;...") are given and shown, and it is unlocked
        /// (its stars, its layer); the activity that lists it counts one more time.</summary>
        void FinishInstance(Session s, bool success)
        {
            Player p = s.Player;
            var def = Tables.Row("MapinstanceDef", p.Instance);
            var res = new MapInstanceFinishResponse { modelID = p.Instance, success = success };
            if (success)
            {
                InstanceRecord record = Record(p, p.Instance);
                record.unLock = true;
                record.star = 3;
                record.layer = Math.Max(record.layer, 1);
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
        }

        /// <summary>The damage records of the player's map (jobs 40, 42): the players there, by the damage they dealt.</summary>
        [Answers(MID.MapInstanceDamageRecordReq)]
        void DamageRecords(Session s, object req)
        {
            var res = new MapInstanceDamageRecordResponse();
            int map = s.Player.MapId;
            res.damageRecords.AddRange(OnMap(map).Select(o => o.Player).OrderByDescending(o => o.MapDamage.GetValueOrDefault(map))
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
            if (def == null || !Record(s.Player, Int(def["id"])).unLock || !TakeAll(s, row["costs"])) return;
            Record(s.Player, Int(def["id"])).count++;
            GiveAll(s, def["awards"]);
        }

        /// <summary>The kill-count rewards (job 39): each PracticerewardDef row, 0 while the kills fall short of its number,
        /// 1 once reached, 2 once claimed.</summary>
        [Answers(MID.ReqPracticeReward)]
        void PracticeRewards(Session s, object req)
        {
            Player p = s.Player;
            var res = new ResPracticeRewardMessage { killMonsterNum = p.MonsterKills };
            foreach (var r in Tables.Rows("PracticerewardDef"))
            {
                int id = Int(r["id"]);
                res.pr.Add(new PracticeReward { modelId = id, getState = p.PracticeRewardsClaimed.Contains(id) ? 2 : p.MonsterKills >= Int(r["killMonsterNum"]) ? 1 : 0 });
            }
            s.Send(res);
        }

        /// <summary>Claiming a kill-count reward (job 39): its "career,goods,count;..." award for the player's career.</summary>
        [Answers(MID.ReqGetReward)]
        void PracticeRewardClaim(Session s, object req)
        {
            int id = ((ReqGetRewardMessage)req).modelId;
            var row = Tables.Row("PracticerewardDef", id);
            Player p = s.Player;
            if (row == null || p.PracticeRewardsClaimed.Contains(id) || p.MonsterKills < Int(row["killMonsterNum"])) return;
            p.PracticeRewardsClaimed.Add(id);
            var res = new ResGetRewardMessage { modelId = id };
            foreach (ItemAttribute item in GiveCareer(s, row["award"], Goods_Channel.ChannelNone)) res.item.Add(item);
            s.Send(res);
        }

        /// <summary>Grants the cells "career,goods,count;..." of the player's career (0: every career); the bag items given.</summary>
        List<ItemAttribute> GiveCareer(Session s, string cells, Goods_Channel channel)
        {
            var given = new List<ItemAttribute>();
            foreach (string cell in (cells ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] c = cell.Split(',');
                if (c.Length < 3 || (c[0] != "0" && c[0] != s.Player.Job.ToString())) continue;
                ItemAttribute item = Give(s, int.Parse(c[1]), long.Parse(c[2]), channel);
                if (item != null) given.Add(item);
            }
            return given;
        }
    }
}
