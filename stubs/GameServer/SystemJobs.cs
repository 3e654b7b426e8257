// Stand-in game server: the system, guide and special-mode jobs (55-60): the feedback the player sends from the
// settings, and the feature-unlock list with its rewards. Each answer is built from the request, the table rows and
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
    }
}
