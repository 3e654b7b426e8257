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

        // The friend panel opened at its audit tab, where the requests and the search are.
        static UnityEngine.Transform OpenAuditTab()
        {
            UIFrameWork.UIManager.Instance.ShowUI("ui_friend_panel", 1);
            var panel = UIFrameWork.UIManager.Instance.GetPanel("ui_friend_panel").transform;
            panel.Find("Root/panel_friend/ChildTabs/childToggleAudit").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
            return panel;
        }

        // A search for the name, typed and sent from that tab.
        static UIFriendSearchList Search(WirePeer peer, string name)
        {
            var search = OpenAuditTab().GetComponentInChildren<UIFriendSearchList>();
            search.inputFindPlayerName.text = name;
            search.buttonSearch.onClick.Invoke();
            Assert.Equal(name, peer.Expect<ReqSearchPlayerMessage>(MID.ReqSearchPlayer).searchName);
            return search;
        }

        // Job 21: a search that finds nobody (one's own name) tells the player so: the friend panel's not-found line
        // shows with its text (it showed empty).
        [Fact]
        public void ASearchThatFindsNobodySaysSo()
        {
            using var peer = new WirePeer();
            var search = Search(peer, "Hero");
            peer.Reply(MID.ResSearchPlayer, new ResSearchPlayerMessage());
            WirePeer.Pump(() => search.textNotFound.gameObject.activeSelf);
            Assert.Equal("Nobody.", search.textNotFound.text);
            UIFrameWork.UIManager.Instance.HideAllOpenPanel();
        }

        // Job 21: a refresh that leaves no requests (the last one accepted) shows the empty hint, not the accept-all buttons.
        [Fact]
        public void AnAuditListLeftEmptyShowsTheEmptyHint()
        {
            var audit = OpenAuditTab().GetComponentInChildren<UIFriendAuditList>();
            var friends = Util.BaseManager<Game.FriendInfoManager>.Instance;
            friends.ReceiveAuditResultList(new System.Collections.Generic.List<Friends> { new Friends { playerId = 7, userNickName = "Sage", level = 1 } });
            audit.UpdateList();
            UnityEngine.EngineLoop.RunFrames(1);
            Assert.True(audit.buttonOperationAll.activeSelf);
            friends.ReceiveAuditResultList(new System.Collections.Generic.List<Friends>());
            audit.UpdateList();
            Assert.Equal((true, false), (audit.anchorNoAudit.activeSelf, audit.buttonOperationAll.activeSelf));
            UIFrameWork.UIManager.Instance.HideAllOpenPanel();
        }

        // Job 21: a search that finds a player shows the player alone: neither the not-found line nor the prompt
        // stays beside the result (both sat beside the board the code hides).
        [Fact]
        public void ASearchThatFindsAPlayerShowsNoNotFoundLine()
        {
            using var peer = new WirePeer();
            var search = Search(peer, "Sage");
            var found = new ResSearchPlayerMessage();
            found.playerList.Add(new Friends { playerId = 7, userNickName = "Sage", level = 1 });
            peer.Reply(MID.ResSearchPlayer, found);
            WirePeer.Pump(() => search.GetComponentsInChildren<UIFriendSearchItem>().Length > 0);
            Assert.False(search.textNotFound.gameObject.activeInHierarchy || search.textFoundStart.gameObject.activeInHierarchy);
            UIFrameWork.UIManager.Instance.HideAllOpenPanel();
        }
    }
}
