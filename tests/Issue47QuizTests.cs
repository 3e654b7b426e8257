using System.Collections.Generic;
using UnityEngine.UI;
using Util.SingleInstance;
using Xunit;

namespace Client.Tests
{
    /// <summary>Issue 47, job 50: the world quiz's progress label.</summary>
    public class Issue47QuizTests
    {
        // The world quiz colours its "01/02" progress with a rich-text tag the engine reads (a hex colour takes '#').
        [Fact]
        public void TheWorldQuizProgressTagIsAColour()
        {
            Launch.Prepare();
            var bank = SingleInstance<World_question_bankDefManager>.instance;
            var language = SingleInstance<LanguageDefManager>.instance;
            if (bank.GetDataByID(80001) == null) bank.LoadFile(); // as Configure does: the panel shows the question's row
            if (language.GetDataByID(50010524) == null) language.LoadFile();
            WirePeer.Pump(() => { UnityEngine.EngineLoop.Tick(); return bank.GetDataByID(80001) != null && language.GetDataByID(50010524) != null; });
            UIFrameWork.UIManager ui = UIFrameWork.UIManager.Instance;
            ui.ShowUI("ui_world_answer_panel", new List<int> { 80001, 80002 });
            var progress = UITools.RecursionSearch(ui.GetPanel("ui_world_answer_panel").transform, "Title_Progress").GetComponent<Text>();
            Assert.Contains("<color=#F0DC58FF>01/02</color>", progress.text);
            ui.HideAllOpenPanel();
        }
    }
}
