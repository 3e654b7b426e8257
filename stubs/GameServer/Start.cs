// Stand-in game server: the start-up and account group's answers (jobs 1-4) and the world-entry requests no other
// group answers.
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class World
    {
        /// <summary>The server level is the highest character level on the player's server; a player below it
        /// gets the experience bonus.</summary>
        [Answers(MID.ReqServerLevel)]
        void ServerLevel(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            int level = m_accounts.Values.SelectMany(a => a.Players).Where(p => p.ServerId == s.Player.ServerId).Max(p => p.Level);
            s.Send(new ResServerLevelMessage { serverLevel = level, isExpAdd = s.Player.Level < level ? 1 : 0 });
        }
    }
}
