// Stand-in game server: the start-up and account group's answers (jobs 1-4) and the world-entry requests no other
// group answers. Accounts register by phone (with a verification code, which this stand-in "texts" to its log)
// or fast (a random name); a phone account recovers its password with a code. GAMESERVER_QUEUE=N puts N players
// ahead of each one who enters the world with a listed character: the server answers with its wait message, moves
// the player up a place every QueueStepSeconds, and lets the character in when the player's turn comes (the client's
// queue panel leaves the queue with the selection message, cancelWait set). GAMESERVER_SAVE=FILE keeps the accounts and
// their characters in FILE, so that a stopped server started again knows the players who reconnect.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ProtoMessage;

namespace GameServer
{
    public partial class World
    {
        static readonly int QueueAhead = int.Parse(Environment.GetEnvironmentVariable("GAMESERVER_QUEUE") ?? "0");
        const int QueueStepSeconds = 2;
        const int ErrorAccountTaken = 4, ErrorWrongCode = 5;
        // The codes sent, by phone and purpose (1 register, 2 find the password).
        readonly Dictionary<string, string> m_codes = new Dictionary<string, string>();
        readonly Dictionary<Session, Timer> m_waiting = new Dictionary<Session, Timer>();
        static readonly string SaveFile = Environment.GetEnvironmentVariable("GAMESERVER_SAVE");
        string m_saved;

        /// <summary>Reads the accounts and characters FILE holds: "account" lines (id, name, password, last career),
        /// each followed by its "player" lines (id, career, sex, level, server, map, creation time, name), tab-separated.</summary>
        void LoadAccounts()
        {
            if (SaveFile == null || !File.Exists(SaveFile)) return;
            Account a = null;
            foreach (string[] f in File.ReadAllLines(SaveFile).Select(l => l.Split('\t')))
                if (f[0] == "account")
                {
                    a = new Account { UserId = long.Parse(f[1]), Name = f[2], Password = f[3], LastJob = int.Parse(f[4]) };
                    m_accounts[a.Name] = a;
                    m_nextUser = Math.Max(m_nextUser, a.UserId);
                }
                else if (f[0] == "player" && a != null)
                {
                    a.Players.Add(new Player { Id = long.Parse(f[1]), Job = int.Parse(f[2]), Sex = int.Parse(f[3]), Level = int.Parse(f[4]),
                        ServerId = int.Parse(f[5]), MapId = int.Parse(f[6]), CreateTime = long.Parse(f[7]), Name = f[8] });
                    m_nextPlayer = Math.Max(m_nextPlayer, a.Players.Last().Id);
                }
            m_saved = File.ReadAllText(SaveFile);
            Program.Log("  accounts read from " + SaveFile + ": " + m_accounts.Count);
        }

        /// <summary>Writes the accounts and characters to FILE when they changed.</summary>
        void SaveAccounts()
        {
            if (SaveFile == null) return;
            var text = new System.Text.StringBuilder();
            foreach (Account a in m_accounts.Values)
            {
                text.Append(string.Join("\t", "account", a.UserId, a.Name, a.Password, a.LastJob)).Append('\n');
                foreach (Player p in a.Players)
                    text.Append(string.Join("\t", "player", p.Id, p.Job, p.Sex, p.Level, p.ServerId, p.MapId, p.CreateTime, p.Name)).Append('\n');
            }
            if (text.ToString() == m_saved) return;
            m_saved = text.ToString();
            File.WriteAllText(SaveFile, m_saved);
        }

        [Answers(MID.ReqSendVerificationCode)]
        void SendVerificationCode(Session s, object req)
        {
            var r = (ReqSendVerificationCodeMessage)req;
            // A code to register goes to a phone with no account yet; one to find the password to a phone with one.
            bool ok = r.phone.Length > 0 && m_accounts.ContainsKey(r.phone) == (r.type == 2);
            if (ok)
            {
                string code = new Random().Next(100000, 1000000).ToString();
                m_codes[r.phone + "/" + r.type] = code;
                Program.Log("  SMS to " + r.phone + ": verification code " + code);
            }
            s.Send(new ResSendVerificationCodeMessage { status = ok, type = r.type });
        }

        /// <summary>A refusal the client shows in its notice panel (it also ends the client's wait for the answer).</summary>
        void Refuse(Session s, int code, string text)
        {
            s.Send(new ResSysErrorMsgMessage { errorCode = code, errorContent = text });
        }

        bool TakeCode(string phone, int type, string code)
        {
            string key = phone + "/" + type, sent;
            if (!m_codes.TryGetValue(key, out sent) || sent != code) return false;
            m_codes.Remove(key);
            return true;
        }

        /// <summary>A fast account (type 1) takes a free name; a phone account (type 2) also needs the code sent to it.</summary>
        [Answers(MID.ReqRegisterUser)]
        void RegisterUser(Session s, object req)
        {
            var r = (ReqRegisterUserMessage)req;
            if (r.username.Length == 0 || r.password.Length == 0 || m_accounts.ContainsKey(r.username)) { Refuse(s, ErrorAccountTaken, "This account exists already."); return; }
            if (r.type == 2 && !TakeCode(r.phone, 1, r.verificationCode)) { Refuse(s, ErrorWrongCode, "The verification code is wrong."); return; }
            m_accounts[r.username] = new Account { UserId = ++m_nextUser, Name = r.username, Password = r.password };
            Program.Log("  registered account " + r.username);
            s.Send(new ResRegisterUserMessage { status = true });
        }

        [Answers(MID.ReqRetrievePassword)]
        void RetrievePassword(Session s, object req)
        {
            var r = (ReqRetrievePasswordMessage)req;
            Account a;
            if (!m_accounts.TryGetValue(r.phone, out a) || r.password.Length == 0 || !TakeCode(r.phone, 2, r.verificationCode))
            {
                Refuse(s, ErrorWrongCode, "The verification code is wrong.");
                return;
            }
            a.Password = r.password;
            s.Send(new ResRetrievePasswordMessage { status = true });
        }

        /// <summary>The server level is the highest character level on the player's server; a player below it
        /// gets the experience bonus.</summary>
        [Answers(MID.ReqServerLevel)]
        void ServerLevel(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            int level = m_accounts.Values.SelectMany(a => a.Players).Where(p => p.ServerId == s.Player.ServerId).Max(p => p.Level);
            s.Send(new ResServerLevelMessage { serverLevel = level, isExpAdd = s.Player.Level < level ? 1 : 0 });
        }

        /// <summary>Queues the player when players are ahead (true); <paramref name="turn"/> runs when the turn comes.</summary>
        bool Queue(Session s, Action turn)
        {
            if (QueueAhead <= 0) return false;
            CancelWait(s);
            int ahead = QueueAhead;
            Timer timer = null;
            timer = new Timer(_ =>
            {
                lock (this)
                {
                    if (!m_waiting.ContainsKey(s) || m_waiting[s] != timer) return;
                    if (ahead == 0)
                    {
                        CancelWait(s);
                        turn();
                        return;
                    }
                    s.Send(new ResWaitLoginMessage { index = ahead, endTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + ahead * QueueStepSeconds });
                    ahead--;
                }
            }, null, 0, QueueStepSeconds * 1000);
            m_waiting[s] = timer;
            return true;
        }

        /// <summary>Takes the player out of the queue (the client's "reselect server", or leaving).</summary>
        void CancelWait(Session s)
        {
            Timer timer;
            if (!m_waiting.TryGetValue(s, out timer)) return;
            m_waiting.Remove(s);
            timer.Dispose();
        }
    }
}
