using UIFrameWork;
using Xunit;

namespace Client.Tests
{
    /// <summary>Job 55: what a log-out leaves on the screen.</summary>
    public class System2Tests
    {
        public System2Tests()
        {
            Launch.Prepare();
        }

        // Job 55: the log-out hides every panel (HideAllOpenPanel); hiding the last one brings none of them back.
        [Fact]
        public void HidingEveryPanelLeavesNoneShown()
        {
            UIManager ui = UIManager.Instance;
            ui.HideAllOpenPanel();
            ui.ShowUI("ui_notice_panel", 400);
            ui.ShowUI("ui_announce_panel");
            Assert.True(ui.IsShowPanel("ui_notice_panel") && ui.IsShowPanel("ui_announce_panel"));
            ui.HideAllOpenPanel();
            Assert.False(ui.IsShowPanel("ui_notice_panel") || ui.IsShowPanel("ui_announce_panel"));
        }
    }
}
