using ProtoMessage;
using UI;
using Xunit;

namespace Client.Tests
{
    /// <summary>Faults found in the social jobs 22, 23 and 27 (social-c).</summary>
    public class SocialCTests
    {
        public SocialCTests()
        {
            Launch.Prepare();
        }

        // Job 22: the bond notice hides every panel; when it closes, a tip that was up shows again with its own args
        // (shown with none, UITipsPanel.PreShow threw and the notice stayed up).
        [Fact]
        public void APanelHiddenForTheBondNoticeShowsAgainWithItsArgs()
        {
            UIFrameWork.UIManager ui = UIFrameWork.UIManager.Instance;
            ui.HideAllOpenPanel();
            UITipsPanel.DoSimple("Join the team?", true, b => { });
            ui.HideAllActivePanel();
            ui.ShowUI("ui_friend_panel", 4);
            ui.HideUI("ui_friend_panel");
            Assert.True(ui.IsShowPanel("ui_tips_panel") && !ui.IsShowPanel("ui_friend_panel"));
            ui.HideAllOpenPanel();
        }

        // Job 22: a panel hidden for the notice and destroyed meanwhile (a scene change) does not come back after it.
        [Fact]
        public void APanelDestroyedForTheNoticeStaysGone()
        {
            UIFrameWork.UIManager ui = UIFrameWork.UIManager.Instance;
            ui.HideAllOpenPanel();
            ui.ShowUI("ui_horse_race_lamp_panel");
            ui.HideAllActivePanel();
            ui.RecoverToDefault();
            ui.ShowUI("ui_friend_panel", 4);
            ui.HideUI("ui_friend_panel");
            Assert.False(ui.IsShowPanel("ui_horse_race_lamp_panel"));
            ui.HideAllOpenPanel();
        }

        // Job 23: a team's recruit line reaches a player outside a team filled in, not as its raw template.
        [Fact]
        public void ARecruitLineIsFilledInForAPlayerOutsideATeam()
        {
            UIFrameWork.UIManager.Instance.ShowUI("ui_chat_panel");
            Chat_Mini mini = UIFrameWork.UIManager.Instance.GetPanel("ui_chat_panel").GetComponentInChildren<Chat_Mini>(true);
            var line = new ChatBase.MessageData { channel = Protos_ChatType.TEAMRECRUIT, sender = new PersonInfo { id = 8, name = "Sage" }, content = "Any target,1-100 level,Join us,[Join]", json = "{0}({1}){2}{3}" };
            Assert.EndsWith("Any target(1-100 level)Join us[Join]", mini.AssemblyMessage(line).label);
            UIFrameWork.UIManager.Instance.HideAllOpenPanel();
        }
    }
}
