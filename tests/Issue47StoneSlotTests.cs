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
    public class Issue47StoneSlotTests
    {
        public Issue47StoneSlotTests()
        {
            Launch.Prepare();
        }

        // A slot clicked after another is the one whose sockets and gems show, also when it was picked before (job 29's
        // robe, then job 15's weapon and the robe again).
        [Fact]
        public void EachSlotClickedPicksItsSlot()
        {
            if (SingleInstance<GoodsDefManager>.instance.GetDataByID(40321) == null) SingleInstance<GoodsDefManager>.instance.LoadFile(); // as Configure does
            if (SingleInstance<LanguageDefManager>.instance.GetDataByID(50010252) == null) SingleInstance<LanguageDefManager>.instance.LoadFile();
            if (SingleInstance<GlobalDefManager>.instance.GetDataByID(76) == null) SingleInstance<GlobalDefManager>.instance.LoadFile();
            WirePeer.Pump(() => { UnityEngine.EngineLoop.Tick(); return SingleInstance<GoodsDefManager>.instance.GetDataByID(40321) != null
                && SingleInstance<LanguageDefManager>.instance.GetDataByID(50010252) != null && SingleInstance<GlobalDefManager>.instance.GetDataByID(76) != null; });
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
        }
    }
}
