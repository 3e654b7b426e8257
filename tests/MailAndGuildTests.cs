using System;
using System.Collections.Generic;
using Game;
using ProtoMessage;
using UI;
using UnityEngine;
using Util;
using Util.SingleInstance;
using Xunit;

namespace Client.Tests
{
    /// <summary>The mail page with a friend group (job 20 after 21); the guild panel's tabs after
    /// the war page (job 26 after 47); the declarer's tip on a declaration (job 47).</summary>
    public class MailAndGuildTests : IDisposable
    {
        public MailAndGuildTests()
        {
            Launch.Prepare();
            // the guild panel reads GlobalDef and GoodsDef rows when loaded
            WirePeer.Tables((SingleInstance<GlobalDefManager>.instance, 37), (SingleInstance<GoodsDefManager>.instance, 100001),
                (SingleInstance<LanguageDefManager>.instance, 50010210));
            Launch.Prepare();
        }

        // The guild panel no other test loads: its listeners go with it (they would answer the other tests' guild replies).
        public void Dispose()
        {
            WirePeer.Unload("ui_guild_panel");
        }

        // Job 20 after 21: the mail page (the friend panel's class) lists a friend group from the contacts reply, as the
        // friend panel does, instead of failing on the group row it instantiates.
        [Fact]
        public void TheMailPageListsAFriendGroup()
        {
            using var peer = new WirePeer();
            UIFrameWork.UIManager ui = UIFrameWork.UIManager.Instance;
            ui.ShowUI("ui_email_panel", 3);
            var list = ui.GetPanel("ui_email_panel").GetComponentInChildren<UIFriendExpandList>(true);
            var res = new ResFriendsContactsMessage();
            var group = new FriendsContacts { groupID = 9, groupingName = "Hunters" };
            group.friendsList.Add(new Friends { playerId = 8002, userNickName = "Sage" });
            res.FriendsContactsList.Add(group);
            peer.Reply(MID.ResFriendsContacts, res);
            WirePeer.Pump(() => Array.Exists(list.anchorOtherContactContainer.GetComponentsInChildren<UIFriendExpandListItem>(true),
                i => i.textGroupName.text == "Hunters"));
            ui.HideAllOpenPanel();
        }

        // Job 26 after 47: the war page (three arguments) hides every side tab but War; the guild panel opened after
        // it shows them all again.
        [Fact]
        public void TheGuildPanelShowsEveryTabAfterTheWarPage()
        {
            using var peer = new WirePeer();
            UIFrameWork.UIManager ui = UIFrameWork.UIManager.Instance;
            peer.Reply(MID.ResMyGuild, new ResMyGuildMessage { status = true, guildEntity = new GuildEntity { guildEntutyId = 31, guildName = "Oak" }, guildMember = new GuildMember { member_post = GuildPost.UNIONBADGE } });
            WirePeer.Pump(() => BaseManager<GuildInfoManager>.instance.HasJoinedGuild());
            ui.ShowUI("ui_guild_panel", 0, 0, 0);
            var panel = (UIGuildPanel)ui.GetPanel("ui_guild_panel");
            Assert.False(panel.p2_toggles[0].gameObject.activeSelf);
            ui.HideUI("ui_guild_panel");
            ui.ShowUI("ui_guild_panel", "2");
            Assert.All(panel.p2_toggles, t => Assert.True(t.gameObject.activeSelf));
            ui.HideAllOpenPanel();
        }

        // Job 47: a declaration's reply (status 0, before the other guild answers) tells the declarer it was made,
        // not that the war is on.
        [Fact]
        public void TheDeclarersTipSaysTheWarIsDeclared()
        {
            using var peer = new WirePeer();
            var tips = new List<string>();
            Action<string> h = tips.Add;
            GameEventManager.instance.AddEvent(GameEventEnum.MoveTips, h);
            try
            {
                UIFrameWork.UIManager.Instance.ShowUI("ui_guild_panel", 0, 0, 0);
                peer.Reply(MID.DeclareGuildRes, new DeclareGuildResponse { status = 0 });
                WirePeer.Pump(() => tips.Count > 0);
            }
            finally { GameEventManager.instance.RemoveEvent(GameEventEnum.MoveTips, h); }
            Assert.Equal("War declared.", tips[0]);
            UIFrameWork.UIManager.Instance.HideAllOpenPanel();
        }

        // Job 28: the voice bar's leave button, clicked out of a team, does nothing; it stays bright and clickable.
        [Fact]
        public void TheVoiceLeaveButtonOutOfATeamStaysClickable()
        {
            BaseManager<TeamInfoManager>.instance.GetSelfTeamInfo().teamId = 0;
            UIFrameWork.UIManager.Instance.ShowUI("ui_guild_panel", 0, 0, 0);
            var bar = UIFrameWork.UIManager.Instance.GetPanel("ui_guild_panel").GetComponentInChildren<GuildRealtime>(true);
            var close = UITools.RecursionSearch(bar.transform, "Close").GetComponent<UnityEngine.UI.Image>();
            typeof(GuildRealtime).GetMethod("OnClickClose", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(bar, new object[] { close.gameObject });
            Assert.True(close.raycastTarget);
            UIFrameWork.UIManager.Instance.HideAllOpenPanel();
        }
    }
}
