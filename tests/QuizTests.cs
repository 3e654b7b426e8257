using System.Collections.Generic;
using UnityEngine.UI;
using Util.SingleInstance;
using Xunit;

namespace Client.Tests
{
    /// <summary>Job 50: the world quiz's progress label.</summary>
    public class QuizTests
    {
        // The world quiz colours its "01/02" progress with a rich-text tag the engine reads (a hex colour takes '#').
        [Fact]
        public void TheWorldQuizProgressTagIsAColour()
        {
            Launch.Prepare();
            // the panel shows the question's row
            WirePeer.Tables((SingleInstance<World_question_bankDefManager>.instance, 80001), (SingleInstance<LanguageDefManager>.instance, 50010524));
            UIFrameWork.UIManager ui = UIFrameWork.UIManager.Instance;
            ui.ShowUI("ui_world_answer_panel", new List<int> { 80001, 80002 });
            var progress = UITools.RecursionSearch(ui.GetPanel("ui_world_answer_panel").transform, "Title_Progress").GetComponent<Text>();
            Assert.Contains("<color=#F0DC58FF>01/02</color>", progress.text);
            ui.HideAllOpenPanel();
        }
    }
}
