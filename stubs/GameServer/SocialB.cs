// Stand-in game server: the social jobs of the second group (24-28): another player's profile, gear, report and duel;
// trade between two players; the guilds (list, create, apply and approve, invite, members, posts, rights, notice,
// emblem, quit and dissolve) and their development (donations, buildings, science, practice); the voice switches.
// Each answer is built from the request and the state kept here; what one player does to another (a duel or trade
// invitation, an application, an approval) is handed on to the other's session as the messages its handlers read.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class Player
    {
        // Job 24: who asked this player to a duel, and the duel the player is in.
        public long DuelInvitedBy;
        public Duel Duel;
        // Job 25: who asked this player to trade, and the trade the player is in.
        public long TradeInvitedBy;
        public Trade Trade;
        // Job 26: the player's guild, post there, when the player joined, and the contribution made.
        public Guild Guild;
        public GuildPost Post;
        public long GuildJoined;
        public int Contribute;
        // Job 27: the practice levels and experience (1 attack, 2 defence).
        public readonly Dictionary<int, GuildPractice> Practice = new Dictionary<int, GuildPractice>
        {
            { 1, new GuildPractice { level = 1 } }, { 2, new GuildPractice { level = 1 } },
        };
    }

    public class Duel
    {
        public long Id;
        public Player Inviter, Invited;
        public bool Over;
    }

    /// <summary>A trade between two players: each side's offer, whether it is locked and whether it is confirmed.</summary>
    public class Trade
    {
        public readonly Dictionary<Player, TradeP2PUpgradeObject> Offers = new Dictionary<Player, TradeP2PUpgradeObject>();
        public readonly HashSet<Player> Locked = new HashSet<Player>(), Confirmed = new HashSet<Player>();
        public Player Other(Player p) { return Offers.Keys.First(o => o != p); }
    }

    public class Guild
    {
        public long Id;
        public string Name, Icon, Declaration, Notice = string.Empty;
        public int Level = 1, Money, Wood, Stone, Bullion, ChatJurisdiction = 1;
        public readonly List<Player> Members = new List<Player>(), Applicants = new List<Player>();
        /// <summary>The rights of the leader and the vice leader, and the conditions to join without approval.</summary>
        public readonly ResGuildJurisdictionMessage Rights = new ResGuildJurisdictionMessage
        {
            wangGuildJurisdiction = new GuildJurisdiction { memberPost = 1, dissolve = true, check = true, promotionPost = true, kick = true, updateNotice = true, upGuildLevel = true, boss = true, automaticHelp = true, automaticTiren = true },
            deputyLeaderGuildJurisdiction = new GuildJurisdiction { memberPost = 2, check = true },
            automaticHelpCondition = new AutomaticHelpCondition { flag = 1, level = 1 },
            automaticTirenCondition = new AutomaticTirenCondition(),
            guildBoss = new GuildBoss(),
            guildChallengeSetting = new GuildChallengeSetting(),
        };
        /// <summary>The buildings: type -> its GuildarchitectureDef row (the row names the level).</summary>
        public readonly Dictionary<int, int> Buildings = new Dictionary<int, int>();
        /// <summary>The sciences: type -> level and experience.</summary>
        public readonly Dictionary<int, GuildScience> Science = new Dictionary<int, GuildScience>();
        /// <summary>The auction house: the guild's lots (price is the bid that marks a lot), who bid, and the deals.</summary>
        public readonly List<GuildAuctionItem> Lots = new List<GuildAuctionItem>();
        public readonly Dictionary<long, long> Bidders = new Dictionary<long, long>();
        public readonly List<GuildAuctionHouseDeal> Deals = new List<GuildAuctionHouseDeal>();
    }

    public partial class World
    {
        // Refusal codes (their LanguageDef rows): the player is not there; not allowed to the player's post; too few
        // goods or resources; the name is taken; the player is busy (already in a trade, a duel or a guild); the invited
        // player declined the trade.
        const int ErrorSocialAbsent = 100001, ErrorSocialPost = 100002, ErrorSocialCost = 100003, ErrorSocialName = 100004, ErrorSocialBusy = 100005, ErrorSocialDeclined = 100006;
        // How long a duel lasts (seconds): the client counts 120 down.
        const int DuelSeconds = 120;
        readonly List<Guild> m_guilds = new List<Guild>();
        readonly List<ReqReportPlayerMessage> m_reports = new List<ReqReportPlayerMessage>();
        long m_nextGuild = 1000, m_nextDuel;

        /// <summary>The session of the player with this id in the game, or null.</summary>
        Session OnlineSession(long playerId)
        {
            return m_sessions.FirstOrDefault(o => o.Player != null && o.Player.Id == playerId);
        }

        // ---- Job 24: another player's profile, gear, report, duel ----

        /// <summary>The profile of a player and the actions offered on it (the client keeps those its filter names).</summary>
        [Answers(MID.PersonPanelInfoReq)]
        void PersonPanelInfo(Session s, object req)
        {
            Session o = OnlineSession(((PersonPanelInfoRequest)req).playerId);
            var res = new PersonPanelInfoResponse { buttonType = new PersonButtonType() };
            if (o == null || s.Player == null) { s.Send(res); return; }
            Player p = o.Player;
            res.info = new PersonPanelInfo
            {
                sex = p.Sex, job = p.Job, level = p.Level, fight = p.Power, playerName = p.Name,
                guildId = p.Guild == null ? 0 : p.Guild.Id, guildName = p.Guild == null ? string.Empty : p.Guild.Name,
            };
            var types = new List<Person_Button_Type>
            {
                Person_Button_Type.Common_View_Equip, Person_Button_Type.Common_Send_Message,
                s.Player.IsFriend(p.Id) ? Person_Button_Type.Friend_Delete : Person_Button_Type.Friend_Add,
                Person_Button_Type.Deal_Target, Person_Button_Type.Common_Player_Report, Person_Button_Type.Duel_Target,
            };
            // The team actions follow the two players' teams: a player with no team is invited; the captain may
            // remove a member or hand him the lead.
            if (p.Team == null) types.Add(Person_Button_Type.Team_Join);
            else if (p.Team == s.Player.Team && p.Team.Captain == s.Player) types.AddRange(new[] { Person_Button_Type.Team_Ban, Person_Button_Type.Team_Leader_Change });
            if (s.Player.Guild != null && p.Guild == null) types.Add(Person_Button_Type.Guild_Invite);
            if (s.Player.Guild == null && p.Guild != null) types.Add(Person_Button_Type.Guild_Apply);
            res.buttonType.type.AddRange(types);
            s.Send(res);
        }

        /// <summary>An action on another player goes ahead while that player is in the game.</summary>
        [Answers(MID.PersonButtonTypeClickReq)]
        void PersonButtonClick(Session s, object req)
        {
            var r = (PersonButtonTypeClickRequest)req;
            s.Send(new PersonButtonTypeClickResponse { targetPlayerId = r.targetPlayerId, type = r.type, flag = OnlineSession(r.targetPlayerId) != null });
        }

        /// <summary>The gear another player wears.</summary>
        [Answers(MID.EquipmentViewReq)]
        void EquipmentView(Session s, object req)
        {
            Session o = OnlineSession(((EquipmentViewRequest)req).playerId);
            var res = new EquipmentViewResponse();
            if (o != null && o.Player.Worn != null)
                foreach (var w in o.Player.Worn)
                    res.equipment.Add(new Equipment { itemId = w.Value.id, playerId = o.Player.Id, modelId = w.Value.modelId, equipPosType = w.Key, equipmentAttr = w.Value.equipmentAttr });
            s.Send(res);
        }

        /// <summary>A report is kept (for the game masters); status 1 when the reported player exists.</summary>
        [Answers(MID.ReqReportPlayer)]
        void ReportPlayer(Session s, object req)
        {
            var r = (ReqReportPlayerMessage)req;
            bool known = m_accounts.Values.SelectMany(a => a.Players).Any(p => p.Id == r.targetPlayerId);
            if (known) m_reports.Add(r);
            Program.Log("  report on " + r.targetPlayerId + ": type " + r.type + " \"" + r.content + "\"");
            s.Send(new ResReportPlayerMessage { status = known ? 1 : 0 });
        }

        /// <summary>A duel invitation goes to the other player, who answers it.</summary>
        [Answers(MID.ReqDuel)]
        void DuelInvite(Session s, object req)
        {
            Session o = OnlineSession(((ReqDuelMessage)req).byInvitePersonID);
            if (o == null || o == s) { Error(s, ErrorSocialAbsent); return; }
            if (o.Player.Duel != null || s.Player.Duel != null) { Error(s, ErrorSocialBusy); return; }
            o.Player.DuelInvitedBy = s.Player.Id;
            o.Send(new ResDuelMessage { invitePersonID = s.Player.Id });
        }

        /// <summary>The invited player's answer: 1 starts the duel for both, anything else turns it down.</summary>
        [Answers(MID.ReqConsentDuel)]
        void DuelConsent(Session s, object req)
        {
            var r = (ReqConsentDuelMessage)req;
            Session o = OnlineSession(r.invitePersonID);
            if (o == null || s.Player.DuelInvitedBy != r.invitePersonID) { Error(s, ErrorSocialAbsent); return; }
            s.Player.DuelInvitedBy = 0;
            if (r.consentType != 1) return;
            var duel = new Duel { Id = ++m_nextDuel, Inviter = o.Player, Invited = s.Player };
            o.Player.Duel = s.Player.Duel = duel;
            var res = new ResConsentDuelMessage
            {
                duelID = duel.Id, duelTime = DuelSeconds * 1000L, duelStartTime = Now(), invitePersonID = o.Player.Id, byInvitePersonID = s.Player.Id,
            };
            s.Send(res);
            o.Send(res);
            // Time up: a draw (the countdown, then the duel's time).
            new System.Threading.Timer(_ => { lock (this) EndDuel(duel, null); }, null, (DuelSeconds + 4) * 1000, System.Threading.Timeout.Infinite);
        }

        /// <summary>A player who leaves the duel (out of its area) loses it.</summary>
        [Answers(MID.ReqDuelOver)]
        void DuelOver(Session s, object req)
        {
            Duel duel = s.Player.Duel;
            if (duel == null || duel.Id != ((ReqDuelOverMessage)req).duelID) return;
            EndDuel(duel, duel.Inviter == s.Player ? duel.Invited : duel.Inviter);
        }

        /// <summary>Ends a duel for both: the winner, or a draw (closeType 1) when none.</summary>
        void EndDuel(Duel duel, Player winner)
        {
            if (duel.Over) return;
            duel.Over = true;
            duel.Inviter.Duel = duel.Invited.Duel = null;
            var res = new ResDuelOverMessage { closeType = winner == null ? 1 : 0 };
            if (winner != null)
            {
                res.winSide = winner.Id;
                res.loseSide = winner == duel.Inviter ? duel.Invited.Id : duel.Inviter.Id;
            }
            foreach (Player p in new[] { duel.Inviter, duel.Invited })
            {
                Session o = OnlineSession(p.Id);
                if (o != null) o.Send(res);
            }
        }

        // ---- Job 25: trade ----

        static Friends TradeTarget(Player p)
        {
            return new Friends { playerId = p.Id, userNickName = p.Name, job = p.Job, sex = p.Sex, level = p.Level, online_state = true };
        }

        /// <summary>A trade invitation goes to the other player (the side button that answers it).</summary>
        [Answers(MID.TradeP2PInviteRequest)]
        void TradeInvite(Session s, object req)
        {
            Session o = OnlineSession(((ReqTradeP2PInvite)req).playerId);
            if (o == null || o == s) { Error(s, ErrorSocialAbsent); return; }
            if (o.Player.Trade != null || s.Player.Trade != null) { Error(s, ErrorSocialBusy); return; }
            o.Player.TradeInvitedBy = s.Player.Id;
            o.Send(new ResTradeP2PInviteTips { playerId = s.Player.Id, userNickName = s.Player.Name });
        }

        /// <summary>The invited player's answer: yes opens the trade for both, no is told to the inviter.</summary>
        [Answers(MID.TradeP2PInviteReplyRequest)]
        void TradeInviteReply(Session s, object req)
        {
            var r = (ReqTradeP2PInviteReply)req;
            Session o = OnlineSession(r.playerId);
            if (o == null || s.Player.TradeInvitedBy != r.playerId) { Error(s, ErrorSocialAbsent); return; }
            s.Player.TradeInvitedBy = 0;
            if (!r.replyType) { Error(o, ErrorSocialDeclined); return; }
            if (o.Player.Trade != null || s.Player.Trade != null) { Error(s, ErrorSocialBusy); return; }
            var trade = new Trade();
            trade.Offers[s.Player] = new TradeP2PUpgradeObject();
            trade.Offers[o.Player] = new TradeP2PUpgradeObject();
            s.Player.Trade = o.Player.Trade = trade;
            s.Send(new ResTradeP2PInvite { target = TradeTarget(o.Player) });
            o.Send(new ResTradeP2PInvite { target = TradeTarget(s.Player) });
        }

        /// <summary>Both sides' offers, with whether each is locked, to both players.</summary>
        void SendTrade(Trade trade)
        {
            var res = new ResTradeP2PBundle();
            foreach (var offer in trade.Offers)
            {
                var side = new TradeP2PObject { target = TradeTarget(offer.Key), gold = offer.Value.gold, silver = offer.Value.silver, online_state = trade.Locked.Contains(offer.Key) };
                foreach (TradeP2PGoods g in offer.Value.itemList)
                {
                    ItemAttribute item = offer.Key.Item(g.id);
                    if (item != null) side.itemList.Add(new ItemAttribute { id = item.id, modelId = item.modelId, count = g.num, playerId = offer.Key.Id, equipmentAttr = item.equipmentAttr });
                }
                res.objectList.Add(side);
            }
            foreach (Player p in trade.Offers.Keys)
            {
                Session o = OnlineSession(p.Id);
                if (o != null) o.Send(res);
            }
        }

        /// <summary>A side's offer (goods of its bag, gold and silver it holds) until that side locks it.</summary>
        [Answers(MID.TradeP2PListUpgradeRequest)]
        void TradeOffer(Session s, object req)
        {
            var r = (ReqTradeP2PListUpgrade)req;
            Trade trade = s.Player.Trade;
            if (trade == null || trade.Locked.Contains(s.Player)) return;
            TradeP2PUpgradeObject offer = r.objectList ?? new TradeP2PUpgradeObject();
            if (offer.itemList.Any(g => g.num <= 0 || s.Player.Item(g.id) == null || s.Player.Item(g.id).count < g.num)
                || offer.gold < 0 || offer.silver < 0 || s.Player.Count((int)Currency_Type.Gold) < offer.gold || s.Player.Count((int)Currency_Type.Silver) < offer.silver)
            {
                Error(s, ErrorSocialCost);
                return;
            }
            trade.Offers[s.Player] = offer;
            trade.Confirmed.Clear();
            if (r.flag) trade.Locked.Add(s.Player);
            if (r.flag) Program.Log("  " + s.Player.Name + " locks the trade");
            SendTrade(trade);
        }

        /// <summary>A side confirms once both are locked; when both have, each side's offer goes to the other and the trade closes.</summary>
        [Answers(MID.TradeP2PConfirmRequest)]
        void TradeConfirm(Session s, object req)
        {
            Trade trade = s.Player.Trade;
            if (trade == null || trade.Locked.Count < 2) return;
            trade.Confirmed.Add(s.Player);
            Program.Log("  " + s.Player.Name + " confirms the trade");
            if (trade.Confirmed.Count < 2) return;
            var sessions = trade.Offers.Keys.ToDictionary(p => p, p => OnlineSession(p.Id));
            foreach (var offer in trade.Offers)
            {
                Session from = sessions[offer.Key], to = sessions[trade.Other(offer.Key)];
                foreach (TradeP2PGoods g in offer.Value.itemList)
                {
                    ItemAttribute item = offer.Key.Item(g.id);
                    if (item == null || !TakeItem(from, g.id, g.num)) continue;
                    Give(to, item.modelId, g.num, Goods_Channel.ChannelNone);
                }
                if (offer.Value.gold > 0 && Take(from, (int)Currency_Type.Gold, offer.Value.gold)) Give(to, (int)Currency_Type.Gold, offer.Value.gold);
                if (offer.Value.silver > 0 && Take(from, (int)Currency_Type.Silver, offer.Value.silver)) Give(to, (int)Currency_Type.Silver, offer.Value.silver);
            }
            CloseTrade(trade);
        }

        /// <summary>Either side breaks the trade off: it closes for both.</summary>
        [Answers(MID.TradeP2PInterruptRequest)]
        void TradeInterrupt(Session s, object req)
        {
            if (s.Player.Trade != null) CloseTrade(s.Player.Trade);
        }

        void CloseTrade(Trade trade)
        {
            foreach (Player p in trade.Offers.Keys)
            {
                p.Trade = null;
                Session o = OnlineSession(p.Id);
                if (o != null) o.Send(new ResTradeP2PClose());
            }
        }

        // ---- Job 26: guild core ----

        static bool Leads(Player p) { return p.Guild != null && (p.Post == GuildPost.UNIONBADGE || p.Post == GuildPost.UNIONPROBADGE); }

        GuildEntity Entity(Guild g)
        {
            Player leader = g.Members.First(m => m.Post == GuildPost.UNIONBADGE);
            return new GuildEntity
            {
                guildEntutyId = g.Id, guildName = g.Name, guildIcon = g.Icon, declaration = g.Declaration, guildNotice = g.Notice,
                guildLevel = g.Level, guildBadgeName = leader.Name, guildBadgeLevel = leader.Level, guildPerson = g.Members.Count,
                guildPersonNumUp = GuildSeats(g), money = g.Money, wood = g.Wood, stone = g.Stone, bullion = g.Bullion, chatJurisdiction = g.ChatJurisdiction,
                challengeStatus = CityWarOn(g.Id) ? 2 : m_cityWar.Any(c => c.Id == g.Id) ? 1 : 0,
            };
        }

        /// <summary>The members a guild takes: ten a level of its first building (the guild's level).</summary>
        static int GuildSeats(Guild g) { return 10 * g.Level; }

        GuildMember Member(Player p)
        {
            return new GuildMember
            {
                member_id = p.Id, member_name = p.Name, member_post = p.Post, member_level = p.Level, member_job = p.Job, sex = p.Sex, member_fight = p.Power,
                contribute = p.Contribute, goIntoDay = (NowSeconds() - p.GuildJoined) / 86400, online_state = OnlineSession(p.Id) != null,
            };
        }

        /// <summary>The player's guild as the client keeps it (none: status false, no guild and no post).</summary>
        object MyGuild(Player p)
        {
            var res = new ResMyGuildMessage { status = p.Guild != null };
            if (p.Guild == null) return res;
            res.guildEntity = Entity(p.Guild);
            res.guildMember = Member(p);
            if (Leads(p)) res.auditList.AddRange(p.Guild.Applicants.Select(Member));
            return res;
        }

        /// <summary>Every member of the guild in the game learns the guild as it is now (and a player who left, that there is none),
        /// and his own guild name, emblem and post (the head's label).</summary>
        void GuildChanged(Guild g, params Player[] others)
        {
            foreach (Player p in g.Members.Concat(others))
            {
                Session o = OnlineSession(p.Id);
                if (o == null) continue;
                o.Send(MyGuild(p));
                o.Send(new ResPersonAttributeChangeMessage { personId = p.Id, ability = {
                    new AttributeChanged { type = (int)Property_Type.GuildName, value = p.Guild == null ? string.Empty : p.Guild.Name },
                    new AttributeChanged { type = (int)Property_Type.GuildIcon, value = p.Guild == null ? string.Empty : p.Guild.Icon },
                    new AttributeChanged { type = (int)Property_Type.guildPost, value1 = p.Guild == null ? 0 : (long)p.Post } } });
            }
        }

        void Join(Guild g, Player p)
        {
            foreach (Guild other in m_guilds) other.Applicants.Remove(p);
            p.Guild = g;
            p.Post = GuildPost.UNIONMEMBER;
            p.GuildJoined = NowSeconds();
            g.Members.Add(p);
            GuildChanged(g);
        }

        [Answers(MID.ReqMyGuild)]
        void MyGuildInfo(Session s, object req)
        {
            if (s.Player == null) { Error(s, ErrorNoSuchPlayer); return; }
            s.Send(MyGuild(s.Player));
        }

        /// <summary>The guilds, those whose name holds the text asked for.</summary>
        [Answers(MID.ReqGuildList)]
        void GuildList(Session s, object req)
        {
            string name = ((ReqGuildListMessage)req).guildName ?? string.Empty;
            var res = new ResGuildListMessage();
            res.guildEntitys.AddRange(m_guilds.Where(g => g.Name.Contains(name)).Select(g =>
            {
                GuildEntity e = Entity(g);
                e.isApply = g.Applicants.Contains(s.Player);
                return e;
            }));
            s.Send(res);
        }

        /// <summary>A new guild with the player as its leader, for its price (GlobalDef 28 "goods,count"); its buildings start at their first level.</summary>
        [Answers(MID.ReqGuildCreateGuild)]
        void CreateGuild(Session s, object req)
        {
            var r = (ReqCreateGuildMessage)req;
            if (s.Player.Guild != null) { Error(s, ErrorSocialBusy); return; }
            if (string.IsNullOrWhiteSpace(r.guildName) || m_guilds.Any(g => g.Name == r.guildName)) { Error(s, ErrorSocialName); s.Send(new ResCreateGuildMessage { status = 2 }); return; }
            if (!TakeAll(s, Tables.Row("GlobalDef", 28)["value"])) { Error(s, ErrorSocialCost); return; }
            var guild = new Guild { Id = ++m_nextGuild, Name = r.guildName, Icon = r.guildIcon, Declaration = r.declaration ?? string.Empty };
            foreach (var row in Tables.Rows("GuildarchitectureDef").Where(row => Cell(row, "level") == 1))
                guild.Buildings[Cell(row, "type")] = Cell(row, "id");
            foreach (var row in Tables.Rows("GuildscienceDef").Where(row => Cell(row, "level") == 1))
                guild.Science[Cell(row, "type")] = new GuildScience { type = Cell(row, "type"), level = 1 };
            foreach (int[] lot in GuildLots)
                guild.Lots.Add(new GuildAuctionItem { item = new ItemAttribute { id = ++m_nextItem, modelId = lot[0], count = lot[1] } });
            m_guilds.Add(guild);
            s.Player.Guild = guild;
            s.Player.Post = GuildPost.UNIONBADGE;
            s.Player.GuildJoined = NowSeconds();
            guild.Members.Add(s.Player);
            s.Send(new ResCreateGuildMessage { status = 1 });
            GuildChanged(guild);
        }

        /// <summary>An application to each guild asked for: joined at once where the guild lets in without approval
        /// (and the player meets its level), else waiting for its leaders, who learn of it.</summary>
        [Answers(MID.ReqJoinGuild)]
        void JoinGuild(Session s, object req)
        {
            var r = (ReqJoinGuildMessage)req;
            if (s.Player.Guild != null) { Error(s, ErrorSocialBusy); return; }
            foreach (Guild g in m_guilds.Where(g => r.guildId.Contains(g.Id)))
            {
                AutomaticHelpCondition auto = g.Rights.automaticHelpCondition;
                if (auto.flag == 2 && s.Player.Level >= auto.level && g.Members.Count < GuildSeats(g))
                {
                    Join(g, s.Player);
                    break;
                }
                if (!g.Applicants.Contains(s.Player)) g.Applicants.Add(s.Player);
                foreach (Player leader in g.Members.Where(Leads))
                {
                    Session o = OnlineSession(leader.Id);
                    if (o == null) continue;
                    var list = new ResAuditListGuildMessage();
                    list.auditList.AddRange(g.Applicants.Select(Member));
                    o.Send(list);
                }
            }
            s.Send(new ResJoinGuildMessage { status = 1 });
        }

        [Answers(MID.ReqGuildApply)]
        void GuildApplicants(Session s, object req)
        {
            var res = new ResAuditListGuildMessage();
            if (Leads(s.Player)) res.auditList.AddRange(s.Player.Guild.Applicants.Select(Member));
            s.Send(res);
        }

        /// <summary>A leader takes in or turns away an applicant; the applicant, if in the game, learns the guild.</summary>
        [Answers(MID.ReqAuditJoinGuild)]
        void AuditJoin(Session s, object req)
        {
            var r = (ReqAuditJoinGuildMessage)req;
            if (!Leads(s.Player)) { Error(s, ErrorSocialPost); return; }
            Guild g = s.Player.Guild;
            Player p = g.Applicants.FirstOrDefault(a => a.Id == r.playerId);
            if (p == null) { Error(s, ErrorSocialAbsent); return; }
            g.Applicants.Remove(p);
            bool taken = r.isAgree && p.Guild == null && g.Members.Count < GuildSeats(g);
            if (taken) Join(g, p);
            s.Send(new ResAuditJoinGuildMessage { status = taken || !r.isAgree ? 1 : 0 });
            GuildApplicants(s, null);
            if (taken) GuildMembers(s, null);
        }

        /// <summary>A leader's invitation goes to the other player; accepting it joins the inviter's guild.</summary>
        [Answers(MID.ReqGuildInvitation)]
        void GuildInvite(Session s, object req)
        {
            Session o = OnlineSession(((ReqGuildInvitationMessage)req).targetPlayerId);
            if (s.Player.Guild == null || o == null) { Error(s, ErrorSocialAbsent); return; }
            if (o.Player.Guild != null) { Error(s, ErrorSocialBusy); return; }
            o.Send(new ResGuildInvitationMessage { playerId = s.Player.Id, username = s.Player.Name, guildName = s.Player.Guild.Name });
        }

        [Answers(MID.ReqGuildAgreeInvite)]
        void GuildAgreeInvite(Session s, object req)
        {
            Session o = OnlineSession(((ReqGuildAgreeInviteMessage)req).targetPlayerId);
            if (o == null || o.Player.Guild == null) { Error(s, ErrorSocialAbsent); return; }
            if (s.Player.Guild != null) { Error(s, ErrorSocialBusy); return; }
            Join(o.Player.Guild, s.Player);
        }

        [Answers(MID.ReqGuildMemberList)]
        void GuildMembers(Session s, object req)
        {
            var res = new ResMemberListMessage();
            if (s.Player.Guild != null) res.members.AddRange(s.Player.Guild.Members.Select(Member));
            s.Send(res);
        }

        /// <summary>What the player may do to another member: leaders promote, demote, kick and hand over the lead.</summary>
        [Answers(MID.MemberPanelInfoReq)]
        void MemberPanelInfo(Session s, object req)
        {
            long id = ((MemberPanelInfoRequest)req).playerId;
            Player p = s.Player.Guild == null ? null : s.Player.Guild.Members.FirstOrDefault(m => m.Id == id);
            var res = new MemberPanelInfoResponse { playerId = id };
            if (p != null && p != s.Player)
            {
                res.type.AddRange(new[] { Person_Button_Type.Team_Join, Person_Button_Type.Friend_Add, Person_Button_Type.Common_Send_Message, Person_Button_Type.Common_View_Equip });
                if (s.Player.Post == GuildPost.UNIONBADGE)
                {
                    res.type.Add(p.Post == GuildPost.UNIONMEMBER ? Person_Button_Type.Up_Post : Person_Button_Type.Drop_Out);
                    res.type.AddRange(new[] { Person_Button_Type.Kick_Out, Person_Button_Type.TransferGuildBadge });
                }
                else if (s.Player.Post == GuildPost.UNIONPROBADGE && p.Post == GuildPost.UNIONMEMBER) res.type.Add(Person_Button_Type.Kick_Out);
            }
            s.Send(res);
        }

        /// <summary>The leader sets a member's post; making another the leader hands the lead over.</summary>
        [Answers(MID.ReqPostUpOrDown)]
        void PostChange(Session s, object req)
        {
            var r = (ReqPostUpOrDownMessage)req;
            Guild g = s.Player.Guild;
            Player p = g == null ? null : g.Members.FirstOrDefault(m => m.Id == r.playerId);
            if (p == null || p == s.Player) { Error(s, ErrorSocialAbsent); return; }
            if (s.Player.Post != GuildPost.UNIONBADGE) { Error(s, ErrorSocialPost); return; }
            if (r.post == GuildPost.UNIONBADGE) s.Player.Post = GuildPost.UNIONMEMBER;
            p.Post = r.post;
            s.Send(new ResPostUpOrDownMessage { status = 1 });
            GuildChanged(g);
            GuildMembers(s, null);
        }

        /// <summary>Quitting (player 0: oneself; the leader cannot) or kicking a member out (a leader above the member's post).</summary>
        [Answers(MID.ReqExitGuild)]
        void ExitGuild(Session s, object req)
        {
            long id = ((ReqExitGuildMessage)req).playerId;
            Guild g = s.Player.Guild;
            Player p = g == null ? null : id == 0 ? s.Player : g.Members.FirstOrDefault(m => m.Id == id);
            if (p == null) { Error(s, ErrorSocialAbsent); return; }
            if (p == s.Player ? p.Post == GuildPost.UNIONBADGE : !Leads(s.Player) || p.Post <= s.Player.Post) { Error(s, ErrorSocialPost); return; }
            g.Members.Remove(p);
            p.Guild = null;
            s.Send(new ResExitGuildMessage { status = 1 });
            Session o = OnlineSession(p.Id);
            if (o != null && p != s.Player) o.Send(new ResGuildDissMessage { type = 2 });
            GuildChanged(g, p);
            // The members left in the game get the list without the one who went (an open Members page).
            foreach (Player m in g.Members)
            {
                Session ms = OnlineSession(m.Id);
                if (ms != null) GuildMembers(ms, null);
            }
        }

        /// <summary>The leader dissolves the guild: every member is out, and those in the game are told.</summary>
        [Answers(MID.ReqDissolveGuild)]
        void DissolveGuild(Session s, object req)
        {
            Guild g = s.Player.Guild;
            if (g == null || s.Player.Post != GuildPost.UNIONBADGE) { Error(s, ErrorSocialPost); return; }
            m_guilds.Remove(g);
            Player[] members = g.Members.ToArray();
            g.Members.Clear();
            foreach (Player p in members) p.Guild = null;
            s.Send(new ResDissolveGuildMessage { status = 1 });
            foreach (Player p in members.Where(m => m != s.Player))
            {
                Session o = OnlineSession(p.Id);
                if (o != null) o.Send(new ResGuildDissMessage { type = 1 });
            }
            GuildChanged(g, members);
        }

        [Answers(MID.ReqGuildJurisdiction)]
        void GuildRights(Session s, object req)
        {
            if (s.Player.Guild != null) s.Send(s.Player.Guild.Rights);
        }

        /// <summary>The leader changes the vice leader's rights (type 1), the conditions to join without approval (2),
        /// to be put out (3) or of guild war (5); the members learn the rights.</summary>
        [Answers(MID.ReqUpdateGuildJurisdiction)]
        void UpdateRights(Session s, object req)
        {
            var r = (ReqUpdateGuildJurisdictionMessage)req;
            Guild g = s.Player.Guild;
            if (g == null || !(s.Player.Post == GuildPost.UNIONBADGE || s.Player.Post == GuildPost.UNIONPROBADGE && r.type == 2 && g.Rights.deputyLeaderGuildJurisdiction.automaticHelp))
            {
                Error(s, ErrorSocialPost);
                return;
            }
            switch (r.type)
            {
                case 1: if (r.deputyLeaderGuildJurisdiction != null) g.Rights.deputyLeaderGuildJurisdiction = r.deputyLeaderGuildJurisdiction; break;
                case 2: if (r.automaticHelpCondition != null) g.Rights.automaticHelpCondition = r.automaticHelpCondition; break;
                case 3: if (r.automaticTirenCondition != null) g.Rights.automaticTirenCondition = r.automaticTirenCondition; break;
                case 5: if (r.guildChallengeSetting != null) g.Rights.guildChallengeSetting = r.guildChallengeSetting; break;
            }
            s.Send(new ResUpdateGuildJurisdictionMessage { status = 1 });
            foreach (Player p in g.Members)
            {
                Session o = OnlineSession(p.Id);
                if (o != null) o.Send(g.Rights);
            }
        }

        /// <summary>The notice, set by the leader (or a vice leader with that right); the members see it.</summary>
        [Answers(MID.ReqGuildUpdateNotice)]
        void GuildNotice(Session s, object req)
        {
            Guild g = s.Player.Guild;
            if (g == null || !(s.Player.Post == GuildPost.UNIONBADGE || s.Player.Post == GuildPost.UNIONPROBADGE && g.Rights.deputyLeaderGuildJurisdiction.updateNotice))
            {
                Error(s, ErrorSocialPost);
                return;
            }
            g.Notice = ((ReqGuildUpdateNoticeMessage)req).content ?? string.Empty;
            s.Send(new ResGuildUpdateNoticeMessage { status = 1 });
            GuildChanged(g);
        }

        /// <summary>The leader picks the guild's emblem.</summary>
        [Answers(MID.ReqUpdateIcon)]
        void GuildIcon(Session s, object req)
        {
            Guild g = s.Player.Guild;
            if (g == null || s.Player.Post != GuildPost.UNIONBADGE) { Error(s, ErrorSocialPost); return; }
            g.Icon = ((ReqUpdateIconMessage)req).guildIcon;
            GuildChanged(g);
        }
        // ---- Job 27: guild development ----

        /// <summary>The guild's buildings, each with its level (from its row).</summary>
        object Buildings(Guild g)
        {
            var res = new ResArchitectureListMessage();
            foreach (var b in g.Buildings)
                res.architectures.Add(new GuildArchitecture { id = b.Value, architecture_type = b.Key, level = Cell(Tables.Row("GuildarchitectureDef", b.Value), "level") });
            return res;
        }

        [Answers(MID.ReqGuildArchitectureList)]
        void BuildingList(Session s, object req)
        {
            if (s.Player.Guild != null) s.Send(Buildings(s.Player.Guild));
        }

        /// <summary>A leader (or a vice leader with the right) raises a building: its level's row names the wood, stone and
        /// bullion it takes from the guild; the next level needs a row. The first building's level is the guild's level.</summary>
        [Answers(MID.ReqGuildArchitectureUp)]
        void BuildingUp(Session s, object req)
        {
            int type = ((ReqGuildArchitectureUpMessage)req).architecture_type;
            Guild g = s.Player.Guild;
            if (g == null || !(s.Player.Post == GuildPost.UNIONBADGE || s.Player.Post == GuildPost.UNIONPROBADGE && g.Rights.deputyLeaderGuildJurisdiction.upGuildLevel))
            {
                Error(s, ErrorSocialPost);
                return;
            }
            var row = g.Buildings.ContainsKey(type) ? Tables.Row("GuildarchitectureDef", g.Buildings[type]) : null;
            var next = row == null ? null : Tables.Rows("GuildarchitectureDef").FirstOrDefault(r => Cell(r, "type") == type && Cell(r, "level") == Cell(row, "level") + 1);
            if (next == null || g.Wood < Cell(row, "wood") || g.Stone < Cell(row, "stone") || g.Bullion < Cell(row, "bullion"))
            {
                s.Send(new ResGuildArchitectureUpMessage { status = 0 });
                return;
            }
            g.Wood -= Cell(row, "wood");
            g.Stone -= Cell(row, "stone");
            g.Bullion -= Cell(row, "bullion");
            g.Buildings[type] = Cell(next, "id");
            if (type == 1) g.Level = Cell(next, "level");
            s.Send(new ResGuildArchitectureUpMessage { status = 1 });
            foreach (Player p in g.Members)
            {
                Session o = OnlineSession(p.Id);
                if (o != null) o.Send(Buildings(g));
            }
            GuildChanged(g);
        }

        /// <summary>Silver taken by one donation (type 1; type 2 gives every such step held): each step is worth
        /// <see cref="SilverStepValue"/> to the guild's funds and the member's contribution.</summary>
        const int SilverStep = 1000, SilverStepValue = 10;

        /// <summary>A donation: ingots (type 3, as many as asked) or silver (1: one step, 2: all steps held) go to the
        /// guild's funds and come back as the member's guild contribution.</summary>
        [Answers(MID.ReqGuildDonate)]
        void GuildDonate(Session s, object req)
        {
            var r = (ReqGuildDonateMessage)req;
            Guild g = s.Player.Guild;
            if (g == null) { Error(s, ErrorSocialAbsent); return; }
            long steps = r.donateType == 1 ? 1 : s.Player.Count((int)Currency_Type.Silver) / SilverStep;
            int value = r.donateType == 3 ? r.number : (int)steps * SilverStepValue;
            bool paid = r.donateType == 3 ? r.number > 0 && Take(s, (int)Currency_Type.Ingot, r.number)
                : (r.donateType == 1 || r.donateType == 2) && steps > 0 && Take(s, (int)Currency_Type.Silver, steps * SilverStep);
            if (!paid) { Error(s, ErrorSocialCost); return; }
            g.Money += value;
            s.Player.Contribute += value;
            Give(s, (int)Currency_Type.GuildValue, value);
            GuildChanged(g);
        }

        /// <summary>The guild's sciences; members may raise them.</summary>
        object Sciences(Guild g)
        {
            var res = new ResGuildScienceMessage { status = true };
            res.guildScienceList.AddRange(g.Science.Values);
            return res;
        }

        [Answers(MID.ReqGuildScience)]
        void ScienceList(Session s, object req)
        {
            if (s.Player.Guild != null) s.Send(Sciences(s.Player.Guild));
        }

        /// <summary>A member pays the silver of a science's level row to raise it to the next level (which needs a row, and
        /// the first building at that row's level); every member in the game learns it.</summary>
        [Answers(MID.ReqGuildScienceUp)]
        void ScienceUp(Session s, object req)
        {
            int type = ((ReqGuildScienceUpMessage)req).type;
            Guild g = s.Player.Guild;
            GuildScience science = g == null ? null : g.Science.GetValueOrDefault(type);
            if (science == null) { Error(s, ErrorSocialAbsent); return; }
            var row = Tables.Row("GuildscienceDef", 100000 + 10000 * type + science.level);
            var next = Tables.Row("GuildscienceDef", 100000 + 10000 * type + science.level + 1);
            bool capped = row == null || next == null || g.Level < Cell(next, "building_level");
            if (capped || !Take(s, (int)Currency_Type.Silver, Cell(row, "silver")))
            {
                // The tip: at the guild's cap "Highest level" (LanguageDef 50010290, as the science row shows it), else too little silver.
                Error(s, capped ? 50010290 : ErrorSocialCost);
                s.Send(new ResGuildScienceUpMessage { status = 0 });
                return;
            }
            science.level++;
            s.Send(new ResGuildScienceUpMessage { status = 1 });
            foreach (Player p in g.Members)
            {
                Session o = OnlineSession(p.Id);
                if (o != null) o.Send(new ResGuildScienceUpNoticeMessage { guildScience = science });
            }
        }

        /// <summary>The player's practices (3: both).</summary>
        [Answers(MID.ReqGuildPractice)]
        void PracticeList(Session s, object req)
        {
            s.Send(new ResGuildPracticeMessage { attackPractice = s.Player.Practice[1], defensePractice = s.Player.Practice[2], source_type = 3 });
        }

        /// <summary>A practice step: paid in guild contribution (way 1, the row's coin cost) or in its goods (way 2, the
        /// row's consume); it gives the row's experience need at once, so the level rises, up to ten a level of the
        /// guild's practice building (type 4).</summary>
        [Answers(MID.ReqGuildPracticeUp)]
        void PracticeUp(Session s, object req)
        {
            var r = (ReqGuildPracticeUpMessage)req;
            Guild g = s.Player.Guild;
            GuildPractice practice = s.Player.Practice.GetValueOrDefault(r.type);
            // The table's first column ("ignore") is its key, as GuildpracticeDefManager reads it.
            Func<int, Dictionary<string, string>> practiceRow = id => Tables.Rows("GuildpracticeDef").FirstOrDefault(x => x["ignore"] == id.ToString());
            var row = practice == null ? null : practiceRow(r.type * 10000 + practice.level);
            var next = practice == null ? null : practiceRow(r.type * 10000 + practice.level + 1);
            int building = g == null || !g.Buildings.ContainsKey(4) ? 0 : Cell(Tables.Row("GuildarchitectureDef", g.Buildings[4]), "level");
            bool capped = row == null || next == null || practice.level >= building * 10;
            if (capped || !TakeAll(s, r.operation_type == 2 ? row["consume"] : row["coin_cost"]))
            {
                // The tip: at the cap the practice hall's description (LanguageDef 100014, ten levels a level), else too few goods.
                Error(s, capped ? 100014 : ErrorSocialCost);
                s.Send(new ResGuildPracticeUpMessage { status = 0 });
                return;
            }
            practice.level++;
            practice.experience = 0;
            s.Send(new ResGuildPracticeUpMessage { status = 1 });
            s.Send(new ResGuildPracticeMessage { attackPractice = s.Player.Practice[1], defensePractice = s.Player.Practice[2], source_type = r.type });
        }

        /// <summary>The guild a player belongs to, as the guild battles (Pvp.cs) ask for it.</summary>
        partial void PvpGuildOf(Player p, ref long guildId, ref string guildName)
        {
            if (p.Guild != null) { guildId = p.Guild.Id; guildName = p.Guild.Name; }
        }

        // ---- Job 28: voice ----

        /// <summary>Voice messages and the team and guild voice rooms are on (the rooms are the client's; the server only says so).</summary>
        [Answers(MID.Chat_ReqVoiceControl)]
        void VoiceControl(Session s, object req)
        {
            s.Send(new Chat_ResVoiceControlMessage { isOpenVoice = true, isOpenVoiceRoom = true });
        }

        /// <summary>The leader (or a vice leader) sets who may speak in the guild's voice room (1 or 2); every member in
        /// the game learns it.</summary>
        [Answers(MID.ReqGuildMoveChatJurisdiction)]
        void GuildVoiceMode(Session s, object req)
        {
            int mode = ((ReqGuildMoveChatJurisdictionMessage)req).chatJurisdiction;
            Guild g = s.Player.Guild;
            if (g == null || !Leads(s.Player) || mode < 1 || mode > 2)
            {
                s.Send(new ResGuildMoveChatJurisdictionMessage { chatJurisdiction = mode, status = 0 });
                return;
            }
            g.ChatJurisdiction = mode;
            foreach (Player p in g.Members)
            {
                Session o = OnlineSession(p.Id);
                if (o != null) o.Send(new ResGuildMoveChatJurisdictionMessage { chatJurisdiction = mode, status = 1 });
            }
        }

        // ---- Guild auction (job 27) ----

        /// <summary>The lots a new guild's auction house holds (goods id, count): the hides and stones its hunts bring in.</summary>
        static readonly int[][] GuildLots = { new[] { 70001, 2 }, new[] { 40201, 4 } };

        [Answers(MID.ReqGuildAuctionHouse)]
        void GuildAuctionHouse(Session s, object req)
        {
            var res = new ResGuildAuctionHouseMessage();
            if (s.Player.Guild != null) res.auctionHouseList.AddRange(s.Player.Guild.Lots);
            s.Send(res);
        }

        /// <summary>A bid on an unmarked lot, at least its floor (GoodsDef auction_price times the count): the guild
        /// contribution taken, the lot marked with the price, the deal recorded. Refused (status 0) otherwise.</summary>
        [Answers(MID.ReqGuildAuctionHouseBidders)]
        void GuildAuctionBid(Session s, object req)
        {
            var r = (ReqGuildAuctionHouseBiddersMessage)req;
            Guild g = s.Player.Guild;
            GuildAuctionItem lot = g?.Lots.FirstOrDefault(l => l.item.id == r.goodsId);
            int floor = lot == null ? 0 : Cell(Tables.Row("GoodsDef", lot.item.modelId), "auction_price") * lot.item.count;
            bool taken = lot == null || g.Bidders.ContainsKey(lot.item.id);
            if (taken || r.price < floor || !Take(s, (int)Currency_Type.GuildValue, r.price))
            {
                // The tip: a lot already bid on (LanguageDef 100007), else too little contribution for the bid.
                Error(s, taken ? 100007 : ErrorSocialCost);
                s.Send(new ResGuildAuctionHouseBiddersMessage { status = 0, item = lot });
                return;
            }
            lot.price = r.price;
            g.Bidders[lot.item.id] = s.Player.Id;
            g.Deals.Add(new GuildAuctionHouseDeal { goodsId = lot.item.modelId, number = lot.item.count, playerName = s.Player.Name, price = r.price });
            s.Send(new ResGuildAuctionHouseBiddersMessage { status = 1, item = lot });
        }

        [Answers(MID.ReqGuildAuctionHouseDeal)]
        void GuildAuctionDeals(Session s, object req)
        {
            var res = new ResGuildAuctionHouseDealMessage();
            if (s.Player.Guild != null) res.AuctionHouseDeal.AddRange(s.Player.Guild.Deals);
            s.Send(res);
        }
    }
}
