// Stand-in game server: the social jobs between players (chat, mail, friends, mentor and apprentice, team).
// Each request is answered from what it carries and from the state kept here; what one player does to another
// (a private line, an invitation, an application) is handed on to the other's session as the messages its
// handlers read.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using ProtoMessage;

namespace GameServer
{
    public partial class Player
    {
        /// <summary>The players this one chatted with, the latest first.</summary>
        public readonly List<long> RecentIds = new List<long>();
        public Team Team;
        public readonly List<Mail> Mails = new List<Mail>();
        /// <summary>Contact groups: 1 friends, 2 blacklist, 3 enemies, then the player's own groups.</summary>
        public readonly Dictionary<long, FriendGroup> Groups = new Dictionary<long, FriendGroup>
        {
            { 1, new FriendGroup() }, { 2, new FriendGroup() }, { 3, new FriendGroup() },
        };
        /// <summary>The players who asked to be this one's friend.</summary>
        public readonly List<long> ApplyIds = new List<long>();
        /// <summary>The players this one killed, once a kill.</summary>
        public readonly List<long> Kills = new List<long>();
        /// <summary>The player's master or apprentice, and which of the two this player is.</summary>
        public Player Mentor;
        public bool IsMaster;
        /// <summary>The mentor declaration, and the players this one called (1: as a master, 2: as an apprentice).</summary>
        public string Motto = string.Empty;
        public readonly HashSet<KeyValuePair<int, long>> Calls = new HashSet<KeyValuePair<int, long>>();
        /// <summary>The bond waiting for the apprentice's answer: its master and its apprentice.</summary>
        public Player BondMaster, BondApprentice;
        /// <summary>Whether the player looks for a team by matching, and follows the captain.</summary>
        public bool Matching, Following;
        /// <summary>The captain whose invitation waits for this player's answer.</summary>
        public Player InvitedBy;

        public bool IsFriend(long id)
        {
            return Groups.Any(g => g.Key != 2 && g.Key != 3 && g.Value.Ids.Contains(id));
        }
    }

    public class FriendGroup
    {
        public string Name = string.Empty;
        public readonly List<long> Ids = new List<long>();
    }

    public class Team
    {
        public long Id;
        public Player Captain;
        public int Target, MinLevel, MaxLevel, TeamLevel, TeamPower;
        public bool AutoAgree, Matching;
        public readonly List<Player> Members = new List<Player>();
        /// <summary>The players who asked to join, for the captain to accept.</summary>
        public readonly List<Player> Candidates = new List<Player>();
    }

    public partial class World
    {
        /// <summary>The session of the player with this id, or null when that player is not in the game.</summary>
        Session SessionOf(long playerId)
        {
            return m_sessions.FirstOrDefault(o => o.Player != null && o.Player.Id == playerId);
        }

        /// <summary>A character of any account, in the game or not.</summary>
        Player PlayerOf(long playerId)
        {
            return m_accounts.Values.SelectMany(a => a.Players).FirstOrDefault(p => p.Id == playerId);
        }

        static PersonInfo Person(Player p)
        {
            return new PersonInfo { id = p.Id, name = p.Name, level = p.Level, job = p.Job, sex = p.Sex };
        }

        static void Recent(Player p, long other)
        {
            p.RecentIds.Remove(other);
            p.RecentIds.Insert(0, other);
        }

        // ---- Mail (job 20) ----

        const int MailCapacity = 100;
        long m_nextMail = 7000000;

        /// <summary>Sends a player a mail from the game: its attachments ("id,count;id,count", the reward cells of
        /// the tables) wait in it until the player collects them. A player in the game learns of it at once.</summary>
        public void Mail(Player p, string title, string text, string goods = null)
        {
            var mail = new Mail { mailID = ++m_nextMail, sendTime = Now(), title = title, content = text, sendName = "System" };
            foreach (string entry in (goods ?? "").Split(new[] { ';', '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] idCount = entry.Split(',', ':', '_');
                mail.goodsitem.Add(new ItemAttribute { modelId = int.Parse(idCount[0]), count = int.Parse(idCount[1]) });
            }
            mail.attachmentState = mail.goodsitem.Count > 0 ? 0 : 2; // 0 waiting, 1 collected, 2 none
            p.Mails.Add(mail);
            Session s = SessionOf(p.Id);
            if (s != null) SendMails(s);
        }

        void SendMails(Session s)
        {
            var res = new ResMailListMessage { number = MailCapacity };
            res.mailList.AddRange(s.Player.Mails);
            s.Send(res);
        }

        [Answers(MID.ReqMailList)]
        void MailList(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            SendMails(s);
        }

        /// <summary>Collects a mail's attachments into the player's goods.</summary>
        bool Collect(Session s, Mail mail)
        {
            if (mail.attachmentState != 0) return false;
            foreach (ItemAttribute goods in mail.goodsitem) Give(s, goods.modelId, goods.count, Goods_Channel.ChannelNone);
            mail.attachmentState = 1;
            mail.state = 1;
            return true;
        }

        /// <summary>One mail: 1 read, 2 collect its attachments, 3 delete.</summary>
        [Answers(MID.ReqModifyMail)]
        void ModifyMail(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var r = (ReqModifyMailMessage)req;
            Mail mail = s.Player.Mails.FirstOrDefault(m => m.mailID == r.targetID);
            bool done = mail != null;
            if (done && r.type == 1) mail.state = 1;
            else if (done && r.type == 2) done = Collect(s, mail);
            else if (done && r.type == 3) s.Player.Mails.Remove(mail);
            s.Send(new ResModifyMailMessage { status = done ? 1 : 0, targetID = r.targetID, type = r.type });
        }

        [Answers(MID.ReqCollectionMail)]
        void CollectAllMail(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            int collected = s.Player.Mails.Count(m => Collect(s, m));
            s.Send(new ResCollectionMailMessage { status = collected > 0 ? 1 : 0 });
            SendMails(s);
        }

        /// <summary>Deletes every read mail whose attachments are collected or that has none.</summary>
        [Answers(MID.ReqDeleteMail)]
        void DeleteAllMail(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            int deleted = s.Player.Mails.RemoveAll(m => m.state == 1 && m.attachmentState != 0);
            s.Send(new ResDeleteMailMessage { status = deleted > 0 ? 1 : 0 });
            SendMails(s);
        }

        // ---- Friends (job 21) ----

        Friends Friend(Player p, Player viewer)
        {
            return new Friends
            {
                playerId = p.Id, userNickName = p.Name, job = p.Job, sex = p.Sex, level = p.Level, online_state = SessionOf(p.Id) != null,
                mapId = p.MapId, relationship = viewer.Mentor == p ? (viewer.IsMaster ? 2 : 1) : 0,
                killNum = viewer.Kills.Count(id => id == p.Id), beKilledNum = p.Kills.Count(id => id == viewer.Id), hatred = p.Kills.Count(id => id == viewer.Id),
            };
        }

        List<Friends> Friends(IEnumerable<long> ids, Player viewer)
        {
            return ids.Select(PlayerOf).Where(p => p != null).Select(p => Friend(p, viewer)).ToList();
        }

        void SendContacts(Player p)
        {
            Session s = SessionOf(p.Id);
            if (s == null) return;
            var res = new ResFriendsContactsMessage();
            foreach (var g in p.Groups)
            {
                var contact = new FriendsContacts { groupID = g.Key, groupingName = g.Value.Name };
                contact.friendsList.AddRange(Friends(g.Value.Ids, p));
                res.FriendsContactsList.Add(contact);
            }
            s.Send(res);
        }

        void SendApplies(Player p)
        {
            Session s = SessionOf(p.Id);
            if (s == null) return;
            var res = new ResFriendsApplyMessage();
            res.applyList.AddRange(Friends(p.ApplyIds, p));
            s.Send(res);
        }

        [Answers(MID.ReqFriendsContacts)]
        void Contacts(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            SendContacts(s.Player);
        }

        [Answers(MID.ReqFriendsApply)]
        void Applies(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            SendApplies(s.Player);
        }

        [Answers(MID.ReqRecentContacts)]
        void RecentContacts(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var res = new ResRecentContactsMessage();
            res.recentcontactList.AddRange(Friends(s.Player.RecentIds, s.Player));
            s.Send(res);
        }

        /// <summary>Starts a private chat: the other player joins the recent contacts.</summary>
        [Answers(MID.ReqFriendsAddLate)]
        void AddRecent(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            long id = ((ReqFriendsAddLateMessage)req).targetPlayerId;
            bool known = PlayerOf(id) != null && id != s.Player.Id;
            if (known) Recent(s.Player, id);
            s.Send(new ResFriendsAddLateMessage { targetPlayerId = id, status = known ? 1 : 2 });
        }

        /// <summary>The characters whose name holds the searched text, the searcher left out.</summary>
        [Answers(MID.ReqSearchPlayer)]
        void SearchPlayer(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            string name = ((ReqSearchPlayerMessage)req).searchName;
            var res = new ResSearchPlayerMessage();
            res.playerList.AddRange(m_accounts.Values.SelectMany(a => a.Players)
                .Where(p => p != s.Player && name.Length > 0 && p.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                .Select(p => Friend(p, s.Player)));
            s.Send(res);
        }

        /// <summary>Players to suggest: the others in the game who are not friends yet.</summary>
        [Answers(MID.ReqSearchPlayerShortCut)]
        void SuggestPlayers(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var res = new ResSearchPlayerShortCutMessage();
            res.playerList.AddRange(m_sessions.Where(o => o.Player != null && o.Player != s.Player && !s.Player.IsFriend(o.Player.Id))
                .Select(o => Friend(o.Player, s.Player)));
            s.Send(res);
        }

        static void Unfriend(Player p, long id)
        {
            foreach (FriendGroup g in p.Groups.Values) g.Ids.Remove(id);
        }

        static void Befriend(Player a, Player b)
        {
            a.ApplyIds.Remove(b.Id);
            b.ApplyIds.Remove(a.Id);
            if (!a.IsFriend(b.Id)) { Unfriend(a, b.Id); a.Groups[1].Ids.Add(b.Id); }
            if (!b.IsFriend(a.Id)) { Unfriend(b, a.Id); b.Groups[1].Ids.Add(a.Id); }
        }

        /// <summary>1 ask to be friends, 2 accept an application, 5 refuse it, 6 accept all, 7 refuse all, 3 delete a
        /// friend, 4 put a player on the blacklist. The other side learns of what concerns it.</summary>
        [Answers(MID.ReqFriendsOperation)]
        void FriendsOperation(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var r = (ReqFriendsOperationMessage)req;
            Player me = s.Player, other = PlayerOf(r.targetPlayerId);
            var touched = new List<Player> { me };
            bool done = true;
            switch (r.type)
            {
                case 1:
                    done = other != null && other != me && !me.IsFriend(other.Id);
                    if (done && !other.ApplyIds.Contains(me.Id))
                    {
                        other.ApplyIds.Add(me.Id);
                        Session o = SessionOf(other.Id);
                        if (o != null) { SendApplies(other); o.Send(new ResFeriendsNoticeMessage()); }
                    }
                    break;
                case 2: case 6:
                    foreach (Player applicant in (r.type == 2 ? new[] { other } : me.ApplyIds.Select(PlayerOf).ToArray()).Where(a => a != null && me.ApplyIds.Contains(a.Id)))
                    {
                        Befriend(me, applicant);
                        touched.Add(applicant);
                        Session o = SessionOf(applicant.Id);
                        if (o != null) o.Send(new ResAgreeFeriendsNoticeMessage { targetPlayer = Friend(me, applicant) });
                    }
                    break;
                case 5: me.ApplyIds.Remove(r.targetPlayerId); break;
                case 7: me.ApplyIds.Clear(); break;
                case 3:
                    done = other != null;
                    if (done) { Unfriend(me, other.Id); Unfriend(other, me.Id); touched.Add(other); }
                    break;
                case 4:
                    done = other != null && other != me;
                    if (done) { Unfriend(me, other.Id); me.Groups[2].Ids.Add(other.Id); }
                    break;
                default: done = false; break;
            }
            s.Send(new ResFriendsOperationMessage { type = r.type, status = done ? 1 : 0 });
            foreach (Player p in touched.Distinct()) { SendContacts(p); SendApplies(p); }
        }

        /// <summary>A new group of the player's own; the chosen friends move into it.</summary>
        [Answers(MID.ReqAddFeriendsGroup)]
        void AddFriendGroup(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var r = (ReqAddFeriendsGroupMessage)req;
            var group = new FriendGroup { Name = r.groupName };
            foreach (long id in r.playerId.Where(s.Player.IsFriend)) { Unfriend(s.Player, id); group.Ids.Add(id); }
            s.Player.Groups[Math.Max(3, s.Player.Groups.Keys.Max()) + 1] = group;
            s.Send(new ResAddFeriendsGroupMessage());
            SendContacts(s.Player);
        }

        [Answers(MID.ReqUpdateFeriendsGroup)]
        void UpdateFriendGroup(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var r = (ReqUpdateFeriendsGroupMessage)req;
            FriendGroup group;
            if (r.moveGroupID > 3 && s.Player.Groups.TryGetValue(r.moveGroupID, out group))
            {
                foreach (long id in r.reducePlayerId.Where(group.Ids.Contains)) { group.Ids.Remove(id); s.Player.Groups[1].Ids.Add(id); }
                foreach (long id in r.newPlayerId.Where(s.Player.IsFriend)) { Unfriend(s.Player, id); group.Ids.Add(id); }
                if (r.groupName.Length > 0) group.Name = r.groupName;
            }
            s.Send(new ResUpdateFeriendsGroupMessage());
            SendContacts(s.Player);
        }

        /// <summary>Deletes one of the player's own groups; its members go back to the friends group.</summary>
        [Answers(MID.ReqDelFeriendsGroup)]
        void DeleteFriendGroup(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            long id = ((ReqDelFeriendsGroupMessage)req).moveGroupID;
            FriendGroup group;
            if (id > 3 && s.Player.Groups.TryGetValue(id, out group))
            {
                s.Player.Groups[1].Ids.AddRange(group.Ids);
                s.Player.Groups.Remove(id);
            }
            s.Send(new ResDelFeriendsGroupMessage { moveGroupID = id });
            SendContacts(s.Player);
        }

        /// <summary>Where an enemy is: its map and position, found for five minutes.</summary>
        [Answers(MID.ReqEnemyExplore)]
        void EnemyExplore(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            Player enemy = PlayerOf(((ReqEnemyExploreMessage)req).targetPlayerId);
            if (enemy == null) { Error(s, ErrorNoSuchPlayer); return; }
            var res = new ResEnemyExploreMessage { targetPlayerId = enemy.Id, mapId = enemy.MapId, enemyExploreTime = Now() + 5 * 60 * 1000 };
            Proto.Set(Proto.Child(res, "position"), "x", enemy.X);
            Proto.Set(Proto.Get(res, "position"), "z", enemy.Z);
            s.Send(res);
        }

        /// <summary>Revenge can be taken on an enemy who is in the game.</summary>
        [Answers(MID.ReqIsRevenge)]
        void IsRevenge(Session s, object req)
        {
            long id = ((ReqIsRevengeMessage)req).targetPlayerId;
            s.Send(new ResIsRevengeMessage { targetPlayerId = id, status = SessionOf(id) != null });
        }

        /// <summary>Clearing the hatred ends the enmity: the enemy leaves the list.</summary>
        [Answers(MID.ReqClearHatred)]
        void ClearHatred(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            s.Player.Groups[3].Ids.Remove(((ReqClearHatredMessage)req).targetPlayerId);
            SendContacts(s.Player);
        }

        // ---- Mentor and apprentice (job 22) ----

        /// <summary>The level an apprentice reaches to graduate (MentorConditionDef row 50001).</summary>
        const int MentorCondition = 50001;

        Mentor MentorInfo(Player p, int callType = 0, Player caller = null)
        {
            return new Mentor
            {
                pid = p.Id, pname = p.Name, job = p.Job, sex = p.Sex, level = p.Level, declaration = p.Motto, isLogin = SessionOf(p.Id) != null,
                callResult = caller != null && caller.Calls.Contains(new KeyValuePair<int, long>(callType, p.Id)) ? 1 : 0,
            };
        }

        /// <summary>The mentor page: the partner's page when bonded (3: my master, 6: my apprentice), else the start page
        /// of a player who may take an apprentice (4; the stand-in sets no level for it).</summary>
        void SendMentor(Player p)
        {
            Session s = SessionOf(p.Id);
            if (s == null) return;
            var res = new MentorgRespons { type = 4, motto = p.Motto };
            if (p.Mentor != null)
            {
                Player apprentice = p.IsMaster ? p.Mentor : p;
                res.type = p.IsMaster ? 6 : 3;
                res.alreadyMentor = new AlreadyMentor { Mentor = MentorInfo(p.Mentor), remainingExp = 1000 };
                int total = int.Parse(Tables.Row("MentorConditionDef", MentorCondition)["targetCount"]);
                res.alreadyMentor.conditionList.Add(new Condition { cid = MentorCondition, alreadyCount = Math.Min(apprentice.Level, total), totalCount = total });
            }
            s.Send(res);
        }

        [Answers(MID.MentorgReq)]
        void MentorPage(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            SendMentor(s.Player);
        }

        /// <summary>The players to call as masters (1) or apprentices (2): every other character without a bond.</summary>
        [Answers(MID.MentorgUpdateReq)]
        void MentorList(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            int type = ((MentorgUpdateRequest)req).type;
            var res = new MentorgUpdateRespons { type = type };
            res.mentorRecordList.AddRange(m_accounts.Values.SelectMany(a => a.Players).Where(p => p != s.Player && p.Mentor == null)
                .Select(p => MentorInfo(p, type, s.Player)));
            s.Send(res);
        }

        /// <summary>The mentor registration: the declaration is kept, and the page shows the candidates of the sex asked
        /// for (2: masters for an apprentice, 5: apprentices for a master).</summary>
        [Answers(MID.MentorgRegisterReq)]
        void MentorRegister(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var r = (MentorgRegisterRequest)req;
            s.Player.Motto = r.declaration;
            var res = new MentorgRespons { type = r.type == 1 ? 2 : 5, motto = r.declaration };
            res.mentorRecordList.AddRange(m_accounts.Values.SelectMany(a => a.Players)
                .Where(p => p != s.Player && p.Mentor == null && (r.expectSex == 0 || p.Sex == (int)r.expectSex)).Select(p => MentorInfo(p)));
            s.Send(res);
        }

        [Answers(MID.MentorgCommitMottoReq)]
        void MentorMotto(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            s.Player.Motto = ((MentorgCommitMottoRequest)req).motto;
            s.Send(new MentorgCommitMottoRespons { result = true });
        }

        /// <summary>Calls a listed player (type 1: to be my master, 2: to be my apprentice): the call's line reaches
        /// that player as a private chat, and the list shows the call made. A call to be one's apprentice is the
        /// invitation: both get the bond notice, which the apprentice answers.</summary>
        [Answers(MID.MentorgCallReq)]
        void MentorCall(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var r = (MentorgCallRequest)req;
            Player to = PlayerOf(r.targetPlayerId);
            if (to == null || to == s.Player) { Error(s, ErrorNoSuchPlayer); return; }
            s.Player.Calls.Add(new KeyValuePair<int, long>(r.type, to.Id));
            s.Send(new MentorgCallRespons { type = r.type, modifyMentor = MentorInfo(to, r.type, s.Player) });
            PrivateChat(s, new Chat_ReqPrivateChatMessage { chats = r.chats });
            if (r.type == 2 && s.Player.Mentor == null && to.Mentor == null) Bond(s.Player, to);
        }

        /// <summary>Contacting a candidate opens a private chat with that player.</summary>
        [Answers(MID.MentorgContactCheckReq)]
        void MentorContact(Session s, object req)
        {
            s.Send(new MentorgContactCheckRespons { targetPlayerId = ((MentorgContactCheckRequest)req).targetPlayerId });
        }

        /// <summary>At the mentor NPC a master (MentorgApprenticeReq) or an apprentice (MentorgApprenticeshipReq) asks to
        /// bond with the other member of a two-player team: both get the bond notice, which the apprentice confirms.</summary>
        [Answers(MID.MentorgApprenticeReq)]
        [Answers(MID.MentorgApprenticeshipReq)]
        void MentorBondAsk(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            Player other = s.Player.Team == null ? null : s.Player.Team.Members.FirstOrDefault(p => p != s.Player);
            if (other == null || s.Player.Team.Members.Count != 2 || s.Player.Mentor != null || other.Mentor != null) { Error(s, ErrorNoSuchPlayer); return; }
            bool master = req is MentorgApprenticeRequest;
            Bond(master ? s.Player : other, master ? other : s.Player);
        }

        /// <summary>Shows both players the bond notice, each from its own side.</summary>
        void Bond(Player master, Player apprentice)
        {
            foreach (Player p in new[] { master, apprentice })
            {
                p.BondMaster = master;
                p.BondApprentice = apprentice;
                Session o = SessionOf(p.Id);
                if (o != null) o.Send(new MentorgApprenticeNoticeRespons { master = MentorInfo(master), apprentice = MentorInfo(apprentice), isMentor = p == master });
            }
        }

        /// <summary>The apprentice's answer to the bond notice. Agreed, the two are bonded and each gets the bond gift
        /// (GlobalDef 31 for the master, 32 for the apprentice) by mail; either way both notices close and the master's call is answered. A notice with no bond waiting (answered
        /// already) just closes.</summary>
        [Answers(MID.MentorgConfirmApprenticeReq)]
        void MentorConfirm(Session s, object req)
        {
            if (s.Player == null) return;
            if (s.Player.BondMaster == null) { s.Send(new MentorgApprenticeCloseRespons()); return; }
            Player master = s.Player.BondMaster, apprentice = s.Player.BondApprentice;
            master.BondMaster = master.BondApprentice = apprentice.BondMaster = apprentice.BondApprentice = null;
            master.Calls.Remove(new KeyValuePair<int, long>(2, apprentice.Id));
            bool agreed = ((MentorgConfirmApprenticeRequest)req).isAgree && s.Player == apprentice && master.Mentor == null && apprentice.Mentor == null;
            if (agreed)
            {
                master.Mentor = apprentice;
                master.IsMaster = true;
                apprentice.Mentor = master;
                apprentice.IsMaster = false;
            }
            foreach (Player p in new[] { master, apprentice })
            {
                Session o = SessionOf(p.Id);
                if (o != null) o.Send(new MentorgApprenticeCloseRespons());
                if (!agreed) continue;
                Player partner = p.Mentor;
                string gift = MentorGift(p.IsMaster ? 31 : 32);
                Mail(p, "A new bond", string.Format(p.IsMaster ? "{0} became your apprentice. Here is your gift as a master." : "{0} became your master. Here is your gift as an apprentice.", partner.Name), gift);
                SendContacts(p);
            }
        }

        /// <summary>The bond gift of GlobalDef row 31 or 32 as goods "id,count;..." (the row's last '|' part, entries
        /// "x,goods id,count", as MentorManager.GetRewards reads it).</summary>
        static string MentorGift(int row)
        {
            string last = Tables.Row("GlobalDef", row)["value"].Split('|').Last();
            return string.Join(";", last.Split(';').Select(e => e.Split(',')).Select(e => e[1] + "," + e[2]));
        }

        /// <summary>Either side breaks the bond; the other learns of it by mail.</summary>
        [Answers(MID.MentorgDisengagementReq)]
        void MentorBreak(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            Player partner = s.Player.Mentor;
            if (partner == null) { SendMentor(s.Player); return; }
            s.Player.Mentor = partner.Mentor = null;
            Mail(partner, "The bond is broken", string.Format("{0} broke the bond between master and apprentice.", s.Player.Name));
            foreach (Player p in new[] { s.Player, partner }) { SendMentor(p); SendContacts(p); }
        }

        // ---- Team (job 23) ----

        const int TeamSize = 5;
        readonly List<Team> m_teams = new List<Team>();
        long m_nextTeam = 100;

        RelationObject Relation(Player p)
        {
            return new RelationObject
            {
                mapModelId = p.MapId, id = p.Id, name = p.Name, job = p.Job, sex = p.Sex, level = p.Level,
                hp = 100 * p.Level, maxHp = 100 * p.Level, isOnline = SessionOf(p.Id) != null, circuit = 1,
                position = new Vector3 { x = p.X, y = p.Y, z = p.Z },
            };
        }

        TeamInfo Info(Team t)
        {
            var info = new TeamInfo { teamId = t.Id, captainId = t.Captain.Id, target = t.Target, minLevel = t.MinLevel, maxLevel = t.MaxLevel, isAutoAgree = t.AutoAgree, teamLevel = t.TeamLevel, teamPower = t.TeamPower };
            info.relationObjects.AddRange(t.Members.Select(Relation));
            info.relationObjects.AddRange(BotRelations(t));
            info.candidateObjects.AddRange(t.Candidates.Select(Relation));
            return info;
        }

        /// <summary>Every member learns the team as it is now.</summary>
        void SendTeam(Team t)
        {
            foreach (Player p in t.Members)
            {
                Session o = SessionOf(p.Id);
                if (o != null) o.Send(new ResMyTeamInfoMessage { teamInfo = Info(t) });
            }
        }

        Team NewTeam(Player captain, int target, int minLevel, int maxLevel)
        {
            var t = new Team { Id = ++m_nextTeam, Captain = captain, Target = target, MinLevel = minLevel, MaxLevel = maxLevel };
            t.Members.Add(captain);
            captain.Team = t;
            m_teams.Add(t);
            return t;
        }

        /// <summary>A player joins a team with room; false when it is full or the player has a team.</summary>
        bool Join(Team t, Player p)
        {
            if (p.Team != null || t.Members.Count >= TeamSize) return false;
            t.Candidates.Remove(p);
            t.Members.Add(p);
            p.Team = t;
            p.Matching = false;
            p.InvitedBy = null;
            if (t.Members.Count >= TeamSize) t.Matching = false;
            SendTeam(t);
            return true;
        }

        /// <summary>A player leaves the team (by choice or kicked); the next member leads when the captain goes.</summary>
        void Leave(Team t, Player p)
        {
            t.Members.Remove(p);
            p.Team = null;
            p.Following = false;
            Session o = SessionOf(p.Id);
            if (o != null) o.Send(new ResQuitTeamMessage { teamId = t.Id, quitPlayerId = p.Id });
            if (t.Members.Count == 0) { m_teams.Remove(t); return; }
            if (t.Captain == p) t.Captain = t.Members[0];
            SendTeam(t);
        }

        /// <summary>1 creates a team led by the player; 2 sets its target, levels, automatic approval and the level and
        /// power it asks of members (the captain).</summary>
        [Answers(MID.ReqCreateOrganization)]
        void CreateTeam(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var r = (ReqCreateOrganizationMessage)req;
            Team t = s.Player.Team;
            if (r.reqType == 1 && t == null) t = NewTeam(s.Player, r.target, r.minLevel, r.maxLevel);
            else if (r.reqType == 2 && t != null && t.Captain == s.Player)
            {
                t.Target = r.target;
                t.MinLevel = r.minLevel;
                t.MaxLevel = r.maxLevel;
                t.AutoAgree = r.isAutoAgree;
                t.TeamLevel = r.teamLevel;
                t.TeamPower = r.teamPower;
            }
            if (t != null) SendTeam(t);
        }

        /// <summary>The teams of the game, of one target when one is asked for (0 is any target).</summary>
        [Answers(MID.ReqTeamInfo)]
        void TeamList(Session s, object req)
        {
            var r = (ReqTeamInfoMessage)req;
            var res = new ResTeamInfoMessage();
            res.teamInfo.AddRange(m_teams.Where(t => r.reqType == 0 || r.target == 0 || t.Target == r.target).Select(Info));
            s.Send(res);
        }

        /// <summary>Asks to join a team: joined at once where the captain approves automatically, else the captain
        /// finds the player among the applicants.</summary>
        [Answers(MID.ReqApplyJoinTeam)]
        void ApplyJoinTeam(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            Team t = m_teams.FirstOrDefault(x => x.Id == ((ReqApplyJoinTeamMessage)req).teamId);
            if (t == null || s.Player.Team != null) { Error(s, ErrorNoSuchPlayer); return; }
            if (t.AutoAgree) { Join(t, s.Player); return; }
            if (!t.Candidates.Contains(s.Player)) t.Candidates.Add(s.Player);
            SendTeam(t);
        }

        /// <summary>The captain takes an applicant in (1) or clears the applicants (2).</summary>
        [Answers(MID.ReqAcceptJoinTeam)]
        void AcceptJoinTeam(Session s, object req)
        {
            var r = (ReqAcceptJoinTeamMessage)req;
            Team t = s.Player == null ? null : s.Player.Team;
            if (t == null || t.Captain != s.Player) { Error(s, ErrorNoSuchPlayer); return; }
            Player p = t.Candidates.FirstOrDefault(c => c.Id == r.playerid);
            if (r.reqType == 2) { t.Candidates.Clear(); SendTeam(t); }
            else if (p != null && !Join(t, p)) { t.Candidates.Remove(p); SendTeam(t); }
        }

        /// <summary>Invites players into the inviter's team (made for the occasion when there is none): each sees the
        /// invitation and answers it.</summary>
        [Answers(MID.ReqInviteTeam)]
        void InviteTeam(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            Team t = s.Player.Team ?? NewTeam(s.Player, 0, 1, GameLevelCap());
            if (t.Members.Count == 1) SendTeam(t);
            foreach (long id in ((ReqInviteTeamMessage)req).playerid)
            {
                Player p = PlayerOf(id);
                Session o = SessionOf(id);
                if (p == null || o == null || p.Team != null) continue;
                p.InvitedBy = s.Player;
                o.Send(new ResInviteTeamMessage { inviteObject = Relation(s.Player), target = t.Target, minLevel = t.MinLevel, maxLevel = t.MaxLevel });
            }
        }

        static int GameLevelCap()
        {
            Dictionary<string, string> row = Tables.Row("GlobalDef", 110);
            return row == null ? 100 : int.Parse(row["value"]);
        }

        /// <summary>The answer to an invitation: 1 joins the inviter's team, 2 declines (the countdown's end too).</summary>
        [Answers(MID.ReqConsentJoinTeam)]
        void ConsentJoinTeam(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var r = (ReqConsentJoinTeamMessage)req;
            Player inviter = s.Player.InvitedBy;
            s.Player.InvitedBy = null;
            if (r.reqType != 1 || inviter == null || inviter.Id != r.playerid) return;
            Join(inviter.Team ?? NewTeam(inviter, 0, 1, GameLevelCap()), s.Player);
        }

        [Answers(MID.ReqQuitTeam)]
        void QuitTeam(Session s, object req)
        {
            if (s.Player == null || s.Player.Team == null) { Error(s, ErrorNoSuchPlayer); return; }
            Leave(s.Player.Team, s.Player);
        }

        [Answers(MID.ReqKickOutTeam)]
        void KickOutTeam(Session s, object req)
        {
            Team t = s.Player == null ? null : s.Player.Team;
            Player p = t == null ? null : t.Members.FirstOrDefault(m => m.Id == ((ReqKickOutTeamMessage)req).playerid);
            if (p == null || t.Captain != s.Player || p == s.Player) { Error(s, ErrorNoSuchPlayer); return; }
            Leave(t, p);
        }

        [Answers(MID.ReqCaptainChange)]
        void CaptainChange(Session s, object req)
        {
            Team t = s.Player == null ? null : s.Player.Team;
            Player p = t == null ? null : t.Members.FirstOrDefault(m => m.Id == ((ReqCaptainChangeMessage)req).playerid);
            if (p == null || t.Captain != s.Player) { Error(s, ErrorNoSuchPlayer); return; }
            t.Captain = p;
            SendTeam(t);
        }

        /// <summary>A member asks the captain for the lead (ReqApplyTeam); the captain's answer (1 agrees) hands it over.</summary>
        [Answers(MID.ReqApplyTeam)]
        void ApplyCaptain(Session s, object req)
        {
            Team t = s.Player == null ? null : s.Player.Team;
            if (t == null) return;
            Session o = SessionOf(t.Captain.Id);
            if (o != null) o.Send(new ResApplyTeamMessage { captainId = t.Captain.Id, applyId = s.Player.Id });
        }

        [Answers(MID.ReqAffirmApplyTeam)]
        void AffirmCaptain(Session s, object req)
        {
            var r = (ReqAffirmApplyTeamMessage)req;
            Team t = s.Player == null ? null : s.Player.Team;
            Player p = t == null ? null : t.Members.FirstOrDefault(m => m.Id == r.applyId);
            if (p == null || t.Captain != s.Player || r.type != 1) return;
            t.Captain = p;
            SendTeam(t);
        }

        /// <summary>Who is near (on the player's map): the teams there (1) or the players without a team (2).</summary>
        [Answers(MID.ReqNearbyList)]
        void NearbyList(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var near = m_sessions.Where(o => o.Player != null && o.Player != s.Player && o.Player.InMap && o.Player.MapId == s.Player.MapId).Select(o => o.Player).ToList();
            var res = new ResNearbyListMessage();
            res.teamId.AddRange(near.Where(p => p.Team != null && p.Team != s.Player.Team).Select(p => p.Team.Id).Distinct());
            res.playerid.AddRange(near.Where(p => p.Team == null).Select(Relation));
            s.Send(res);
        }

        /// <summary>Matching on (1) or off (2), for a team (1, the captain) or a player (2). A player matching and a
        /// team matching for the same target (0: any) meet: the player joins the team.</summary>
        [Answers(MID.ReqAutoMapping)]
        void AutoMapping(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var r = (ReqAutoMappingMessage)req;
            bool on = r.mappingType == 1;
            Team team = s.Player.Team;
            if (r.reqType == 1 && team != null && team.Captain == s.Player) team.Matching = on && team.Members.Count < TeamSize;
            else if (r.reqType == 2) s.Player.Matching = on && team == null;
            s.Send(new ResAutoMappingMessage { reqType = r.reqType, teamId = team == null ? 0 : team.Id, mappingType = r.mappingType, playerid = s.Player.Id });
            foreach (Team t in m_teams.Where(t => t.Matching).ToList())
                foreach (Player p in m_sessions.Select(o => o.Player).Where(p => p != null && p.Matching && (t.Target == 0 || r.target == 0 || t.Target == r.target)).ToList())
                    if (Join(t, p))
                    {
                        Session o = SessionOf(p.Id);
                        if (o != null) o.Send(new ResAutoMappingMessage { reqType = 2, mappingType = 2, playerid = p.Id });
                    }
        }

        /// <summary>The members' state for the team list beside the map.</summary>
        [Answers(MID.ReqUpdateTeamState)]
        void TeamState(Session s, object req)
        {
            Team t = s.Player == null ? null : s.Player.Team;
            var res = new ResUpdateTeamStateMessage();
            if (t != null) res.relationObjects.AddRange(t.Members.Select(Relation));
            s.Send(res);
        }

        /// <summary>The captain calls the members (1: all, 2: one) to follow.</summary>
        [Answers(MID.ReqInformMemberFollow)]
        void InformFollow(Session s, object req)
        {
            var r = (ReqInformMemberFollowMessage)req;
            Team t = s.Player == null ? null : s.Player.Team;
            if (t == null || t.Captain != s.Player) return;
            foreach (Player p in t.Members.Where(m => m != s.Player && (r.informType != 2 || m.Id == r.inviteObject)))
            {
                Session o = SessionOf(p.Id);
                if (o != null) o.Send(new ResInformMemberFollowMessage { teamId = t.Id, informType = r.informType, inviteObject = r.inviteObject });
            }
        }

        /// <summary>A member starts (1) or stops (0) following the captain.</summary>
        [Answers(MID.ReqCancelFollow)]
        void Follow(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            int state = ((ReqCancelFollowMessage)req).followState;
            s.Player.Following = state == 1 && s.Player.Team != null && s.Player.Team.Captain != s.Player;
            s.Send(new ResCancelFollowMessage { followState = s.Player.Following ? 1 : 0 });
        }

        // ---- Chat (job 19) ----

        /// <summary>A channel line: the team hears TEAM, the map hears CURRENT, the guild hears its channels (SECRET
        /// and its recruit line), everyone in the game hears the rest (a team's recruit shout too). A horn line is a LABA line
        /// of the normal horn kind, and costs one horn (goods 3002001, as the client counts them).</summary>
        [Answers(MID.Chat_ReqChat)]
        void Chat(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            var r = (Chat_ReqChatMessage)req;
            if (r.chatType == Protos_ChatType.LABA && !Take(s, 3002001, 1)) { Error(s, ErrorNotEnough); return; }
            var res = new Chat_ResChatMessage
            {
                chatType = r.chatType, sender = Person(s.Player), content = r.content, json = r.json, voice = r.voice,
                isLaBa = r.isLaBa, labaType = r.chatType == Protos_ChatType.LABA ? 1 : 0,
            };
            res.goods.AddRange(r.goods);
            IEnumerable<Session> hearers = m_sessions.Where(o => o.Player != null && o.Player.InMap);
            if (r.chatType == Protos_ChatType.TEAM)
                hearers = hearers.Where(o => o == s || (s.Player.Team != null && s.Player.Team == o.Player.Team));
            else if (r.chatType == Protos_ChatType.SECRET || r.chatType == Protos_ChatType.SECRETRECRUIT)
                hearers = hearers.Where(o => o == s || (s.Player.Guild != null && s.Player.Guild == o.Player.Guild));
            else if (r.chatType == Protos_ChatType.CURRENT)
                hearers = hearers.Where(o => o.Player.MapId == s.Player.MapId);
            foreach (Session o in hearers.ToList()) o.Send(res);
        }

        /// <summary>A private line (the client's JSON: sendId, receiveId, content, goods "id,id"): both sides get it,
        /// with the linked goods read from the sender's bags, and each lands in the other's recent contacts.</summary>
        [Answers(MID.Chat_ReqPrivateChat)]
        void PrivateChat(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            string chats = ((Chat_ReqPrivateChatMessage)req).chats;
            JsonElement json = JsonDocument.Parse(chats).RootElement;
            Player to = PlayerOf(json.GetProperty("receiveId").GetInt64());
            if (to == null) { Error(s, ErrorNoSuchPlayer); return; }
            var info = new PrivateChatInfo { sender = Person(s.Player), receive = Person(to), chats = chats };
            foreach (string id in json.GetProperty("goods").GetString().Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                ItemAttribute item = s.Player.Item(long.Parse(id));
                if (item != null) info.goods.Add(new GoodsInfo { id = item.id, modelId = item.modelId });
            }
            var res = new Chat_ResPrivateChatMessage();
            res.chats.Add(info);
            Recent(s.Player, to.Id);
            Recent(to, s.Player.Id);
            s.Send(res);
            Session other = SessionOf(to.Id);
            if (other != null && other != s) other.Send(res);
        }

        /// <summary>A linked item, looked up in its owner's bags.</summary>
        [Answers(MID.BackPackViewItemReq)]
        void ViewItem(Session s, object req)
        {
            var r = (BackPackViewItemRequest)req;
            Player owner = PlayerOf(r.playerId);
            s.Send(new BackPackViewItemResponse { attribute = owner == null ? null : owner.Item(r.id) });
        }
    }
}
