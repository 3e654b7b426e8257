using Game;
using ProtoMessage;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using Xunit;

namespace Client.Tests
{
    /// <summary>Job 14: a bag piece of equipment goes to the storage from its tip, not from the goods' store tip.</summary>
    public class StoreMoveTests
    {
        public StoreMoveTests()
        {
            Launch.Prepare();
            // the tip's names, refine names (GlobalDef 48) and fight value
            WirePeer.Tables((SingleInstance<GoodsDefManager>.instance, 140013), (SingleInstance<LanguageDefManager>.instance, 60000088),
                (SingleInstance<GlobalDefManager>.instance, 48), (SingleInstance<FightDefManager>.instance, 1));
        }

        // The bag panel shows a bag piece's tip beside the storage (3); its move button says where it goes and moves it there.
        [Fact]
        public void BagPieceTipBesideTheStorageNamesAndMakesTheMove()
        {
            using var peer = new WirePeer();
            var bag = BaseManager<ItemBagPack>.Instance;
            bag.SetInfoByMessage(new BackPackListResponse { bagType = Bag_Type.Bag, isCheck = 1, GoodList = { new ItemAttribute { id = 8471, modelId = 140013, count = 1 } } });
            UIManager ui = UIManager.Instance;
            ui.HideAllOpenPanel();
            ui.ShowUI("ui_equip_tips2_panel", 3, bag.FindItem(8471));
            var move = UITools.RecursionSearch(ui.GetPanel("ui_equip_tips2_panel").transform, "buttonMove").GetComponent<UnityEngine.UI.Button>();
            Assert.NotEqual("", move.GetComponentInChildren<UnityEngine.UI.Text>().text);
            move.onClick.Invoke();
            var req = peer.Expect<BackPackTransferRequest>(MID.BackPackTransferReq);
            Assert.Equal((8471L, Bag_Type.Store), (req.itemId, req.dest_type));
        }

        // A bag piece's tip shows its description; shown again it makes its menu anew: the earlier menu's buttons go, none are added twice.
        [Fact]
        public void BagPieceTipShowsItsDescriptionAndShownAgainKeepsOneMenu()
        {
            var bag = BaseManager<ItemBagPack>.Instance;
            bag.SetInfoByMessage(new BackPackListResponse { bagType = Bag_Type.Bag, isCheck = 1, GoodList = { new ItemAttribute { id = 8472, modelId = 140013, count = 1 } } });
            UIManager ui = UIManager.Instance;
            int[] counts = new int[2];
            for (int i = 0; i < 2; i++)
            {
                ui.HideAllOpenPanel();
                ui.ShowUI("ui_equip_tips2_panel", 1, bag.FindItem(8472));
                UnityEngine.EngineLoop.RunFrames(2);
                var menus = UITools.RecursionSearch(ui.GetPanel("ui_equip_tips2_panel").transform, "buttonMenus");
                counts[i] = menus.GetComponentsInChildren<UnityEngine.UI.Button>(true).Length;
            }
            Assert.True(counts[0] > 1);
            Assert.Equal(counts[0], counts[1]);
            Assert.Contains(ui.GetPanel("ui_equip_tips2_panel").GetComponentsInChildren<UI.UIEquipTipsAttrItem>(), a => a.textShuxing.text == "Boots of dragon scale, for level 60.");
        }
    }
}
