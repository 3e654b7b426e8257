using UIFrameWork;
using Util.SingleInstance;
using Xunit;

namespace Client.Tests
{
    /// <summary>Job 29/30: the shop opened a second time.</summary>
    public class V4Tests
    {
        public V4Tests()
        {
            Launch.Prepare();
        }

        // The first show hides the guild tab; the next show still writes its label and shows the currency bar.
        [Fact]
        public void TheShopOpensAgainAfterItIsClosed()
        {
            if (SingleInstance<GlobalDefManager>.instance.GetDataByID(41) == null) SingleInstance<GlobalDefManager>.instance.LoadFile(); // as Configure does
            WirePeer.Pump(() => { UnityEngine.EngineLoop.Tick(); return SingleInstance<GlobalDefManager>.instance.GetDataByID(41) != null; });
            UIManager ui = UIManager.Instance;
            ui.HideAllOpenPanel();
            ui.ShowUI("ui_shop_panel");
            Game.GameEventManager.Instance.OnEvent(Game.GameEventEnum.ShopList_Update); // the list's answer: the tabs reset
            ui.HideUI("ui_shop_panel");
            ui.ShowUI("ui_shop_panel");
            Assert.True(ui.IsShowPanel("ui_shop_panel") && ui.IsShowPanel("ui_currency_panel"));
            ui.HideAllOpenPanel();
        }
    }
}
