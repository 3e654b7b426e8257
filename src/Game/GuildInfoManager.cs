/*
 * Client-side cache and request layer for the guild feature. Request methods build protocol
 * messages and send them through TCPConnection. Server replies are handed to the Receive methods,
 * which store them in private fields; the Get methods return those same objects to callers. Init
 * must run before anything else, because it allocates every container and an empty
 * ResMyGuildMessage, and it subscribes to the guild battle event that Dispose removes. Destructive
 * or costly actions open a UITipsPanel confirmation and send only from its callback. Pending join
 * applications are timed per guild by coroutines kept in CountDownGuildApply.
 */
using System.Collections;
using System.Collections.Generic;
using ProtoMessage;
using UI;
using UnityEngine;
using Util;
using Util.SingleInstance;
using Util.Network;
using UIFrameWork;
namespace Game
{
    public class GuildInfoManager :BaseManager<GuildInfoManager>
    {
        #region data

        /// <summary>
        /// Replaced wholesale by ReceiveGuildList; GetGuildList hands out this same list, so
        /// callers see later replacements only by calling again.
        /// </summary>
        private List<GuildEntity> guildEntityList;
        /// <summary>
        /// Holds the latest ResMyGuildMessage; until one arrives it is the default message made in
        /// Init, so HasJoinedGuild reads that default status.
        /// </summary>
        private ResMyGuildMessage selfGuildInfo;
        private List<GuildMemberItem> selfGuildMemberList;
        private ResGuildJurisdictionMessage selfGuildPermissions;
        /// <summary>
        /// Maps building (architecture) type to the definition id from the server, not to a level.
        /// GetGuildLevelByType resolves the id through GuildarchitectureDefManager to get the
        /// level.
        /// </summary>
        private Dictionary<int, int> dicGuildBuilding;
        /// <summary>
        /// Keyed by science type. ReceiveGuildScienceList merges into it and never clears it, and
        /// ReceiveGuildScienceup only overwrites keys already present.
        /// </summary>
        private Dictionary<int, GuildScience> dicScience;
        private GuildPractice attackPractice;
        private GuildPractice defencePractice;

        /// <summary>
        /// Currently chosen auction item; ReceiverGuildAuctionBid swaps it for the newer object
        /// when a bid reply carries the same item id.
        /// </summary>
        private GuildAuctionItem auctionItemSelect;
        /// <summary>
        /// Keyed by the auction item's inner item id; rebuilt from scratch on every list reply.
        /// </summary>
        private Dictionary<long, GuildAuctionItem> dicAuctionItem;
        private List<GuildAuctionHouseDeal> auctionItemRecordList;
        /// <summary>
        /// Set from the upEnable flag of each science list reply.
        /// </summary>
        public bool IsScienceDonateEnable;
        /// <summary>
        /// One running coroutine per guild id while that application's cooldown lasts; key -1 holds
        /// the cooldown for the batch apply. An entry is removed when its coroutine finishes or
        /// when RemoveCountDownGuildApply is called.
        /// </summary>
        public Dictionary<long, Coroutine> CountDownGuildApply;


        #endregion

        #region server
        /// <summary>
        /// Last GuaJi reply; stays null until the first assignment through the GuaJi property.
        /// </summary>
        GuildGuaJiInfomationResponse guaJi = null;
        public void SendGuildGuaJiInfomationRequest()
        {
            GuildGuaJiInfomationRequest req = new GuildGuaJiInfomationRequest();
            TCPConnection.Instance.Send(MID.GuildGuaJiInfomationReq, req);
        }
        public GuildGuaJiInfomationResponse GuaJi
        {
            get
            {
                return guaJi;
            }
            // The value is stored before the event fires, so listeners reading GuaJi see the new
            // reply. A true buyResult raises the buy-result event; otherwise the info-update event
            // is raised.
            set
            {
                guaJi = value;
                if (value.buyResult)
                {
                    GameEventManager.Instance.OnEvent(GameEventEnum.Guild_GuaJi_BuyResult);
                }
                else
                {
                    GameEventManager.Instance.OnEvent(GameEventEnum.Guild_GuaJi_UpdateInfo);
                }
            }
        }
        public void SendGuildGuaJiBuyRequest()
        {
            GuildGuaJiBuyRequest req = new GuildGuaJiBuyRequest();
            TCPConnection.Instance.Send(MID.GuildGuaJiBuyRes, req);
        }
        #endregion

        #region util
        /// <summary>
        /// 是否合理等级
        /// </summary>
        public bool ValidLevel(int level)
        {
            // The third argument is passed as true here, while CheckRedData passes false for the
            // same check.
            return SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(
                GameDefine.FunctionOpen.BANGPAI, level, true);
        }

        public void SetAuctionItemSelect(GuildAuctionItem item)
        {
            auctionItemSelect = item;
        }

        #endregion

        #region logic
        /// <summary>
        /// 获取帮贡
        /// </summary>
        public long GetGuildAwardPoint()
        {
            // Reads the CurrencyManager balance for currency type 2000009.
            return BaseManager<CurrencyManager>.instance.GetCurrencyByType(2000009);
        }

        public int GetLevelMinRequestJoin()
        {
            return 1;
        }

        public List<GuildEntity> GetGuildList()
        {
            return guildEntityList ;
        }


        /// <summary>
        /// Linear scan of the cached guild list. Returns the first match by guildEntutyId, or an
        /// empty string when no entry has that id.
        /// </summary>
        public string GetGuildName(long id)
        {
            for (int i = 0; i < guildEntityList.Count; i++)
            {
                if (id == guildEntityList[i].guildEntutyId)
                {
                    return guildEntityList[i].guildName;
                }
            }
            return string.Empty;
        }

        public GuildJurisdiction GetPermissionLeader()
        {
            return selfGuildPermissions.wangGuildJurisdiction;
        }

        public GuildJurisdiction GetPermissionViceLeader()
        {
            return selfGuildPermissions.deputyLeaderGuildJurisdiction;
        }

        public AutomaticHelpCondition GetPermissionAutoJoin()
        {
            return selfGuildPermissions.automaticHelpCondition;
        }

        public AutomaticTirenCondition GetPermissionAutoKick()
        {
            return selfGuildPermissions.automaticTirenCondition;
        }

        public GuildBoss GetPermissionBossSetting()
        {
            return selfGuildPermissions.guildBoss;
        }
        public GuildChallengeSetting GetWarSetting()
        {
            return selfGuildPermissions.guildChallengeSetting;
        }

        /// <summary>
        /// Reflects only the cached message, so it is accurate only after ReceiveMyGuildInfo has
        /// run.
        /// </summary>
        public bool HasJoinedGuild()
        {
            return selfGuildInfo.status;
        }

        public List<GuildMemberItem> GetSelfMemberList()
        {
            return selfGuildMemberList;
        }

        public GuildEntity GetSelfGuildEntity()
        {
            return selfGuildInfo.guildEntity;
        }

        public GuildMember GetSelfMemberInfo()
        {
            return selfGuildInfo.guildMember;
        }

        /// <summary>
        /// Returns the list object inside the current selfGuildInfo. ReceiveAuditListInfo refills
        /// that object in place, but ReceiveMyGuildInfo replaces the whole message and with it the
        /// list.
        /// </summary>
        public List<GuildMember> GetMemberAuditList()
        {
            return selfGuildInfo.auditList;

        }
        /// <summary>
        /// 帮会建筑列表 类型: 等级
        /// </summary>
        public Dictionary<int, int> GetBuildingDic()
        {
            return dicGuildBuilding;
        }


        /// <summary>
        /// Returns 0 when the building map is null, the type is absent, or the definition id has no
        /// entry. Otherwise it returns the m_level of the definition that the stored id points to.
        /// </summary>
        public int GetGuildLevelByType(int type)
        {
            int level = 0;
            if (dicGuildBuilding != null)
            {
                if (dicGuildBuilding.ContainsKey(type))
                {
                    GuildarchitectureDef def = SingleInstance<GuildarchitectureDefManager>.instance.GetDataByID(dicGuildBuilding[type]);
                    if (def != null)
                    {
                        level = def.m_level;
                    }
                }
            }
            return level;
        }

        public GuildPractice GetGuildPracticeAttack()
        {
            return attackPractice;
        }

        public GuildPractice GetGuildPracticeDefence()
        {
            return defencePractice;
        }

        public Dictionary<int, GuildScience> GetGuildScience()
        {
            return dicScience;
        }

        public Dictionary<long, GuildAuctionItem> GetAuctionItemList()
        {
            return dicAuctionItem;
        }

        public GuildAuctionItem GetAuctionItemCurrentSelect()
        {
            return auctionItemSelect;
        }

        public List<GuildAuctionHouseDeal> GetAuctionRecordList()
        {
            return auctionItemRecordList;
        }

        /// <summary>
        /// The beginner-guide event fires only for a player who has no guild and only when the new
        /// list has at least one entry.
        /// </summary>
        public void ReceiveGuildList(List<GuildEntity> entityList)
        {
            guildEntityList = entityList;
            if (!HasJoinedGuild() && guildEntityList.Count > 0)
            {
                GameEventManager.instance.OnEvent(GameEventEnum.BeginnerGuideSpecialEvent, BeginnerGuideSpecialID.GUILD_LIST_REFRESH);
            }
        }

        public void ReceiveMyGuildInfo(ResMyGuildMessage msg)
        {
            selfGuildInfo = msg;
        }

        /// <summary>
        /// Copies into the existing audit list instead of replacing it, so a list reference
        /// obtained earlier from GetMemberAuditList for the same message stays current.
        /// </summary>
        public void ReceiveAuditListInfo(List<GuildMember> auditList)
        {
            selfGuildInfo.auditList.Clear();
            foreach (var item in auditList)
            {
                selfGuildInfo.auditList.Add(item);
            }
        }

        /// <summary>
        /// Each member is wrapped in a GuildMemberItem. The list is then sorted with
        /// GuildMemberItem's default comparison, so its order depends on that type.
        /// </summary>
        public void ReceiveMemberList(List<GuildMember> memberList)
        {
            selfGuildMemberList.Clear();
            foreach (var item in memberList)
            {
                GuildMemberItem info = new GuildMemberItem(item);
                selfGuildMemberList.Add(info);
            }
            selfGuildMemberList.Sort();
        }

        /// <summary>
        /// Clears, then adds one entry per building. Dictionary.Add throws ArgumentException if one
        /// reply lists the same architecture_type twice.
        /// </summary>
        public void ReceiveBuildingList(List<GuildArchitecture> buildingList)
        {
            dicGuildBuilding.Clear();
            foreach (var item in buildingList)
            {
                dicGuildBuilding.Add(item.architecture_type, (int)item.id);
            }
        }

        public void ReceiveGuildPermission(ResGuildJurisdictionMessage msg)
        {
            selfGuildPermissions = msg;
        }

        /// <summary>
        /// type picks what to overwrite: 3 sets both practices, 2 sets only defence, 1 sets only
        /// attack. Any other value changes nothing, and the argument that is not picked is
        /// discarded.
        /// </summary>
        public void ReceiveGuildPractice(GuildPractice attack, GuildPractice defence, int type)
        {
            if (type == 3)
            {
                attackPractice = attack;
                defencePractice = defence;
            }
            else if (type == 2)
            {
                defencePractice = defence;
            }
            else if (type == 1)
            {
                attackPractice = attack;
            }
        }

        /// <summary>
        /// Merges by type: an existing type is overwritten and a new type is added. A type missing
        /// from this reply keeps its old entry.
        /// </summary>
        public void ReceiveGuildScienceList(List<GuildScience> scienceList, bool upEnable)
        {
            IsScienceDonateEnable = upEnable;
            foreach (var item in scienceList)
            {
                if (!dicScience.ContainsKey(item.type))
                {
                    dicScience.Add(item.type, item);
                }
                else
                {
                    dicScience[item.type] = item;
                }
            }
        }

        /// <summary>
        /// An upgrade for a type not yet in the science map is logged and dropped, so a science
        /// list must have been received first.
        /// </summary>
        public void ReceiveGuildScienceup(GuildScience science)
        {
            if (!dicScience.ContainsKey(science.type))
            {
                Debug.Log("收到升级科技类型错误");
                return;
            }
            dicScience[science.type] = science;
        }

        /// <summary>
        /// When several items share an inner item id, only the first one in the reply is kept.
        /// </summary>
        public void ReceiveGuildAuctionItemList(List<GuildAuctionItem> itemList)
        {
            dicAuctionItem.Clear();
            foreach (var item in itemList)
            {
                if (!dicAuctionItem.ContainsKey(item.item.id))
                {
                    dicAuctionItem.Add(item.item.id, item);
                }
            }
        }
        /// <summary>
        /// A null reply is ignored. The map entry is updated only when the item id is already
        /// known, but the current selection is refreshed whenever its id matches.
        /// </summary>
        public void ReceiverGuildAuctionBid(GuildAuctionItem item)
        {
            if (item == null)
                return;
            if (dicAuctionItem.ContainsKey(item.item.id))
            {
                dicAuctionItem[item.item.id] = item;
            }
            if (auctionItemSelect != null && auctionItemSelect.item.id == item.item.id)
                auctionItemSelect = item;
        }
        public void ReceiveGuildAuctionRecordList(List<GuildAuctionHouseDeal> list)
        {
            auctionItemRecordList = list;
        }

        public void RequestGuildList()
        {
            ReqGuildListMessage msg = new ReqGuildListMessage();
            TCPConnection.instance.Send(MID.ReqGuildList, msg);
        }

        public void RequestGuildAuditList()
        {
            // Nothing is sent while the cached info says the player has no guild.
            if (!BaseManager<GuildInfoManager>.instance.HasJoinedGuild())
            {
                return;
            }
            ReqGuildApplyMessage msg = new ReqGuildApplyMessage();
            TCPConnection.instance.Send(msg.msgID, msg);
        }

        /// <summary>
        /// 请求创建帮会
        /// </summary>
        /// <param name="guildName">帮会名称</param>
        /// <param name="guildIcon">帮会图标</param>
        /// <param name="declaration">帮会宣言</param>
        public void RequestCreateGuild(string guildName,string guildIcon,string declaration)
        {
            ReqCreateGuildMessage msg = new ReqCreateGuildMessage();
            msg.guildName = guildName;
            msg.guildIcon  = guildIcon;
            msg.declaration = declaration;
            TCPConnection.instance.Send(MID.ReqGuildCreateGuild, msg);
        }

        /// <summary>
        /// 请求帮会成员列表
        /// </summary>
        public void RequestMemberList()
        {
            ReqMemberListMessage msg = new ReqMemberListMessage();
            TCPConnection.instance.Send(MID.ReqGuildMemberList, msg);
        }

        /// <summary>
        /// 请求成员面板信息
        /// </summary>
        public void RequestMemberPanelInfo(long playerId)
        {
            MemberPanelInfoRequest msg = new MemberPanelInfoRequest();
            msg.playerId = playerId;
            TCPConnection.instance.Send(MID.MemberPanelInfoReq, msg);
        }


        /// <summary>
        /// 请求帮会建筑列表
        /// </summary>
        public void RequestBuildingList()
        {
            ReqArchitectureListMessage msg = new ReqArchitectureListMessage();
            TCPConnection.instance.Send(MID.ReqGuildArchitectureList, msg);
        }

        /// <summary>
        /// 获取公会信息
        /// </summary>
        public void RequestMyGuildInfo()
        {
            ReqMyGuildMessage msg = new ReqMyGuildMessage();
            TCPConnection.instance.Send(MID.ReqMyGuild, msg);
        }


        /// <summary>
        /// 发起帮会邀请
        /// </summary>
        public void RequestInviteGuild(long playerId)
        {
            ReqGuildInvitationMessage msg = new ReqGuildInvitationMessage();
            msg.targetPlayerId = playerId;
            TCPConnection.instance.Send(MID.ReqGuildInvitation, msg);
        }

        /// <summary>
        /// 接收帮会邀请
        /// </summary>
        public void RequestApplyInvite(long playerId)
        {
            ReqGuildAgreeInviteMessage msg = new ReqGuildAgreeInviteMessage();
            msg.targetPlayerId = playerId;
            TCPConnection.instance.Send(MID.ReqGuildAgreeInvite, msg);
        }

        /// <summary>
        /// 请求加入帮会（可批量申请）
        /// </summary>
        public void RequestJoinGuild(List<long> guildIds, int type)
        {
            // Stops silently if the guild function is not open at the character's current level.
            if (!ValidLevel(MainCharacterBase.instance.mInfo.Level))
            {
                return;
            }
            if (HasJoinedGuild())
            {
                Debug.Log("已有帮会，不能申请加入");
                return;
            }
            // Trims the caller's own list in place, from the end, down to the first 50 ids. For
            // example, 53 ids remove indices 52, 51 and 50 and send ids 0 to 49.
            int MAX_GUILD_APPLY_COUNT = 50;
            if (guildIds.Count > MAX_GUILD_APPLY_COUNT)
            {
                for (int i = guildIds.Count - 1; i >= MAX_GUILD_APPLY_COUNT; i--)
                {
                    guildIds.RemoveAt(i);
                }
            }
            ReqJoinGuildMessage msg = new ReqJoinGuildMessage();
            msg.guildId.AddRange(guildIds);
            msg.type = type;
            TCPConnection.instance.Send(MID.ReqJoinGuild, msg);
        }

        /// <summary>
        /// 请求离开公会
        /// </summary>
        public void RequestQuitGuild()
        {
            // A member whose post is UNIONBADGE gets a floating tip and no quit request is sent.
            if (GetSelfMemberInfo().member_post == GuildPost.UNIONBADGE)
            {
                GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(27));
                return;
            }
            // The exit request is built and sent only inside the dialog callback, so nothing goes
            // out until the dialog invokes it.
            UITipsPanel.DoSimple(Helper.GetLanguage(26), true, (status) =>
            {
                ReqExitGuildMessage msg = new ReqExitGuildMessage();
                msg.playerId = 0;//0代表自己
                TCPConnection.instance.Send(MID.ReqExitGuild, msg);
            });
        }

        /// <summary>
        /// 转让会长职位
        /// </summary>
        public void RequestGuildBadge(long playerId)
        {
            // Transfers the post by sending the same post-change message as RequestPostModify with
            // UNIONBADGE, after the confirmation dialog.
            UITipsPanel.DoSimple(Helper.GetLanguage(28), true, (status) =>
            {
                ReqPostUpOrDownMessage msg = new ReqPostUpOrDownMessage();
                msg.playerId = playerId;
                msg.post = GuildPost.UNIONBADGE;
                TCPConnection.instance.Send(MID.ReqPostUpOrDown, msg);
            });
        }

        /// <summary>
        /// 踢出帮会
        /// </summary>
        public void RequestKickMember(long playerId)
        {
            // Reuses the exit message with the target's id instead of 0, which removes that member
            // rather than oneself.
            UITipsPanel.DoSimple(Helper.GetLanguage(29), true, (status) =>
            {
                ReqExitGuildMessage msg = new ReqExitGuildMessage();
                msg.playerId = playerId;
                TCPConnection.instance.Send(MID.ReqExitGuild, msg);
            });

        }

        /// <summary>
        /// 审核玩家
        /// </summary>
        public void RequestAuditMemberJoin(long playerId, bool isAgree)
        {
            ReqAuditJoinGuildMessage msg = new ReqAuditJoinGuildMessage();
            msg.playerId = playerId;
            msg.isAgree = isAgree;
            TCPConnection.instance.Send(MID.ReqAuditJoinGuild, msg);
        }

        /// <summary>
        /// 请求帮会权限列表
        /// </summary>
        public void RequestPermissionList()
        {
            // A cached message saying "not joined" stops the request. When selfGuildInfo is
            // non-null and joined, the request also needs a non-zero guild id, otherwise only a
            // log line is written.
            if (selfGuildInfo != null)
            {
                if (!selfGuildInfo.status)
                {
                    return;
                }
            }
            if (selfGuildInfo != null && selfGuildInfo.guildEntity.guildEntutyId != 0)
            {
                ReqGuildJurisdictionMessage msg = new ReqGuildJurisdictionMessage();
                msg.guildId = selfGuildInfo.guildEntity.guildEntutyId;
                TCPConnection.instance.Send(MID.ReqGuildJurisdiction, msg);
            }
            else
            {
                Debug.Log("请求权限失败，没有帮会信息或没有加入帮会");
            }
        }

        /// <summary>
        ///修改帮会副会长权限
        /// </summary>
        public void RequestPermissionModifyViceLeader(int position)
        {
            // Starts from the cached vice-leader permission object, so ReceiveGuildPermission must
            // have run first. position 1 to 6 flips exactly one flag, taking its current cached
            // value and negating it. Any other position sends the flags as they are. type 1 marks
            // this as a vice-leader change.
            ReqUpdateGuildJurisdictionMessage msg = new ReqUpdateGuildJurisdictionMessage();
            msg.deputyLeaderGuildJurisdiction = selfGuildPermissions.deputyLeaderGuildJurisdiction;
            msg.guildId = selfGuildInfo.guildEntity.guildEntutyId;
            msg.type = 1;
            switch (position)
            {
                case 1:
                    msg.deputyLeaderGuildJurisdiction.updateNotice = !selfGuildPermissions.deputyLeaderGuildJurisdiction.updateNotice;
                    break;
                case 2:
                    msg.deputyLeaderGuildJurisdiction.upGuildLevel = !selfGuildPermissions.deputyLeaderGuildJurisdiction.upGuildLevel;
                    break;
                case 3:
                    msg.deputyLeaderGuildJurisdiction.automaticHelp = !selfGuildPermissions.deputyLeaderGuildJurisdiction.automaticHelp;
                    break;
                case 4:
                    msg.deputyLeaderGuildJurisdiction.boss = !selfGuildPermissions.deputyLeaderGuildJurisdiction.boss;
                    break;
                case 5:
                    msg.deputyLeaderGuildJurisdiction.automaticTiren = !selfGuildPermissions.deputyLeaderGuildJurisdiction.automaticTiren;
                    break;
                case 6:
                    msg.deputyLeaderGuildJurisdiction.kick = !selfGuildPermissions.deputyLeaderGuildJurisdiction.kick;
                    break;
                default:
                    break;
            }
            TCPConnection.instance.Send(MID.ReqUpdateGuildJurisdiction, msg);
        }


        /// <summary>
        /// Sends type 2 with the new level and fight thresholds. It copies the cached flag so the
        /// on/off state is left as it is.
        /// </summary>
        public void RequestPermissionModifyAutoJoin(int level, int fight)
        {
            ReqUpdateGuildJurisdictionMessage msg = new ReqUpdateGuildJurisdictionMessage();
            msg.automaticHelpCondition = new AutomaticHelpCondition();
            msg.guildId = selfGuildInfo.guildEntity.guildEntutyId;
            msg.type = 2;
            msg.automaticHelpCondition.fight = fight;
            msg.automaticHelpCondition.level = level;
            msg.automaticHelpCondition.flag = selfGuildPermissions.automaticHelpCondition.flag;
            TCPConnection.instance.Send(MID.ReqUpdateGuildJurisdiction, msg);
        }


        /// <summary>
        /// 修改自动通过申请开关
        /// </summary>
        public void RequestPermissionModifyAutoJoinSwitch()
        {
            ReqUpdateGuildJurisdictionMessage msg = new ReqUpdateGuildJurisdictionMessage();
            msg.automaticHelpCondition = new AutomaticHelpCondition();
            msg.guildId = selfGuildInfo.guildEntity.guildEntutyId;
            msg.type = 2;
            msg.automaticHelpCondition.level = selfGuildPermissions.automaticHelpCondition.level;
            msg.automaticHelpCondition.fight = selfGuildPermissions.automaticHelpCondition.fight;
            // Flips the flag between 1 and 2: 1 % 2 + 1 = 2 and 2 % 2 + 1 = 1. A cached 0 also
            // becomes 1. Level and fight are copied from the cache so only the switch changes.
            msg.automaticHelpCondition.flag = selfGuildPermissions.automaticHelpCondition.flag % 2 + 1;
            TCPConnection.instance.Send(MID.ReqUpdateGuildJurisdiction, msg);
        }

        /// <summary>
        /// Sends type 3 with a fresh condition that holds only fight, level and offline days;
        /// nothing is taken from the cached condition.
        /// </summary>
        public void RequestPermissionModifyAutoKick(int level, int fight, int days)
        {
            ReqUpdateGuildJurisdictionMessage msg = new ReqUpdateGuildJurisdictionMessage();
            msg.automaticTirenCondition = new AutomaticTirenCondition();
            msg.guildId = selfGuildInfo.guildEntity.guildEntutyId;
            msg.type = 3;
            msg.automaticTirenCondition.fight = fight;
            msg.automaticTirenCondition.level = level;
            msg.automaticTirenCondition.offLinedays = days;
            TCPConnection.instance.Send(MID.ReqUpdateGuildJurisdiction, msg);
        }



        /// <summary>
        /// Sends type 5 with the challenge thresholds; note that the parameter order is fight
        /// first, then level.
        /// </summary>
        public void RequestPermissionWar(int fight, int level)
        {
            ReqUpdateGuildJurisdictionMessage msg = new ReqUpdateGuildJurisdictionMessage();
            msg.guildChallengeSetting = new GuildChallengeSetting();
            msg.guildId = selfGuildInfo.guildEntity.guildEntutyId;
            msg.type = 5;
            msg.guildChallengeSetting.fight = fight;
            msg.guildChallengeSetting.level = level;
            TCPConnection.instance.Send(MID.ReqUpdateGuildJurisdiction, msg);
        }


        /// <summary>
        /// 帮会公告更新
        /// </summary>
        public void RequestGuildUpdateNotice(string content)
        {
            ReqGuildUpdateNoticeMessage msg = new ReqGuildUpdateNoticeMessage();
            msg.content = content;
            TCPConnection.instance.Send(MID.ReqGuildUpdateNotice, msg);
        }

        /// <summary>
        /// 解散帮会
        /// </summary>
        public void RequestDissolveGuild()
        {
            UITipsPanel.DoSimple("确认解散帮会？", true, (status) =>
            {
                ReqDissolveGuildMessage msg = new ReqDissolveGuildMessage();
                TCPConnection.instance.Send(MID.ReqDissolveGuild, msg);
            });
        }

        /// <summary>
        /// 修改成员职位 任命和罢免
        /// </summary>
        public void RequestPostModify(long playerId, GuildPost post)
        {
            ReqPostUpOrDownMessage msg = new ReqPostUpOrDownMessage();
            msg.playerId = playerId;
            msg.post = post;
            TCPConnection.instance.Send(MID.ReqPostUpOrDown, msg);
        }


        /// <summary>
        /// 帮会建筑升级
        /// </summary>
        /// <param name="type"></param>
        public void RequestBuildingLevelup(int type)
        {
            // The building type is captured by the callback and sent only after confirmation.
            UITipsPanel.DoSimple("确认升级建筑？", true, (status) =>
            {
                ReqGuildArchitectureUpMessage msg = new ReqGuildArchitectureUpMessage();
                msg.architecture_type = type;
                TCPConnection.instance.Send(MID.ReqGuildArchitectureUp, msg);
            });
        }

        /// <summary>
        /// 请求修炼面板信息
        /// </summary>
        public void RequestPracticeList()
        {
            ReqGuildPracticeMessage msg = new ReqGuildPracticeMessage();
            TCPConnection.Instance.Send(MID.ReqGuildPractice, msg);
        }


        /// <summary>
        /// Both values are passed to the server unchanged; this method assigns them no meaning.
        /// </summary>
        public void RequestPracticeup(int type, int operation_type)
        {
            ReqGuildPracticeUpMessage msg = new ReqGuildPracticeUpMessage();
            msg.type = type;
            msg.operation_type = operation_type;
            TCPConnection.Instance.Send(MID.ReqGuildPracticeUp, msg);
        }

        public void RequestScienceList()
        {
            ReqGuildScienceMessage msg = new ReqGuildScienceMessage();
            TCPConnection.Instance.Send(MID.ReqGuildScience, msg);
        }



        public void RequestAuctionItemList()
        {
            ReqGuildAuctionHouseMessage msg = new ReqGuildAuctionHouseMessage();
            TCPConnection.Instance.Send(MID.ReqGuildAuctionHouse, msg);
        }

        /// <summary>
        /// Sends the bid directly without confirmation. The reply is expected through
        /// ReceiverGuildAuctionBid.
        /// </summary>
        public void RequestAuctionItemBid(long itemId, int price)
        {
            ReqGuildAuctionHouseBiddersMessage msg = new ReqGuildAuctionHouseBiddersMessage();
            msg.goodsId = itemId;
            msg.price = price;
            TCPConnection.instance.Send(msg.msgID, msg);
        }

        public void RequestAuctionItemRecord()
        {
            ReqGuildAuctionHouseDealMessage msg = new ReqGuildAuctionHouseDealMessage();
            TCPConnection.instance.Send(msg.msgID, msg);
        }

		/// <summary>
		/// 请求操作
		/// </summary>
		/// <param name="playerid">成员id</param>
		/// <param name="type">操作类型</param>
		public void ReqGuildActivationPrivilege(long playerid, int type)
		{
			GuildActivationPrivilegeRequest msg = new GuildActivationPrivilegeRequest();
            msg.targetPlayerId = playerid;
			msg.type = type;
			TCPConnection.instance.Send(msg.msgID, msg);
		}

		#endregion

		#region CountDown

		/// <summary>
		/// An existing timer for the same id is stopped and removed first, so there is never more
		/// than one coroutine per key and Add cannot throw. The coroutine runs on the
		/// EffectQueuePlay instance, so it stops if that object is destroyed or disabled.
		/// </summary>
		public void AddCountDownGuildApply(long guildID, long surplusTime)
        {
            if (CountDownGuildApply.ContainsKey(guildID))
            {
                RemoveCountDownGuildApply(guildID);
            }
            CountDownGuildApply.Add(guildID, EffectQueuePlay.Instance.StartCoroutine(CountDown(guildID, surplusTime)));
        }

        /// <summary>
        /// The null check matters because StopCoroutine is only called for a stored handle that
        /// exists.
        /// </summary>
        public void RemoveCountDownGuildApply(long guildId)
        {
            if (CountDownGuildApply.ContainsKey(guildId))
            {
                if (CountDownGuildApply[guildId] != null)
                {
                    EffectQueuePlay.Instance.StopCoroutine(CountDownGuildApply[guildId]);
                }
                CountDownGuildApply.Remove(guildId);
            }

        }

        /// <summary>
        /// Subtracts 1000 per real-time second, unaffected by time scale, and rounds up to whole
        /// ticks. For example, 2500 becomes 1500, then 500, then -500, so the entry lasts about
        /// three seconds. When it finishes, the entry removes its own key.
        /// </summary>
        private IEnumerator CountDown(long guildId, long surplusTime)
        {
            while (surplusTime > 0)
            {
                surplusTime -= 1000;
                yield return new WaitForSecondsRealtime(1);
            }
            CountDownGuildApply.Remove(guildId);
        }

        /// <summary>
        /// A per-guild apply time takes priority; the batch time is only read when guildApply is
        /// null. A non-positive remaining time starts no timer, and an existing timer is left alone
        /// in that case.
        /// </summary>
        public void ReceiveGuildApplyTime(ResGuildApplyTimeMessage resp)
        {
            if (resp.guildApply != null)
            {
                var guildApply = resp.guildApply;
                if (guildApply.surplusTime > 0)
                {
                    AddCountDownGuildApply(guildApply.guildId, guildApply.surplusTime);
                }
            }
            else if (resp.onekeyTime > 0)
            {
                // -1 is the key for the batch-apply cooldown, kept apart from real guild ids.
                AddCountDownGuildApply(-1, resp.onekeyTime);
            }
        }

        #endregion

        #region science


        /// <summary>
        /// Does nothing for a type missing from the science map. The price shown in the
        /// confirmation is the m_silver of the definition for the current level, or 0 when no
        /// definition matches.
        /// </summary>
        public void RequestScienceup(int type)
        {
            if (!dicScience.ContainsKey(type))
            {
                return;
            }
            GuildscienceDef def = SingleInstance<GuildscienceDefManager>.instance.GetDataByTypeAndLevel(type, dicScience[type].level);
            int cost = 0;
            if (def != null)
            {
                cost = def.m_silver;
            }
            string content = string.Format(Helper.GetLanguage(1355020), cost);
            UITipsPanel.DoSimple(content, true, (status) =>
            {
                ReqGuildScienceUpMessage msg = new ReqGuildScienceUpMessage();
                msg.type = type;
                TCPConnection.Instance.Send(MID.ReqGuildScienceUp, msg);
            });
        }
        #endregion

        /// <summary>
        /// Handler for the GuildBattle event registered in Init. It opens the guild panel, passing
        /// "7" as its argument.
        /// </summary>
        void UpdateGuildBattle()
        {
            UIManager.Instance.ShowUI("ui_guild_panel", new object[] { "7" });
        }

        #region manager logic



        /// <summary>
        /// Removes the GuildBattle subscription that Init added; the cached data is not cleared
        /// here.
        /// </summary>
        public override void Dispose()
        {
            SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.GuildBattle, UpdateGuildBattle);
        }

        public override void Free()
        {
        }

        /// <summary>
        /// Creates every container and a default self-guild message, so Receive and Get methods are
        /// only usable after this has run. It also subscribes to the GuildBattle event, which
        /// Dispose removes.
        /// </summary>
        public override void Init()
        {
            guildEntityList = new List<GuildEntity>();
            selfGuildInfo = new ResMyGuildMessage();
            selfGuildMemberList = new List<GuildMemberItem>();
            dicGuildBuilding = new Dictionary<int, int>();
            dicScience = new Dictionary<int, GuildScience>();
            dicAuctionItem = new Dictionary<long, GuildAuctionItem>();
            auctionItemRecordList = new List<GuildAuctionHouseDeal>();
            CountDownGuildApply = new Dictionary<long, Coroutine>();
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.GuildBattle, UpdateGuildBattle);
        }

        /// <summary>
        /// Exits early when the guild function is not open at the character's level. Otherwise it
        /// always calls AddData, passing one Guild_Apply red point when there are pending
        /// applications and an empty list when there are none.
        /// </summary>
        public void CheckRedData()
        {
            if (!SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.BANGPAI, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false))
            {
                return;
            }
            List<RedPointsDataManager.Red> list = new List<RedPointsDataManager.Red>();
            var AuditList = BaseManager<GuildInfoManager>.instance.GetMemberAuditList();
            if (AuditList != null && AuditList.Count > 0)
            {
                list.Add(new RedPointsDataManager.Red(RedType.Guild_Apply, "0"));
            }
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_Guild_Apply, list);
        }

        #endregion
    }
}
