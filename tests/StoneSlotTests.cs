using Game;
using UI;
using ProtoMessage;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using Xunit;

namespace Client.Tests
{
    /// <summary>Job 15: the gems page's slots, one picked at a time.</summary>
    public class StoneSlotTests
    {
        public StoneSlotTests()
        {
            Launch.Prepare();
        }

        // A slot clicked after another is the one whose sockets and gems show, also when it was picked before (job 29's
        // robe, then job 15's weapon and the robe again).
        [Fact]
        public void EachSlotClickedPicksItsSlot()
        {
            WirePeer.Tables((SingleInstance<GoodsDefManager>.instance, 40321), (SingleInstance<LanguageDefManager>.instance, 50010252),
                (SingleInstance<GlobalDefManager>.instance, 76));
            using var peer = new WirePeer();
            UIManager ui = UIManager.Instance;
            ui.HideAllOpenPanel();
            ui.ShowUI("ui_equip_panel", UIEquipPanel.EquipType.Stone);
            var slots = UITools.RecursionSearch(ui.GetPanel("ui_equip_panel").transform, "slotPos");
            foreach (var (slot, part) in new[] { ("Robe", EquipPart.Clothe), ("Weapon", EquipPart.Weapon), ("Robe", EquipPart.Clothe) })
            {
                var toggle = slots.Find(slot).GetComponent<UnityEngine.UI.Toggle>();
                toggle.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null) { button = UnityEngine.EventSystems.PointerEventData.InputButton.Left });
                Assert.Equal(part, BaseManager<JewelManager>.instance.curEqPart);
            }
            ui.HideAllOpenPanel();
            WirePeer.Unload("ui_equip_panel"); // its listeners would draw other tests' equipment
        }
    }
}
