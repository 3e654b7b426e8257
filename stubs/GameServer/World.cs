// Stand-in game server: accounts, characters and map presence kept in memory, and the answers to the requests
// on the path into the world. Each answer is built from what the request carries and from this state.
// A job group's answers stand in a file of their own (a part of World marked [Answers(MID.X)], and a part of
// Player for the state they keep); World finds them by that mark.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ProtoMessage;

namespace GameServer
{
    /// <summary>Marks a method of World, (Session, object request), as the answer to the request with this id; a request
    /// the client sends in the class of another id names that class.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class AnswersAttribute : Attribute
    {
        public readonly MID Id;
        public readonly Type Request;
        public AnswersAttribute(MID id, Type request = null) { Id = id; Request = request; }
    }

    public partial class Player
    {
        public long Id;
        public string Name;
        public int Job, Sex, Level = 1, MapId, ServerId;
        public long CreateTime;
        public float X, Y, Z;
        public bool InMap;
        public readonly List<int> GuideIds = new List<int>();
    }

    public class Account
    {
        public long UserId;
        public string Name, Password, Token;
        public int LastJob;
        public bool AgreementRead;
        public readonly List<Player> Players = new List<Player>();
    }

    public partial class World
    {
        // Game servers offered in the list ("Server <id>"); the last one is the newest.
        static readonly int[] ServerIds = { 1, 2 };
        static readonly int StartMap = int.Parse(Environment.GetEnvironmentVariable("GAMESERVER_START_MAP") ?? "1001");
        // Notices shown at login: channel (0: every channel), title, content.
        static readonly string[][] Notices = { new[] { "0", "Notice", "This is the local test server." } };
        // The client names no codes for these: 10001-10003 are chosen, each with its LanguageDef row (the notice's text).
        const int ErrorWrongPassword = 10001, ErrorNameTaken = 10002, ErrorNoSuchPlayer = 10003;

        readonly Dictionary<string, Account> m_accounts = new Dictionary<string, Account>();
        readonly List<Session> m_sessions = new List<Session>();
        long m_nextUser = 10000, m_nextPlayer = 1000000;

        readonly Dictionary<MID, Action<Session, object>> m_answers = new Dictionary<MID, Action<Session, object>>();

        public World()
        {
            foreach (MethodInfo m in typeof(World).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                foreach (AnswersAttribute a in m.GetCustomAttributes<AnswersAttribute>())
                {
                    m_answers.Add(a.Id, (Action<Session, object>)m.CreateDelegate(typeof(Action<Session, object>), this));
                    if (a.Request != null) Proto.Register((int)a.Id, a.Request);
                }
            LoadAccounts();
        }

        static long Now() { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }

        /// <summary>A table cell as a number (0 when empty).</summary>
        static int Int(string cell)
        {
            int v;
            int.TryParse(cell, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out v);
            return v;
        }

        public void Leave(Session s)
        {
            m_sessions.Remove(s);
            if (s.Player != null) s.Player.LeftWorld = DateTime.UtcNow;
            CancelWait(s);
            LeaveMap(s);
        }

        /// <summary>The others on the player's map see the player go.</summary>
        void LeaveMap(Session s)
        {
            if (s.Player == null || !s.Player.InMap) return;
            s.Player.InMap = false;
            foreach (Session o in OnMap(s.Player.MapId, s.Player.Copy).Where(o => o != s))
            {
                object res = Proto.New(MID.MapObjectExitMapRes);
                Proto.Set(res, "id", new List<long> { s.Player.Id });
                o.Send(res);
            }
        }

        public void Handle(Session s, int id, object req)
        {
            if (!m_sessions.Contains(s)) m_sessions.Add(s);
            if (req == null) return;
            switch ((MID)id)
            {
                case MID.Login_HeartBeatReq: HeartBeat(s); break;
                case MID.Login_ReqTokenLogin: TokenLogin(s, req); break;
                case MID.Login_ReqGameList: s.Send(ServerList(MID.Login_ResGameList, s.Account)); break;
                case MID.ReqSelectServer: SelectServer(s, req); break;
                case MID.ReqBackPerson: SelectServer(s, req); break;
                case MID.ReqCreateCharacter: CreateCharacter(s, req); break;
                case MID.ReqDeletePlayer: DeletePlayer(s, req); break;
                case MID.ReqSelectPlayer: SelectPlayer(s, req); break;
                case MID.NoviceGuideStepReq: GuideStep(s, req); break;
                case MID.ReqLoadPlayerData: EnterMap(s); break;
                case MID.LoginLoadFinshReq: break;
                case MID.EnterMapLoadFinshReq: EnterMapLoaded(s); break;
                case MID.Login_ReqLoginOutGame: LoginOut(s, req); break;
                case MID.ReqRandomUserName: RandomUserName(s); break;
                case MID.ReadAgreement: if (s.Account != null) s.Account.AgreementRead = true; break;
                case MID.ReqNotice: Notice(s, req); break;
                default:
                    Action<Session, object> answer;
                    if (m_answers.TryGetValue((MID)id, out answer)) answer(s, req);
                    else Program.Log("  (no handler)");
                    break;
            }
            SaveAccounts();
        }

        void Error(Session s, int code)
        {
            object res = Proto.New(MID.ResSysErrorMsg);
            Proto.Set(res, "errorCode", code);
            s.Send(res);
        }

        void HeartBeat(Session s)
        {
            object res = Proto.New(MID.Login_HeartBeatRes);
            Proto.Set(res, "systime", Now());
            s.Send(res);
        }

        void TokenLogin(Session s, object req)
        {
            string name = Proto.Str(req, "username");
            string password = Proto.Str(req, "password");
            Account a;
            if (!m_accounts.TryGetValue(name, out a))
            {
                a = new Account { UserId = ++m_nextUser, Name = name, Password = password };
                m_accounts[name] = a;
                Program.Log("  new account " + name + " userID=" + a.UserId);
            }
            else if (a.Password != password)
            {
                Error(s, ErrorWrongPassword);
                return;
            }
            a.Token = Guid.NewGuid().ToString("N");
            s.Account = a;
            object res = ServerList(MID.Login_ResTokenLogin, a);
            Proto.Set(res, "account", a.Name);
            Proto.Set(res, "token", a.Token);
            Proto.Set(res, "userID", a.UserId);
            s.Send(res);
        }

        /// <summary>The server list; an entry's level is the account's highest character level there (0: never played).</summary>
        object ServerList(MID id, Account a)
        {
            object res = Proto.New(id);
            if (res == null) return null;
            foreach (int sid in ServerIds)
            {
                object info = Proto.Child(res, "serverlist");
                if (info == null) break;
                Proto.Set(info, "id", sid);
                Proto.Set(info, "name", "Server " + sid);
                Proto.Set(info, "zoneid", sid);
                Proto.Set(info, "state", sid == ServerIds.Last() ? 1 : 0); // 1: new
                Proto.Set(info, "newstate", sid == ServerIds.Last());
                Proto.Set(info, "recommend", sid == ServerIds.Last());
                Proto.Set(info, "openTime", (int)(DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 86400L * (ServerIds.Length - sid)));
                Proto.Set(info, "level", a == null ? 0 : a.Players.Where(p => p.ServerId == sid).Select(p => p.Level).DefaultIfEmpty(0).Max());
            }
            return res;
        }

        void SelectServer(Session s, object req)
        {
            if (s.Account == null) { Error(s, ErrorNoSuchPlayer); return; }
            int sid = (int)Proto.Long(req, "serverID");
            if (sid != 0) s.ServerId = sid;
            SendPlayerList(s);
        }

        void SendPlayerList(Session s)
        {
            object res = Proto.New(MID.ResPlayerList);
            foreach (Player p in s.Account.Players.Where(p => p.ServerId == s.ServerId))
                FillPlayerBase(Proto.Child(res, "playerlist"), p);
            Proto.Set(res, "userid", s.Account.UserId);
            Proto.Set(res, "beforeLoginJob", s.Account.LastJob);
            s.Send(res);
        }

        static void FillPlayerBase(object o, Player p)
        {
            if (o == null) return;
            Proto.Set(o, "id", p.Id);
            Proto.Set(o, "name", p.Name);
            Proto.Set(o, "job", p.Job);
            Proto.Set(o, "sex", p.Sex);
            Proto.Set(o, "level", p.Level);
            Proto.Set(o, "createTime", p.CreateTime);
        }

        void CreateCharacter(Session s, object req)
        {
            if (s.Account == null) { Error(s, ErrorNoSuchPlayer); return; }
            string name = Proto.Str(req, "name");
            if (name.Length == 0 || m_accounts.Values.Any(a => a.Players.Any(p => p.Name == name && p.ServerId == s.ServerId)))
            {
                Error(s, ErrorNameTaken);
                return;
            }
            var player = new Player
            {
                Id = ++m_nextPlayer, Name = name, Job = (int)Proto.Long(req, "job"), Sex = (int)Proto.Long(req, "sex"),
                ServerId = s.ServerId, MapId = StartMap, CreateTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
            };
            s.Account.Players.Add(player);
            s.Account.LastJob = player.Job;
            Program.Log("  created player " + player.Id + " " + name);
            // The list names the new character (the client reports a new id to the SDK), and the new character
            // enters at once (the client's ReceivePlayerInfoMsg ends its CreateRole step there).
            SendPlayerList(s);
            Select(s, player);
        }

        void DeletePlayer(Session s, object req)
        {
            long id = Proto.Long(req, "playerid");
            Player p = s.Account == null ? null : s.Account.Players.FirstOrDefault(x => x.Id == id);
            if (p != null) s.Account.Players.Remove(p);
            object res = Proto.New(MID.ResDeletePlayer);
            Proto.Set(res, "playerid", id);
            Proto.Set(res, "state", p != null ? 0 : 1);
            s.Send(res);
        }

        void SelectPlayer(Session s, object req)
        {
            if (((ReqSelectPlayerMessage)req).cancelWait) { CancelWait(s); return; }
            long id = Proto.Long(req, "playerid");
            Player p = s.Account == null ? null : s.Account.Players.FirstOrDefault(x => x.Id == id);
            if (p == null) { Error(s, ErrorNoSuchPlayer); return; }
            if (Proto.Long(req, "loginType") == 0 && Queue(s, () => Select(s, p))) return;
            Select(s, p);
        }

        void Select(Session s, Player p)
        {
            s.Player = p;
            s.Account.LastJob = p.Job;
            object res = Proto.New(MID.ResPlayerInfo);
            object attr = Proto.Child(res, "playerAttribute");
            FillPlayerBase(attr, p);
            Proto.Set(attr, "hp", 100 * p.Level);
            Proto.Set(attr, "maxHp", 100 * p.Level);
            Proto.Set(attr, "speed", 5);
            FillGrowth(attr, p);
            s.Send(res);
        }

        void GuideStep(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            int guide = (int)Proto.Long(req, "guideId");
            if (guide != 0 && !s.Player.GuideIds.Contains(guide)) s.Player.GuideIds.Add(guide);
            object res = Proto.New(MID.NoviceGuideListRes);
            Proto.Set(res, "guideIds", s.Player.GuideIds.ToList());
            s.Send(res);
        }

        void EnterMap(Session s)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            object res = Proto.New(MID.EnterMapRes);
            Proto.Set(res, "mapModelID", s.Player.MapId);
            object pos = Proto.Child(res, "position");
            Proto.Set(pos, "x", s.Player.X);
            Proto.Set(pos, "y", s.Player.Y);
            Proto.Set(pos, "z", s.Player.Z);
            // One line per map in this stand-in; the player is on it.
            Proto.Set(res, "line", 1);
            Proto.Set(Proto.Child(res, "lines"), "line", 1);
            s.Send(res);
            SendGoods(s);
            SendOpenFunctions(s);
            SendGrowthB(s);
            SendLifeSkills(s);
            SendEvents(s);
            SendPvp(s);
            SendModesB(s);
            EnterWorldA(s);
            SendPets(s);
            SendFunctionOpenList(s);
            SendGrowth(s);
        }

        /// <summary>The features open to the player: the OpenFunctionDef rows its level reaches.</summary>
        void SendOpenFunctions(Session s)
        {
            var res = new FunctionListResponse();
            res.ids.AddRange(Tables.Rows("OpenFunctionDef").Where(r => int.Parse(r["unLockLevel"]) <= s.Player.Level).Select(r => int.Parse(r["id"])));
            s.Send(res);
        }

        void EnterMapLoaded(Session s)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            s.Player.InMap = true;
            object res = Proto.New(MID.EnterMapLoadFinshRes);
            Proto.Set(res, "mapId", s.Player.MapId);
            s.Send(res);
            SendMapThings(s);
            DrawOpened(s);
            // The newcomer learns who is on the map; everyone else there learns of the newcomer.
            var others = OnMap(s.Player.MapId, s.Player.Copy).Where(o => o != s).ToList();
            if (others.Count > 0) s.Send(MapObjects(others.Select(o => o.Player)));
            foreach (Session o in others) o.Send(MapObjects(new[] { s.Player }));
            BattleMapLoaded(s);
            BotsOnMap(s);
        }

        static object MapObjects(IEnumerable<Player> players)
        {
            object res = Proto.New(MID.MapObjectEnterMapRes);
            foreach (Player p in players)
            {
                object mo = Proto.Child(res, "mapObjects");
                if (mo == null) break;
                Proto.Set(mo, "type", 1); // CharacterType.OtherPlayer
                Proto.Set(mo, "id", p.Id);
                Proto.Set(mo, "modelID", p.Job);
                object abs = Proto.Child(mo, "absInfo");
                object pos = Proto.Child(abs, "position");
                Proto.Set(pos, "x", p.X);
                Proto.Set(pos, "y", p.Y);
                Proto.Set(pos, "z", p.Z);
                object person = Proto.Child(mo, "person");
                Proto.Set(person, "name", p.Name);
                Proto.Set(person, "level", p.Level);
                Proto.Set(person, "job", p.Job);
                Proto.Set(person, "sex", p.Sex);
            }
            return res;
        }

        void LoginOut(Session s, object req)
        {
            LeaveMap(s);
            s.Player = null;
            // Type 2 goes back to role choice, which the answer starts (the client then asks for its roles); type 1 leaves
            // the account, and the client's own log-out goes to the login page.
            if (Proto.Long(req, "type") == 2) s.Send(Proto.New(MID.Login_ResLoginOutGame));
        }

        void Notice(Session s, object req)
        {
            string channel = Proto.Long(req, "channelId").ToString();
            object res = Proto.New(MID.ResNotice);
            foreach (string[] n in Notices.Where(n => n[0] == "0" || n[0] == channel))
            {
                object notice = Proto.Child(res, "notices");
                Proto.Set(notice, "title", n[1]);
                Proto.Set(notice, "content", n[2]);
            }
            s.Send(res);
        }

        void RandomUserName(Session s)
        {
            string name;
            do name = "user" + new Random().Next(100000, 999999); while (m_accounts.ContainsKey(name));
            object res = Proto.New(MID.ResRandomUserName);
            Proto.Set(res, "username", name);
            s.Send(res);
        }
    }
}
