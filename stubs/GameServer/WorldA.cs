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
        public bool WorldKitGiven;
        /// <summary>How many times the bounties on offer were refreshed (job 38): the offers start that far down the rows.</summary>
        public int OfferRefreshes;
    }

    public partial class World
    {
        /// <summary>What a new character starts with to try these jobs: the wings' feather token (job 34; the fashion
        /// panel unlocks the wings with it) and a treasure map (job 37).</summary>
        const string WorldKit = "30033,1;160101,1";

        /// <summary>Goods used from the bag that act in the world (Items.BagUse hands each use on, the goods taken): a
        /// potion GlobalDef 40 lists ("level,goods,cd;...") heals to full (job 34); a treasure map (GoodsDef type 11,
        /// its value the TreasureDef id) starts a dig (job 37).</summary>
        void UseInWorld(Session s, int modelId)
        {
            Player p = s.Player;
            if (Tables.Row("GlobalDef", 40)["value"].Split(';').Any(pair => pair.Split(',').Length == 3 && pair.Split(',')[1] == modelId.ToString()))
            {
                p.Hp = p.MaxHp;
                foreach (Session o in OnMap(p.MapId, p.Copy)) o.Send(HpChange(p.Id, p.Hp));
            }
            var goods = Tables.Row("GoodsDef", modelId);
            if (goods != null && goods["type"] == ((int)Item_MainType.TREASURE).ToString()) ShowTreasure(s, Int(goods["value"]));
            JuLingPillUsed(s, modelId);
        }

        /// <summary>What the client holds from entry on without asking: its task list (the learned skills and hotkeys are
        /// GrowthA's SendGrowth); a new character's kit for these jobs.</summary>
        void EnterWorldA(Session s)
        {
            Player p = s.Player;
            if (!p.WorldKitGiven) { p.WorldKitGiven = true; GiveAll(s, WorldKit); }
            // A new player holds the first main quest (the lowest main TaskDef row) and the first of each branch quest chain
            // (type 2, no row's next), not yet taken.
            if (p.Tasks == null)
            {
                p.Tasks = new Dictionary<int, TaskRecord>();
                var rows = Tables.Rows("TaskDef");
                var first = rows.Where(r => r["type"] == "1").OrderBy(r => int.Parse(r["id"])).FirstOrDefault();
                foreach (var r in rows.Where(r => r == first || r["type"] == "2" && !rows.Any(o => o["nextID"] == r["id"])))
                    p.Tasks[int.Parse(r["id"])] = new TaskRecord { modelID = int.Parse(r["id"]), state = (int)Task_State.Unreceived };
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

        /// <summary>The tasks on offer of an activity (job 38; sub-type 1: the bounties).</summary>
        [Answers(MID.ReqAccpetActivityTask)]
        void ActivityTasks(Session s, object req)
        {
            if (ModeTask(s, ((ReqAccpetActivityTaskMessage)req).taskType) || HuangBangTask(s, ((ReqAccpetActivityTaskMessage)req).taskType)) return;
            if (!JuLingAccept(s, ((ReqAccpetActivityTaskMessage)req).taskType)) SendOffers(s, ((ReqAccpetActivityTaskMessage)req).taskType);
        }

        /// <summary>The guild bounty (sub-type 2, HANGBANG: its herald's function 2): the player holds the first such row it
        /// has not handed in, under way; its count is the round. Other sub-types are not this one's (false).</summary>
        bool HuangBangTask(Session s, int subType)
        {
            if (subType != (int)Sub_Task_Type.HANGBANG) return false;
            var rows = Tables.Rows("TaskDef").Where(r => r["type"] == "3" && r["subType"] == subType.ToString()).ToList();
            var def = rows.FirstOrDefault(r => !s.Player.TasksDone.Contains(int.Parse(r["id"])));
            if (def == null || s.Player.Tasks.ContainsKey(int.Parse(def["id"]))) return true;
            var record = new TaskRecord { modelID = int.Parse(def["id"]), state = (int)Task_State.Received, count = rows.IndexOf(def) + 1 };
            s.Player.Tasks[record.modelID] = record;
            s.Send(new ResTaskChangeMessage { addTaskInfos = { record } });
            return true;
        }

        /// <summary>The offer panel's refresh (ReqRefresh of the bounties' sub-type): the next rows are on offer.</summary>
        [Answers(MID.ReqRefresh)]
        void RefreshOffers(Session s, object req)
        {
            s.Player.OfferRefreshes++;
            SendOffers(s, ((ReqRefreshMessage)req).taskType);
        }

        /// <summary>The TaskDef rows of a daily sub-type on offer, four at most, from the row the refreshes have reached on
        /// (wrapping round to the first), each with the state the player holds it in (done once handed in).</summary>
        void SendOffers(Session s, int subType)
        {
            var res = new ResOfferRewardListMessage();
            var rows = Tables.Rows("TaskDef").Where(r => r["type"] == "3" && r["subType"] == subType.ToString()).ToList();
            int from = rows.Count == 0 ? 0 : s.Player.OfferRefreshes * 4 % rows.Count;
            foreach (var r in rows.Skip(from).Concat(rows.Take(from)).Take(4))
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

        /// <summary>The task is gone and the next of its chain is held, under way; then the task's reward (exp, and the goods of
        /// its "career,goods,count,bind;..." cells for the player's career) is given, so a level it brings finds the task list
        /// already changed (the client's level-up rebuilds the task list and restarts the current task).</summary>
        void HandIn(Session s, TaskRecord record)
        {
            Player p = s.Player;
            var def = Tables.Row("TaskDef", record.modelID);
            p.Tasks.Remove(record.modelID);
            p.TasksDone.Add(record.modelID);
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
            long exp = long.Parse(def["exp"]);
            if (exp != 0)
            {
                GiveExp(s, exp);
            }
            foreach (string cell in def["reward"].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] c = cell.Split(',');
                if (c[0] == "0" || c[0] == p.Job.ToString()) Give(s, int.Parse(c[1]), long.Parse(c[2]), Goods_Channel.Task_Main);
            }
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
            if (((ModifyRequest)req).robotId != 0) { BotMoved(s, (ModifyRequest)req); return; }
            AbsInfo abs = ((ModifyRequest)req).absInfos;
            Player p = s.Player;
            if (abs == null || abs.position == null || !p.InMap) return;
            p.X = abs.position.x; p.Y = abs.position.y; p.Z = abs.position.z;
            foreach (Session o in OnMap(p.MapId, p.Copy).Where(o => o != s)) o.Send(new MapObjectSyncResponse { id = p.Id, absInfos = abs });
        }

        /// <summary>The player's action state (job 34: riding, flying, gathering ...): everyone on its map learns it.</summary>
        [Answers(MID.ActionStatusReq)]
        void ActionStatus(Session s, object req)
        {
            var res = new ResPersonAttributeChangeMessage { personId = s.Player.Id, ability = { new AttributeChanged { type = (int)Property_Type.ActionState, value1 = ((ActionStatusRequest)req).actionStatus } } };
            foreach (Session o in OnMap(s.Player.MapId, s.Player.Copy)) o.Send(res);
        }

        /// <summary>The lines of every map in this stand-in, all open.</summary>
        static readonly int[] Lines = { 1, 2 };

        static List<LineInfo> LineList()
        {
            return Lines.Select(l => new LineInfo { line = l, state = 0 }).ToList();
        }

        /// <summary>Travel (job 35): the player leaves its map (the others there see it go) and is told the map, spot and line
        /// to load (copy: the instance's copy of the map it enters, 0 for a shared map); it is back on a map once it reports
        /// the map loaded.</summary>
        void MoveToMap(Session s, int mapId, Vector3 pos, int line, int copy = 0)
        {
            Player p = s.Player;
            LeaveMap(s);
            p.MapId = mapId; p.Copy = copy; p.X = pos.x; p.Y = pos.y; p.Z = pos.z; p.Line = line;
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
            MoveToMap(s, p.MapId, new Vector3 { x = p.X, y = p.Y, z = p.Z }, line, p.Copy);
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
            if (r.id == 0) { LifeSkillGathered(s, r.configId); return; }
            MapThing t = Thing(s, r.id);
            if (t == null || t.Type != TypeCollect || FlagGathered(s, t)) return;
            GiveAll(s, Tables.Row("CollectDef", t.ModelId)["reward"], Goods_Channel.LifeSkill_Gather);
            s.Send(new GatherFinshResponse { id = t.Id, configId = t.ModelId });
            TaskProgress(s, Task_Detai_Type.PLAYER_KILL_GATHER, t.ModelId); // the client reads 4 as gathering (OfferTaskNode, CollectGatherManager)
        }

        /// <summary>A need/greed roll on a kill's drop (job 36): the goods rolled for (item id -> goods id, count), the
        /// players who roll and the choices each has sent (item id -> 2 need, 1 greed, 0 pass, with the number rolled).</summary>
        class Roll
        {
            public long Id;
            public readonly Dictionary<long, int[]> Items = new Dictionary<long, int[]>();
            public List<Player> Rollers;
            public readonly Dictionary<Player, Dictionary<long, int[]>> Choices = new Dictionary<Player, Dictionary<long, int[]>>();
        }
        readonly Dictionary<long, Roll> m_rolls = new Dictionary<long, Roll>();

        /// <summary>A drop whose Monster_dropDef row does not bind it to the killer (drop_item_onbody_must_owner 0) is
        /// rolled for (job 36): the killer and its team members on the map each get its goods to choose need, greed or
        /// pass for (need is offered where the goods' career is the player's), with the row's duration to choose.</summary>
        void StartRoll(Session s, MapThing t, Dictionary<string, string> drop)
        {
            Team team = s.Player.Team;
            var roll = new Roll { Id = ++m_nextThing, Rollers = team == null ? new List<Player> { s.Player } : team.Members.Where(p => p.InMap && p.MapId == t.MapId).ToList() };
            var res = new DropShakeNumberListResponse { id = roll.Id, countDown = Int(drop["draution"]) };
            foreach (string entry in drop["reward"].Split(new[] { ';', '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] idCount = entry.Split(',');
                long itemId = ++m_nextThing;
                roll.Items[itemId] = new[] { Int(idCount[0]), Int(idCount[1]) };
                var goods = Tables.Row("GoodsDef", Int(idCount[0]));
                res.info.Add(new DropShakeNumberInfo { itemId = itemId, defineId = Int(idCount[0]), job = goods == null ? 0 : Int(goods["career"]) });
            }
            m_rolls[roll.Id] = roll;
            foreach (Player p in roll.Rollers) SessionOf(p.Id)?.Send(res);
        }

        /// <summary>A player's choices for a roll (job 36): each need or greed rolls a number from 1 to 100. Once every
        /// roller has chosen, each goods goes to the highest need, else the highest greed, and every roller sees who
        /// won what (a goods all passed shows as passed).</summary>
        [Answers(MID.DropShakeNumberReq)]
        void RollChoice(Session s, object req)
        {
            var r = (DropShakeNumberRequest)req;
            Roll roll;
            if (!m_rolls.TryGetValue(r.id, out roll) || !roll.Rollers.Contains(s.Player) || roll.Choices.ContainsKey(s.Player)) return;
            roll.Choices[s.Player] = r.number.Where(n => roll.Items.ContainsKey(n.itemId))
                .ToDictionary(n => n.itemId, n => new[] { n.isNeed, n.isNeed > 0 ? Random.Shared.Next(1, 101) : 0 });
            if (roll.Choices.Count < roll.Rollers.Count) return;
            m_rolls.Remove(roll.Id);
            var res = new DropShakeNumberResultListResponse();
            foreach (var item in roll.Items)
            {
                var best = roll.Choices.Where(c => c.Value.ContainsKey(item.Key) && c.Value[item.Key][0] > 0)
                    .OrderByDescending(c => c.Value[item.Key][0]).ThenByDescending(c => c.Value[item.Key][1]).FirstOrDefault();
                if (best.Key == null) { res.result.Add(new DropShakeNumberResult { defindId = item.Value[0] }); continue; }
                Session winner = SessionOf(best.Key.Id);
                if (winner != null) Give(winner, item.Value[0], item.Value[1], Goods_Channel.Monster_Drop);
                res.result.Add(new DropShakeNumberResult { defindId = item.Value[0], playerName = best.Key.Name, isNeed = best.Value[item.Key][0], number = best.Value[item.Key][1] });
            }
            foreach (Player p in roll.Rollers) SessionOf(p.Id)?.Send(res);
        }

        /// <summary>A player closed the roll's result (job 36): nothing to answer.</summary>
        [Answers(MID.DropShakeNumberResultCloseReq)]
        void RollResultClosed(Session s, object req) { }

        /// <summary>The treasure a player's map shows, until it is dug (job 37).</summary>
        readonly Dictionary<Player, int> m_treasures = new Dictionary<Player, int>();

        /// <summary>A treasure map used (job 37): the player learns the treasure its goods' value names and the spot to
        /// dig, eight steps east of where it stands; the client walks there when it is on the treasure's map.</summary>
        void ShowTreasure(Session s, int treasureId)
        {
            Player p = s.Player;
            if (Tables.Row("TreasureDef", treasureId) == null) return;
            m_treasures[p] = treasureId;
            s.Send(new TreasureResponse { treasureId = treasureId, vector3 = new Vector3 { x = p.X + 8, y = p.Y, z = p.Z } });
        }

        /// <summary>The treasure dug (job 37): the chest of its BoxDef row (the TreasureDef id) goes to the bag and the
        /// treasure is gone.</summary>
        [Answers(MID.TreasureDigReq)]
        void TreasureDig(Session s, object req)
        {
            int treasureId;
            if (!m_treasures.TryGetValue(s.Player, out treasureId)) return;
            m_treasures.Remove(s.Player);
            s.Send(new TreasureDigResponse());
            GiveBox(s, treasureId);
        }

        /// <summary>A treasure given up (job 37): the player no longer holds it.</summary>
        [Answers(MID.TreasureRemoveReq)]
        void TreasureRemove(Session s, object req)
        {
            if (m_treasures.Remove(s.Player)) s.Send(new TreasureRemoveResponse());
        }

        /// <summary>PK mode (job 34): the player's mode is what it asks for; everyone on the map learns it.</summary>
        [Answers(MID.ReqCutPkState)]
        void CutPkState(Session s, object req)
        {
            s.Player.PkMode = (int)((ReqCutPkStateMessage)req).pktype;
            var res = new ResPersonAttributeChangeMessage { personId = s.Player.Id, ability = { new AttributeChanged { type = (int)Property_Type.PkState, value1 = s.Player.PkMode } } };
            foreach (Session o in OnMap(s.Player.MapId, s.Player.Copy)) o.Send(res);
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
            foreach (Session o in OnMap(p.MapId, p.Copy))
            {
                o.Send(new ResPlayerReliveMessage { reliveInfo = new ReliveInfo { targetID = p.Id, hp = p.Hp, alreadySesurrectionCount = p.Revives } });
                o.Send(HpChange(p.Id, p.Hp));
            }
            SendStateFlag(s);
        }
    }
}
