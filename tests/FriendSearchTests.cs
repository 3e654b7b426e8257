using ProtoMessage;
using UI;
using Xunit;

namespace Client.Tests
{
    /// <summary>Job 21: the refused search.</summary>
    public class FriendSearchTests
    {
        public FriendSearchTests()
        {
            Launch.Prepare();
        }

        // Job 21: a search that finds nobody (one's own name) tells the player so: the friend panel's not-found line
        // shows with its text (it showed empty).
        [Fact]
        public void ASearchThatFindsNobodySaysSo()
        {
            using var peer = new WirePeer();
            UIFrameWork.UIManager ui = UIFrameWork.UIManager.Instance;
            ui.ShowUI("ui_friend_panel", 1);
            var panel = ui.GetPanel("ui_friend_panel").transform;
            panel.Find("Root/panel_friend/ChildTabs/childToggleAudit").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
            var search = panel.GetComponentInChildren<UIFriendSearchList>();
            search.inputFindPlayerName.text = "Hero";
            search.buttonSearch.onClick.Invoke();
            Assert.Equal("Hero", peer.Expect<ReqSearchPlayerMessage>(MID.ReqSearchPlayer).searchName);
            peer.Reply(MID.ResSearchPlayer, new ResSearchPlayerMessage());
            WirePeer.Pump(() => search.textNotFound.gameObject.activeSelf);
            Assert.Equal("Nobody.", search.textNotFound.text);
            ui.HideAllOpenPanel();
        }

        // Job 21: a refresh that leaves no requests (the last one accepted) shows the empty hint, not the accept-all buttons.
        [Fact]
        public void AnAuditListLeftEmptyShowsTheEmptyHint()
        {
            UIFrameWork.UIManager ui = UIFrameWork.UIManager.Instance;
            ui.ShowUI("ui_friend_panel", 1);
            var panel = ui.GetPanel("ui_friend_panel").transform;
            panel.Find("Root/panel_friend/ChildTabs/childToggleAudit").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
            var audit = panel.GetComponentInChildren<UIFriendAuditList>();
            var friends = Util.BaseManager<Game.FriendInfoManager>.Instance;
            friends.ReceiveAuditResultList(new System.Collections.Generic.List<Friends> { new Friends { playerId = 7, userNickName = "Sage", level = 1 } });
            audit.UpdateList();
            UnityEngine.EngineLoop.RunFrames(1);
            Assert.True(audit.buttonOperationAll.activeSelf);
            friends.ReceiveAuditResultList(new System.Collections.Generic.List<Friends>());
            audit.UpdateList();
            Assert.Equal((true, false), (audit.anchorNoAudit.activeSelf, audit.buttonOperationAll.activeSelf));
            ui.HideAllOpenPanel();
        }

        // Job 21: a search that finds a player shows the player alone: neither the not-found line nor the prompt
        // stays beside the result (both sat beside the board the code hides).
        [Fact]
        public void ASearchThatFindsAPlayerShowsNoNotFoundLine()
        {
            using var peer = new WirePeer();
            UIFrameWork.UIManager ui = UIFrameWork.UIManager.Instance;
            ui.ShowUI("ui_friend_panel", 1);
            var panel = ui.GetPanel("ui_friend_panel").transform;
            panel.Find("Root/panel_friend/ChildTabs/childToggleAudit").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
            var search = panel.GetComponentInChildren<UIFriendSearchList>();
            search.inputFindPlayerName.text = "Sage";
            search.buttonSearch.onClick.Invoke();
            peer.Expect<ReqSearchPlayerMessage>(MID.ReqSearchPlayer);
            var found = new ResSearchPlayerMessage();
            found.playerList.Add(new Friends { playerId = 7, userNickName = "Sage", level = 1 });
            peer.Reply(MID.ResSearchPlayer, found);
            WirePeer.Pump(() => search.GetComponentsInChildren<UIFriendSearchItem>().Length > 0);
            Assert.False(search.textNotFound.gameObject.activeInHierarchy || search.textFoundStart.gameObject.activeInHierarchy);
            ui.HideAllOpenPanel();
        }
    }
}
