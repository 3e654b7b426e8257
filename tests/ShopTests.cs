using Game;
using ProtoMessage;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using Xunit;

namespace Client.Tests
{
    /// <summary>Job 29: the quick-buy panel, as a get-ways row opens it for an item.</summary>
    public class ShopTests
    {
        public ShopTests()
        {
            Launch.Prepare();
        }

        // The panel asks the item's shop row for its limit, draws on the answer and buys that row by the count set.
        [Fact]
        public void QuickBuyAsksTheItemsShopRowAndBuysIt()
        {
            WirePeer.Tables((SingleInstance<GoodsDefManager>.instance, 40321), (SingleInstance<Shop_scoreDefManager>.instance, 290301));
            using var peer = new WirePeer();
            UIManager ui = UIManager.Instance;
            ui.HideAllOpenPanel();
            ui.ShowUI("ui_quick_buy_panel", "40321");
            Assert.Equal(290301, peer.Expect<ReqShopNumListMessage>(MID.ReqShopNumList).modelId[0]);
            var res = new ResShopNumListMessage();
            res.goodsInfo.Add(new ShopGoodsInfo { goodID = 290301 });
            peer.Reply(MID.ResShopNumList, res);
            var panel = (UIQuickBuyPanel)ui.GetPanel("ui_quick_buy_panel");
            UnityEngine.UI.Text cost = UITools.RecursionSearch(panel.transform, "CostNum").GetComponent<UnityEngine.UI.Text>();
            WirePeer.Pump(() => { UnityEngine.EngineLoop.Tick(); return cost.text == "150"; });
            foreach (string button in new[] { "BtnAdd", "ButtonBuy" })
            {
                UnityEngine.GameObject go = UITools.RecursionSearch(panel.transform, button).gameObject;
                UIEventListener.Get(go).OnClick(go);
            }
            var buy = peer.Expect<ReqBuyGoodsMessage>(MID.ReqBuyGoods);
            Assert.Equal(290301, buy.goodID);
            Assert.Equal(2, buy.num);
            ui.HideAllOpenPanel();
        }
    }
}
