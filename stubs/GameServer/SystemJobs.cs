// Stand-in game server: the system, guide and special-mode jobs (55-60): the feedback the player sends from the
// settings, and the feature-unlock previews with their rewards. Each answer is built from the request, the table rows and
// the player's state kept here. (The guide steps are kept by World's start path: NoviceGuideStepReq.)
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class Player
    {
        /// <summary>The feedback texts the player sent.</summary>
        public readonly List<string> Feedback = new List<string>();
        /// <summary>The feature-unlock previews (Function_openDef ids) opened or claimed so far.</summary>
        public readonly Dictionary<int, FunctionOpen_State> FunctionOpens = new Dictionary<int, FunctionOpen_State>();

        /// <summary>A feature's state: kept once opened or claimed; open from the start where its level is reached.</summary>
        public FunctionOpen_State FunctionOpenState(Dictionary<string, string> row)
        {
            FunctionOpen_State state;
            if (FunctionOpens.TryGetValue(int.Parse(row["id"]), out state)) return state;
            return int.Parse(row["unLockLevel"]) <= 1 ? FunctionOpen_State.Has_Open : FunctionOpen_State.Not_Open;
        }
    }

    public partial class World
    {
        /// <summary>Keeps the feedback and answers with the message that carried it (the client's reply to it).</summary>
        [Answers(MID.ReqFeedback)]
        void Feedback(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            string content = ((ReqFeedbackMessage)req).content;
            s.Player.Feedback.Add(content);
            Program.Log("  feedback from " + s.Player.Name + ": " + content);
            s.Send(new ReqFeedbackMessage { content = content });
        }

        /// <summary>The feature-unlock list, sent when the player enters the world (the client never asks for it).</summary>
        void SendFunctionOpenList(Session s)
        {
            var res = new FunctionOpenListResponse();
            foreach (var row in Tables.Rows("Function_openDef"))
                res.functionOpen.Add(new FunctionOpen { modelId = int.Parse(row["id"]), state = s.Player.FunctionOpenState(row) });
            s.Send(res);
        }

        /// <summary>Opens the features asked for whose level the player has reached.</summary>
        [Answers(MID.FunctionOpenReq)]
        void FunctionOpen(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var res = new FunctionOpenResponse();
            foreach (int id in ((FunctionOpenRequest)req).modelIds)
            {
                var row = Tables.Row("Function_openDef", id);
                if (row == null || int.Parse(row["unLockLevel"]) > s.Player.Level || s.Player.FunctionOpenState(row) != FunctionOpen_State.Not_Open) continue;
                s.Player.FunctionOpens[id] = FunctionOpen_State.Has_Open;
                res.data.Add(new FunctionOpen { modelId = id, state = FunctionOpen_State.Has_Open });
            }
            s.Send(res);
        }

        /// <summary>Claims an open feature's reward ("career,goods,count,canSell;...": the entries of career 0 or the
        /// player's); the answer carries the feature's state, unchanged when it was not open to claim.</summary>
        [Answers(MID.FunctionOpenGetReq)]
        void FunctionOpenGet(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            int id = ((FunctionOpenGetRequest)req).modelId;
            var row = Tables.Row("Function_openDef", id);
            var res = new FunctionOpenGetResponse { modelId = id, state = row == null ? FunctionOpen_State.Not_Open : s.Player.FunctionOpenState(row) };
            if (res.state == FunctionOpen_State.Has_Open)
            {
                foreach (string entry in row["rewards"].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] cells = entry.Split(',');
                    if (cells[0] == "0" || cells[0] == s.Player.Job.ToString()) Give(s, int.Parse(cells[1]), long.Parse(cells[2]));
                }
                res.state = s.Player.FunctionOpens[id] = FunctionOpen_State.Has_Received;
            }
            s.Send(res);
        }
    }
}
