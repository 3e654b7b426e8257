using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine.UI;
using Util.SingleInstance;
using Xunit;

namespace Client.Tests
{
    /// <summary>Job 55: panels loaded before a log-out after the re-entry.</summary>
    public class ReloginTests
    {
        public ReloginTests()
        {
            Launch.Prepare();
        }

        // Job 55: the log-out drops every listener (LoginSystem.ReturnClear); the top bar loaded before it shows the
        // next silver change after the re-entry (it kept the old count).
        [Fact]
        public void TheCurrencyBarFollowsSilverAfterALogOut()
        {
            using var peer = new WirePeer();
            UIManager ui = UIManager.Instance;
            if (ui.GetComponent<EffectQueuePlay>() == null) ui.gameObject.AddComponent<EffectQueuePlay>();
            ui.ShowUI("ui_currency_panel");
            ui.HideUI("ui_currency_panel");
            SingleInstance<LoginSystem>.instance.ReturnClear();
            ui.ShowUI("ui_currency_panel");
            Text silver = ui.GetPanel("ui_currency_panel").transform.Find("text01").GetComponent<Text>();
            var answer = new PlayerCurrencyChangeListResponse();
            answer.item.Add(new ProtoMessage.CurrencyItem { type = (Currency_Type)2000002, currentValue = 99600 });
            peer.Reply(MID.PlayerCurrencyChangeListRes, answer);
            try { WirePeer.Pump(() => silver.text == "99600"); }
            finally { ui.HideAllOpenPanel(); }
        }
    }
}
