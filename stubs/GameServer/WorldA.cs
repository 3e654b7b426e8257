// Stand-in game server: the answers of the world, quest and PvE jobs 34-38 (move and fight, revive, PK mode; map
// travel and lines; loot; gathering and treasure; tasks and NPC dialogue). The map's objects and the combat
// answers are in MapObjects.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class Player
    {
        public int Revives, PkMode = (int)PK_Model.PEACE_MODEL;
        public long Exp;
        public int Line = 1;
        /// <summary>The tasks the player holds, by TaskDef id; null until the first world entry gives the first main quest.</summary>
        public Dictionary<int, TaskRecord> Tasks;
        /// <summary>The tasks handed in.</summary>
        public readonly HashSet<int> TasksDone = new HashSet<int>();
    }

    public partial class World
    {
        /// <summary>What the client holds from entry on without asking: its task list (the learned skills and hotkeys are
        /// GrowthA's SendGrowth).</summary>
        void EnterWorldA(Session s)
        {
            Player p = s.Player;
            // A new player holds the first main quest (the lowest main TaskDef row), not yet taken.
            if (p.Tasks == null)
            {
                p.Tasks = new Dictionary<int, TaskRecord>();
                var first = Tables.Rows("TaskDef").Where(r => r["type"] == "1").OrderBy(r => int.Parse(r["id"])).FirstOrDefault();
                if (first != null) p.Tasks[int.Parse(first["id"])] = new TaskRecord { modelID = int.Parse(first["id"]), state = (int)Task_State.Unreceived };
            }
            var list = new ResTaskListMessage();
            list.taskInfos.AddRange(p.Tasks.Values);
            s.Send(list);
        }

        /// <summary>A task's condition "type,target[,number]" (Task_Detai_Type; 0 when the row gives no number: one).</summary>
        static int[] Condition(Dictionary<string, string> def)
        {
            string[] c = def["conditions"].Split(',');
            return new[] { int.Parse(c[0]), int.Parse(c[1]), c.Length > 2 ? int.Parse(c[2]) : 1 };
        }

        /// <summary>The tasks on offer of an activity (job 38; sub-type 1: the bounties): the TaskDef rows of that daily
        /// sub-type, four at most, each with the state the player holds it in (done once handed in).</summary>
        [Answers(MID.ReqAccpetActivityTask)]
        void ActivityTasks(Session s, object req)
        {
            SendOffers(s, ((ReqAccpetActivityTaskMessage)req).taskType);
        }

        void SendOffers(Session s, int subType)
        {
            var res = new ResOfferRewardListMessage();
            foreach (var r in Tables.Rows("TaskDef").Where(r => r["type"] == "3" && r["subType"] == subType.ToString()).Take(4))
            {
                TaskRecord held;
                int id = int.Parse(r["id"]);
                s.Player.Tasks.TryGetValue(id, out held);
                res.taskList.Add(new TaskRecord { modelID = id, state = s.Player.TasksDone.Contains(id) ? (int)Task_State.Completed : held == null ? (int)Task_State.Unreceived : held.state });
            }
            s.Send(res);
        }

        /// <summary>Accepting a task (job 38; a bounty on offer): the player holds it, under way, and the offers show it taken.</summary>
        [Answers(MID.ReqAccpetTask)]
        void AcceptTask(Session s, object req)
        {
            int id = ((ReqAccpetTaskMessage)req).modelID;
            var def = Tables.Row("TaskDef", id);
            if (def == null || s.Player.Tasks.ContainsKey(id) || s.Player.TasksDone.Contains(id)) return;
            var record = new TaskRecord { modelID = id, state = (int)Task_State.Received };
            s.Player.Tasks[id] = record;
            s.Send(new ResTaskChangeMessage { addTaskInfos = { record } });
            if (def["type"] == "3") SendOffers(s, int.Parse(def["subType"]));
        }

        /// <summary>A dialogue with the task's NPC is over (job 38): a task not yet taken is taken; a talk task under way,
        /// or a finished task, is handed in.</summary>
        [Answers(MID.ReqDialogueOver)]
        void DialogueOver(Session s, object req)
        {
            TaskRecord record;
            if (!s.Player.Tasks.TryGetValue(((ReqDialogueOverMessage)req).taskModelID, out record)) return;
            var def = Tables.Row("TaskDef", record.modelID);
            if (record.state == (int)Task_State.Unreceived)
            {
                record.state = (int)Task_State.Received;
                s.Send(new ResTaskChangeMessage { taskRecord = { record } });
            }
            else if (record.state == (int)Task_State.Completed || (record.state == (int)Task_State.Received && Condition(def)[0] == (int)Task_Detai_Type.PLAYER_DIALOGUE))
                HandIn(s, record);
        }

        /// <summary>Giving a task up (job 38): the player no longer holds it.</summary>
        [Answers(MID.ReqTaskGiveUp)]
        void GiveUpTask(Session s, object req)
        {
            int id = ((ReqTaskGiveUpMessage)req).taskModelID;
            if (s.Player.Tasks.Remove(id)) s.Send(new ResTaskChangeMessage { delTaskIDs = id });
        }

        /// <summary>Handing in a finished task that has no NPC to talk to (job 38).</summary>
        [Answers(MID.ReqTaskFinsh)]
        void FinishTask(Session s, object req)
        {
            TaskRecord record;
            if (s.Player.Tasks.TryGetValue(((ReqTaskFinshMessage)req).taskModelID, out record) && record.state == (int)Task_State.Completed) HandIn(s, record);
        }

        /// <summary>The task's reward (exp, and the goods of its "career,goods,count,bind;..." cells for the player's career)
        /// is given, the task is gone, and the next of its chain is held, under way.</summary>
        void HandIn(Session s, TaskRecord record)
        {
            Player p = s.Player;
            var def = Tables.Row("TaskDef", record.modelID);
            p.Tasks.Remove(record.modelID);
            p.TasksDone.Add(record.modelID);
            long exp = long.Parse(def["exp"]);
            if (exp != 0)
            {
                p.Exp += exp;
                s.Send(new ResPlayerExpChangeMessage { currentExp = p.Exp });
            }
            foreach (string cell in def["reward"].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] c = cell.Split(',');
                if (c[0] == "0" || c[0] == p.Job.ToString()) Give(s, int.Parse(c[1]), long.Parse(c[2]), Goods_Channel.Task_Main);
            }
            s.Send(new ResTaskOverMessage { taskModelID = record.modelID });
            var change = new ResTaskChangeMessage { delTaskIDs = record.modelID };
            int next = int.Parse(def["nextID"]);
            if (next != 0 && Tables.Row("TaskDef", next) != null)
            {
                var added = new TaskRecord { modelID = next, state = (int)Task_State.Received };
                p.Tasks[next] = added;
                change.addTaskInfos.Add(added);
            }
            s.Send(change);
        }

        /// <summary>Progress of the tasks under way whose condition is this deed (Task_Detai_Type) on this target (a monster
        /// killed, a node gathered): one more, and the task is finished at its number.</summary>
        void TaskProgress(Session s, Task_Detai_Type deed, int target)
        {
            if (s.Player.Tasks == null) return;
            var change = new ResTaskChangeMessage();
            foreach (TaskRecord record in s.Player.Tasks.Values.Where(r => r.state == (int)Task_State.Received))
            {
                int[] c = Condition(Tables.Row("TaskDef", record.modelID));
                if (c[0] != (int)deed || c[1] != target) continue;
                record.curValue++;
                if (record.curValue >= c[2]) record.state = (int)Task_State.Completed;
                change.taskRecord.Add(record);
            }
            if (change.taskRecord.Count > 0) s.Send(change);
        }

        /// <summary>The player's moves (job 34): where it stands now; the others on its map see it walk there.</summary>
        [Answers(MID.ModifyReq)]
        void Modify(Session s, object req)
        {
            AbsInfo abs = ((ModifyRequest)req).absInfos;
            Player p = s.Player;
            if (abs == null || abs.position == null || !p.InMap) return;
            p.X = abs.position.x; p.Y = abs.position.y; p.Z = abs.position.z;
            foreach (Session o in OnMap(p.MapId).Where(o => o != s)) o.Send(new MapObjectSyncResponse { id = p.Id, absInfos = abs });
        }

        /// <summary>The player's action state (job 34: riding, flying, gathering ...): everyone on its map learns it.</summary>
        [Answers(MID.ActionStatusReq)]
        void ActionStatus(Session s, object req)
        {
            var res = new ResPersonAttributeChangeMessage { personId = s.Player.Id, ability = { new AttributeChanged { type = (int)Property_Type.ActionState, value1 = ((ActionStatusRequest)req).actionStatus } } };
            foreach (Session o in OnMap(s.Player.MapId)) o.Send(res);
        }

        /// <summary>The lines of every map in this stand-in, all open.</summary>
        static readonly int[] Lines = { 1, 2 };

        static List<LineInfo> LineList()
        {
            return Lines.Select(l => new LineInfo { line = l, state = 0 }).ToList();
        }

        /// <summary>Travel (job 35): the player leaves its map (the others there see it go) and is told the map, spot and line
        /// to load; it is back on a map once it reports the map loaded.</summary>
        void MoveToMap(Session s, int mapId, Vector3 pos, int line)
        {
            Player p = s.Player;
            LeaveMap(s);
            p.MapId = mapId; p.X = pos.x; p.Y = pos.y; p.Z = pos.z; p.Line = line;
            var res = new EnterMapResponse { mapModelID = mapId, position = pos, line = line };
            res.lines.AddRange(LineList());
            s.Send(res);
        }

        /// <summary>Walking into a portal (job 35): to its PortalDef target map, at the target portal's arrival spot.</summary>
        [Answers(MID.ReqTransmit)]
        void Transmit(Session s, object req)
        {
            var portal = Tables.Row("PortalDef", ((ReqTransmitMessage)req).transmitId);
            if (portal == null || int.Parse(portal["map"]) != s.Player.MapId) return;
            int target = int.Parse(portal["targetMap"]);
            MoveToMap(s, target, PortalBorn(target, int.Parse(portal["targetportal"])), s.Player.Line);
        }

        /// <summary>Travel to a map from the world map (job 35): to its first portal's arrival spot, or its origin.</summary>
        [Answers(MID.ReqPlayerDelivery)]
        void Delivery(Session s, object req)
        {
            int map = ((PlayerDeliveryReq)req).map_id;
            if (Tables.Row("MapDef", map) == null) return;
            MoveToMap(s, map, PortalBorn(map, 0), 1);
        }

        /// <summary>A jump to a spot (job 35, the fly boots): to that map and spot; the boots cost what GlobalDef 177 names.</summary>
        [Answers(MID.TransmitMapPositionReq)]
        void TransmitToPosition(Session s, object req)
        {
            var r = (TransmitMapPositionRequest)req;
            if (Tables.Row("MapDef", r.mapId) == null) return;
            if (r.isFlyShoes)
            {
                string[] cost = Tables.Row("GlobalDef", 177)["value"].Split(',');
                if (!Take(s, int.Parse(cost[0]), long.Parse(cost[1]))) return;
                s.Send(new ModifyFlyShoesResponse { isFlyShoes = true });
            }
            MoveToMap(s, r.mapId, r.position, s.Player.Line);
        }

        /// <summary>The lines of the player's map (job 35).</summary>
        [Answers(MID.MapLineInfoReq)]
        void MapLines(Session s, object req)
        {
            var res = new MapLineChangeResponse();
            res.lines.AddRange(LineList());
            s.Send(res);
        }

        /// <summary>Changing line (job 35): the same map and spot on the other line.</summary>
        [Answers(MID.ChangeLineReq)]
        void ChangeLine(Session s, object req)
        {
            int line = ((ChangeLineRequest)req).line;
            if (!Lines.Contains(line)) return;
            Player p = s.Player;
            MoveToMap(s, p.MapId, new Vector3 { x = p.X, y = p.Y, z = p.Z }, line);
        }

        /// <summary>Gathering a node begins (job 37): nothing to answer until it is done.</summary>
        [Answers(MID.GatherStartReq)]
        void GatherStart(Session s, object req) { }

        /// <summary>Gathering broken off (job 37): the node stays.</summary>
        [Answers(MID.GatherInterruptReq)]
        void GatherInterrupt(Session s, object req) { }

        /// <summary>A node gathered (job 37): its CollectDef reward goes to the bag and gathering tasks count it; the node stays
        /// (a patch to gather again).</summary>
        [Answers(MID.GatherFinshReq)]
        void GatherFinish(Session s, object req)
        {
            var r = (GatherFinshRequest)req;
            MapThing t = Thing(s, r.id);
            if (t == null || t.Type != TypeCollect) return;
            GiveAll(s, Tables.Row("CollectDef", t.ModelId)["reward"], Goods_Channel.LifeSkill_Gather);
            s.Send(new GatherFinshResponse { id = t.Id, configId = t.ModelId });
            TaskProgress(s, Task_Detai_Type.PLAYER_KILL_GATHER, t.ModelId); // the client reads 4 as gathering (OfferTaskNode, CollectGatherManager)
        }

        /// <summary>PK mode (job 34): the player's mode is what it asks for; everyone on the map learns it.</summary>
        [Answers(MID.ReqCutPkState)]
        void CutPkState(Session s, object req)
        {
            s.Player.PkMode = (int)((ReqCutPkStateMessage)req).pktype;
            var res = new ResPersonAttributeChangeMessage { personId = s.Player.Id, ability = { new AttributeChanged { type = (int)Property_Type.PkState, value1 = s.Player.PkMode } } };
            foreach (Session o in OnMap(s.Player.MapId)) o.Send(res);
        }

        /// <summary>Revive (job 34): back to full hit points where the player fell; with a revive item (type 3, the goods
        /// GlobalDef 53 names) one is used up.</summary>
        [Answers(MID.ReqPlayerRelive)]
        void Relive(Session s, object req)
        {
            Player p = s.Player;
            if (!p.Dead) return;
            if (((ReqPlayerReliveMessage)req).type == 3 && !Take(s, int.Parse(Tables.Row("GlobalDef", 53)["value"].Split(',')[0]), 1)) return;
            p.Hp = p.MaxHp;
            p.Revives++;
            foreach (Session o in OnMap(p.MapId))
            {
                o.Send(new ResPlayerReliveMessage { reliveInfo = new ReliveInfo { targetID = p.Id, hp = p.Hp, alreadySesurrectionCount = p.Revives } });
                o.Send(HpChange(p.Id, p.Hp));
            }
            SendStateFlag(s);
        }
    }
}
