// Stand-in game server: the answers of job 40's XianMoJie (MapInstanceType 2) and demon chief (MapInstanceType 5, MoZu_Chief)
// modes. XianMoJie: the team task taken at its envoy (each member holds it), the venerable's talk handed to the team, the XianMo
// counts, the task done once its cleared instance is left. The demon chief: a challenge at the chief (an NPC of type 10) takes it
// for the lair's time (the chief's label counts it down for everyone on its map) until its challenger clears or leaves the lair.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class Player
    {
        /// <summary>The demon chief (its map object) the player challenges (0: none).</summary>
        public long Chief;
        /// <summary>The XianMoJie instance the player cleared and has not yet left (0: none).</summary>
        public int XianMoJieCleared;
    }

    public partial class World
    {
        /// <summary>The XianMo point token (the goods the XianMo panels count), XianMoJie's activity (ActivityDef 1013).</summary>
        const int XianMoPointGoods = 3200013, XianMoJieActivity = 1013;
        const int ErrorChiefChallenged = 94003;
        /// <summary>The client's MapInstanceType of the two modes (MapinstanceDef type).</summary>
        const string TypeXianMoJie = "2", TypeMoZuChief = "5";

        /// <summary>The demon chiefs being challenged (their map object id), by the end of the challenge (Unix seconds).</summary>
        static readonly Dictionary<long, long> s_chiefLimits = new Dictionary<long, long>();

        /// <summary>A chief's challenge end for its label (NpcInfo.LimitTime; 0: free).</summary>
        static int ChiefLimit(long thingId) { return (int)s_chiefLimits.GetValueOrDefault(thingId); }

        /// <summary>The members of the player's team, or the player alone.</summary>
        List<Session> TeamOf(Session s)
        {
            Team t = s.Player.Team;
            return t == null ? new List<Session> { s } : t.Members.Select(m => SessionOf(m.Id)).Where(o => o != null).ToList();
        }

        /// <summary>Taking the XianMoJie team task (ReqAccpetActivityTask of sub-type 3, the envoy's function 3,0, which asks
        /// for a team first): every member of the team holds the daily sub-type 3 task, under way; its count is the round.
        /// Other sub-types are not this file's (false).</summary>
        bool ModeTask(Session s, int subType)
        {
            if (subType != (int)Sub_Task_Type.CULTIVATION) return false;
            var def = Tables.Rows("TaskDef").FirstOrDefault(r => r["type"] == "3" && r["subType"] == subType.ToString());
            if (def == null) return true;
            int id = Int(def["id"]);
            foreach (Session o in TeamOf(s).Where(o => !o.Player.Tasks.ContainsKey(id)))
            {
                var record = new TaskRecord { modelID = id, state = (int)Task_State.Received, count = o.Player.ActivityTimes.GetValueOrDefault(XianMoJieActivity) + 1 };
                o.Player.Tasks[id] = record;
                o.Send(new ResTaskChangeMessage { addTaskInfos = { record } });
            }
            return true;
        }

        /// <summary>The XianMo counts (UIActivityTips, ActivityTips and the chat's XianMo panel): the XianMo points the player
        /// holds. No goods or answer here starts a blast, so its count stays 0.</summary>
        [Answers(MID.XianMoJieInfoReq)]
        void XianMoJieInfo(Session s, object req)
        {
            s.Send(new XianMoJieInfoResponse { xianMoCount = (int)s.Player.Count(XianMoPointGoods) });
        }

        /// <summary>The venerable's talk of the XianMoJie task (AIAutoTaskState): every member of the team holding the task is
        /// told it (the client shows it to the members who are not the captain).</summary>
        [Answers(MID.XianMoJieDialogueReq)]
        void XianMoJieDialogue(Session s, object req)
        {
            var r = (XianMoJieDialogueRequest)req;
            if (!s.Player.Tasks.Values.Any(t => t.state == (int)Task_State.Received && Tables.Row("TaskDef", t.modelID)?["subType"] == "3")) return;
            foreach (Session o in TeamOf(s)) o.Send(new XianMoJieDialogueResponse { npcId = r.npcId, languageId = r.languageId });
        }

        /// <summary>An instance entry (WorldB.EnterInstance) of a mode of this file: a demon chief's lair (type 5) is entered
        /// at a chief of the player's map that no one challenges; the chief is taken for the lair's time. False: refused.</summary>
        bool ModeEntry(Session s, EnterMapInstanceRequest r, Dictionary<string, string> def)
        {
            if (def == null || def["type"] != TypeMoZuChief) return true;
            MapThing chief = Thing(s, r.npcId);
            if (chief == null || chief.Type != TypeNpc) return false;
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            if (s_chiefLimits.GetValueOrDefault(chief.Id) > now) { Error(s, ErrorChiefChallenged); return false; }
            s_chiefLimits[chief.Id] = now + Int(def["exist_time"]);
            s.Player.Chief = chief.Id;
            ChiefLabel(chief.Id, s.Player.MapId);
            return true;
        }

        /// <summary>Everyone on the chief's map learns its challenge end (the chief's label counts down to it).</summary>
        void ChiefLabel(long chiefId, int mapId)
        {
            var res = new ResPersonAttributeChangeMessage { personId = chiefId, ability = { new AttributeChanged { type = (int)Property_Type.LimitTime, value1 = ChiefLimit(chiefId) } } };
            foreach (Session o in OnMap(mapId)) o.Send(res);
        }

        /// <summary>The player's challenge of a chief is over: the chief is free again.</summary>
        void ChiefFreed(Session s)
        {
            long chief = s.Player.Chief;
            if (chief == 0) return;
            s.Player.Chief = 0;
            s_chiefLimits.Remove(chief);
            MapThing t = m_maps.Values.SelectMany(l => l).FirstOrDefault(m => m.Id == chief);
            if (t != null) ChiefLabel(chief, t.MapId);
        }

        /// <summary>An instance of a mode of this file is over (WorldB.FinishInstance, after its result): a chief's lair frees its
        /// chief; a cleared XianMoJie (type 2) counts its activity, the XianMo counts are told again, and the player is sent back
        /// (the client offers no leave button and no result panel for this type).</summary>
        void ModeFinished(Session s, Dictionary<string, string> def, bool success)
        {
            if (def["type"] == TypeMoZuChief) ChiefFreed(s);
            if (def["type"] != TypeXianMoJie || !success) return;
            s.Player.XianMoJieCleared = Int(def["id"]);
            ActivityDone(s, XianMoJieActivity);
            XianMoJieInfo(s, null);
            QuitInstance(s, null);
        }

        /// <summary>The player left its instance (WorldB.QuitInstance, on its way back): a chief it challenged is free again; a
        /// cleared XianMoJie finishes the player's task that enters it (conditionsTarget "9,instance"), to be handed in.</summary>
        void ModeLeft(Session s)
        {
            Player p = s.Player;
            ChiefFreed(s);
            if (p.XianMoJieCleared == 0) return;
            var change = new ResTaskChangeMessage();
            foreach (TaskRecord t in p.Tasks.Values.Where(t => t.state == (int)Task_State.Received && Tables.Row("TaskDef", t.modelID)?["conditionsTarget"] == "9," + p.XianMoJieCleared))
            {
                t.state = (int)Task_State.Completed;
                t.curValue = 1;
                change.taskRecord.Add(t);
            }
            p.XianMoJieCleared = 0;
            if (change.taskRecord.Count > 0) s.Send(change);
        }
    }
}
