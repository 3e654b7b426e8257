// Stand-in game server: the answers of two map instance modes of job 40. JuLing (MapInstanceType 15): a team takes the
// JULING task at the JuLing envoy, a spirit gatherer (an NpcDef of type 12) appears at the task's spot, the captain enters
// the instance it names, and clearing it completes the task, whose reward is a JuLing pill (its time the buff list and the
// JuLing tip show). QianKunLian (MapInstanceType 16): its HUD entry while its window is open, and its waves (the
// Mapinstance_layerDef rows of the instance, each the map's monsters standing again, each but the last to be cleared in
// its time). Instance entry, finish and leaving are WorldB.cs's; these hook into them.
using System;
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class Player
    {
        /// <summary>JuLing: the map and spot where the task's spirit gatherer appears, and the gatherer standing there.</summary>
        public int JuLingMap;
        public Vector3 JuLingSpot;
        public MapThing JuLingNpc;
        /// <summary>The JuLing pill in use: its goods, the experience it adds (%) and when it ends (unix seconds).</summary>
        public int JuLingPill, JuLingPillRate;
        public long JuLingPillEnd;
        /// <summary>The QianKunLian wave the player fights (0: none; -1: its time ran out).</summary>
        public int QianKunLianLayer;
    }

    public partial class World
    {
        /// <summary>The JuLing activity (ActivityTips' JuLing section): its reward is the JuLing pill.</summary>
        const int JuLingActivity = 1026;
        /// <summary>How long one JuLing pill lasts (seconds).</summary>
        const int JuLingPillSeconds = 3600;

        /// <summary>What the client is told at world entry: the JuLing pill's time, and QianKunLian's HUD entry while the time
        /// window of its instance (time_limit) is open.</summary>
        void SendModesB(Session s)
        {
            if (s.Player.JuLingPill != 0) s.Send(JuLingPillTime(s.Player));
            var def = Tables.Rows("MapinstanceDef").FirstOrDefault(r => r["type"] == "16");
            long end = OpenUntil(def?["time_limit"]);
            if (end > 0) s.Send(new ResInhaulCableMessage { inhaulCable = InhaulCableEnum.QIAN_KUN_LIAN, type = 1, endTime = end });
        }

        /// <summary>The JULING task (TaskDef type 3, sub-type 6).</summary>
        static System.Collections.Generic.Dictionary<string, string> JuLingTaskDef()
        {
            return Tables.Rows("TaskDef").FirstOrDefault(r => r["type"] == "3" && r["subType"] == ((int)Sub_Task_Type.JULING).ToString());
        }

        /// <summary>Taking the JuLing task (NPC function 13 with 0, ReqAccpetActivityTask of sub-type JULING; the client asks only
        /// in a team): each member who has not held it yet holds it, under way, and learns the spot its gatherer will appear
        /// at (npcId 0; the client's AI runs the task there): a few steps west of the task's envoy (receivenpc). False for
        /// another sub-type.</summary>
        bool JuLingAccept(Session s, int subType)
        {
            if (subType != (int)Sub_Task_Type.JULING) return false;
            var def = JuLingTaskDef();
            Team team = s.Player.Team;
            var envoy = def == null ? null : Tables.Row("NpcDef", Int(def["receivenpc"]));
            MapThing at = envoy == null ? null : MapThings(Int(envoy["mapId"])).FirstOrDefault(t => t.Type == TypeNpc && t.ModelId == Int(envoy["id"]));
            if (team == null || at == null) return true;
            int id = Int(def["id"]);
            foreach (Player m in team.Members)
            {
                Session o = SessionOf(m.Id);
                if (o == null || m.Tasks == null || m.Tasks.ContainsKey(id) || m.TasksDone.Contains(id)) continue;
                var record = new TaskRecord { modelID = id, state = (int)Task_State.Received, rewardTimes = Int(def["run_num"]) };
                m.Tasks[id] = record;
                m.JuLingMap = at.MapId;
                m.JuLingSpot = new Vector3 { x = at.X - 4, y = at.Y, z = at.Z };
                o.Send(new ResTaskChangeMessage { addTaskInfos = { record } });
                o.Send(new JuLingNpcRefreshResponse { mapId = m.JuLingMap, position = m.JuLingSpot, taskId = id });
            }
            return true;
        }

        /// <summary>The captain at the JuLing spot (AIAutoTaskState, ReqJuLingNpcRefresh): the spirit gatherer (the NpcDef of
        /// type 12) appears there, once, and every member holding the task learns it (the captain's client enters the
        /// instance the gatherer names).</summary>
        [Answers(MID.JuLingNpcRefreshReq)]
        void JuLingNpcRefresh(Session s, object req)
        {
            Player p = s.Player;
            var def = JuLingTaskDef();
            var gatherer = Tables.Rows("NpcDef").FirstOrDefault(r => r["type"] == "12");
            TaskRecord task;
            if (def == null || gatherer == null || p.Team == null || !p.Tasks.TryGetValue(Int(def["id"]), out task) || task.state != (int)Task_State.Received || p.MapId != p.JuLingMap) return;
            MapThing npc = p.JuLingNpc;
            if (npc == null || !MapThings(npc.MapId).Contains(npc))
            {
                npc = new MapThing { Id = ++m_nextThing, Type = TypeNpc, ModelId = Int(gatherer["id"]), MapId = p.JuLingMap, Level = 1, X = p.JuLingSpot.x, Y = p.JuLingSpot.y, Z = p.JuLingSpot.z };
                MapThings(npc.MapId).Add(npc);
                var enter = new MapObjectEnterMapResponse();
                enter.mapObjects.Add(MapObjectOf(npc));
                foreach (Session o in OnMap(npc.MapId)) o.Send(enter);
            }
            foreach (Player m in p.Team.Members.Where(m => m.Tasks != null && m.Tasks.ContainsKey(task.modelID)))
            {
                m.JuLingNpc = npc;
                SessionOf(m.Id)?.Send(new JuLingNpcRefreshResponse { npcId = npc.Id, mapId = npc.MapId, position = m.JuLingSpot, taskId = task.modelID });
            }
        }

        /// <summary>The JuLing pill's time: its goods, the experience it adds and the seconds left (0: none).</summary>
        static JuLingPillTimeResponse JuLingPillTime(Player p)
        {
            long left = Math.Max(0, p.JuLingPillEnd - DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            return new JuLingPillTimeResponse { modelId = p.JuLingPill, endTime = left, addRate = p.JuLingPillRate };
        }

        [Answers(MID.JuLingPillTimeReq)]
        void JuLingPillTimeAnswer(Session s, object req)
        {
            s.Send(JuLingPillTime(s.Player));
        }

        /// <summary>Goods used from the bag (WorldA.UseInWorld): a JuLing pill (the goods the JuLing activity rewards) adds an
        /// hour to the pill's time, its GoodsDef value the experience it adds (%).</summary>
        void JuLingPillUsed(Session s, int modelId)
        {
            string[] reward = (Tables.Row("ActivityDef", JuLingActivity)?["reward"] ?? "").Split(',');
            if (reward.Length < 2 || reward[1] != modelId.ToString()) return;
            Player p = s.Player;
            p.JuLingPill = modelId;
            p.JuLingPillRate = Int(Tables.Row("GoodsDef", modelId)["value"]);
            p.JuLingPillEnd = Math.Max(p.JuLingPillEnd, DateTimeOffset.UtcNow.ToUnixTimeSeconds()) + JuLingPillSeconds;
            s.Send(JuLingPillTime(p));
        }

        /// <summary>The player entered instance `id` (WorldB.EnterInstanceNow): QianKunLian starts at its first wave.</summary>
        void QianKunLianEntered(Session s, int id)
        {
            Player p = s.Player;
            p.QianKunLianLayer = 0;
            if (Tables.Row("MapinstanceDef", id)?["type"] == "16") QianKunLianWave(s, 1);
        }

        /// <summary>A monster of the player's instance killed (WorldB.MonsterKilled): in QianKunLian, once its wave is down the
        /// next one comes, the map's monsters standing again; after the last the instance is cleared as any other. True
        /// where the kill is the mode's (a next wave, or a run whose time ran out).</summary>
        bool QianKunLianKill(Session s)
        {
            Player p = s.Player;
            if (Tables.Row("MapinstanceDef", p.Instance)?["type"] != "16") return false;
            if (p.QianKunLianLayer < 0) return true;
            var monsters = MapThings(p.MapId, p.Copy).Where(m => m.Type == TypeMonster).ToList();
            if (monsters.Any(m => !m.Dead) || Tables.Row("Mapinstance_layerDef", p.Instance * 1000L + p.QianKunLianLayer + 1) == null) return false;
            var wave = new MapObjectEnterMapResponse();
            foreach (MapThing m in monsters)
            {
                m.Hp = m.MaxHp;
                wave.mapObjects.Add(MapObjectOf(m));
            }
            foreach (Session o in OnMap(p.MapId, p.Copy)) o.Send(wave);
            s.Send(Navigation(p.MapId, p.Copy, false));
            QianKunLianWave(s, p.QianKunLianLayer + 1);
            return true;
        }

        /// <summary>A QianKunLian wave begins: the client learns the layer; a wave but the last fails the run when its
        /// challenge_time passes with its monsters standing.</summary>
        void QianKunLianWave(Session s, int layer)
        {
            Player p = s.Player;
            int id = p.Instance;
            long entered = p.InstanceEntered;
            var def = Tables.Row("MapinstanceDef", id);
            p.QianKunLianLayer = layer;
            s.Send(new MapInstanceInfoChangeResponse { mapInstanceInfo = new MapInstanceInfo { modelID = id, startTime = entered,
                endTime = entered + Int(def["exist_time"]), layer = layer, count = Record(p, id).count, state = 1 } });
            var row = Tables.Row("Mapinstance_layerDef", id * 1000L + layer);
            if (row == null || Tables.Row("Mapinstance_layerDef", id * 1000L + layer + 1) == null) return;
            System.Threading.Tasks.Task.Delay(Int(row["challenge_time"])).ContinueWith(_ =>
            {
                lock (this)
                {
                    if (!m_sessions.Contains(s) || p.Instance != id || p.InstanceEntered != entered || p.QianKunLianLayer != layer) return;
                    if (!MapThings(p.MapId, p.Copy).Any(m => m.Type == TypeMonster && !m.Dead)) return;
                    p.QianKunLianLayer = -1;
                    FinishInstance(s, false);
                }
            });
        }

        /// <summary>An instance of the player is over (WorldB.FinishInstance): a cleared JuLing counts its activity and completes
        /// the JuLing task, and its gatherer leaves; the client, back on a normal map, runs the task on to its hand-in (npcId 0:
        /// the spot again).</summary>
        void JuLingFinished(Session s, bool success)
        {
            Player p = s.Player;
            var def = JuLingTaskDef();
            if (!success || def == null || Tables.Row("MapinstanceDef", p.Instance)?["type"] != "15") return;
            ActivityDone(s, JuLingActivity);
            TaskProgress(s, Task_Detai_Type.PLAYER_FINISH_INSTANCE_COUNT, p.Instance);
            MapThing npc = p.JuLingNpc;
            if (npc != null && MapThings(npc.MapId).Remove(npc))
            {
                var exit = new MapObjectExitMapResponse();
                exit.id.Add(npc.Id);
                foreach (Session o in OnMap(npc.MapId)) o.Send(exit);
            }
            p.JuLingNpc = null;
            s.Send(new JuLingNpcRefreshResponse { mapId = p.JuLingMap, position = p.JuLingSpot, taskId = Int(def["id"]) });
        }
    }
}
