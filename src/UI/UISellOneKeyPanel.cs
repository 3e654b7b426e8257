/*
 * Bulk-sells backpack items by quality. The toggle at index i shows and edits the auto-sell
 * setting for quality i + 1, and the sell button at index i is enabled only when the backpack
 * holds items of quality i + 1. OnLoaded subscribes the toggle refresh to BackPackUI_QualitySell
 * and requests the quality-sell list, so the toggles are rebuilt when that data arrives. PreShow
 * rebuilds both rows from current data each time the panel opens.
 */
using System.Collections.Generic;
using Game;
using UIFrameWork;
using UnityEngine.UI;

namespace UI
{
    public class UISellOneKeyPanel : UIBase
    {
        public Toggle[] sliderButtons;

        public Button[] sellButtons;

        public override void OnLoaded()
        {
            base.OnLoaded();
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent(
                GameEventEnum.BackPackUI_QualitySell, initSliderButtons);
            Util.BaseManager<ItemBagPack>.Instance.RequestBackPackQualitySellList();
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            initSliderButtons();
            initQualitys();
        }

        private void initSliderButtons()
        {
            for (int i = 0; i < sliderButtons.Length; i++)
            {
                // Copied into a per-iteration local because every closure over i would see its
                // final value.
                int qualityNum = i + 1;
                // Listeners are cleared before isOn is set, so applying the stored value sends no
                // change request, and repeated rebuilds do not stack handlers.
                sliderButtons[i].onValueChanged.RemoveAllListeners();
                if (Util.BaseManager<ItemBagPack>.Instance.GetConfigQualitySell().ContainsKey((ProtoMessage.Item_Quality) qualityNum))
                {
                    bool isSell;
                    Util.BaseManager<ItemBagPack>.Instance.GetConfigQualitySell().TryGetValue((ProtoMessage.Item_Quality) qualityNum, out isSell);
                    sliderButtons[i].isOn = isSell;
                }
                else
                {
                    // A quality absent from the config map shows as off.
                    sliderButtons[i].isOn = false;
                }
                sliderButtons[i].onValueChanged.AddListener((bool value) =>
                {
                    // The local setting is updated first, then the change is sent as a request.
                    Util.BaseManager<ItemBagPack>.Instance.ReceiveQualitySellChange((ProtoMessage.Item_Quality) qualityNum, value);
                    Util.BaseManager<ItemBagPack>.Instance.RequestQualitySellChange(qualityNum, value);
                });
            }
        }

        private void initQualitys()
        {
            for (int i = 0; i < sellButtons.Length; i++)
            {
                sellButtons[i].interactable =
                    Util.BaseManager<ItemBagPack>.Instance.GetBackPackQualityItems(i + 1).Count > 0;
            }
        }

        /// <summary>
        /// qualityNum is the same 1-based quality the buttons use; the price tip lists
        /// GetSellPrice's rewards, and the sell request goes out only from the tip's confirm
        /// callback.
        /// </summary>
        public void SellOnClick(int qualityNum)
        {
            var items = Util.BaseManager<ItemBagPack>.Instance.GetBackPackQualityItems(qualityNum);
            List<RewardItem> ris =
                Util.BaseManager<ItemBagPack>.instance.GetSellPrice(items);

            UITipsPanel.DoPriceTip(string.Empty, ris, () =>
            {
                Util.BaseManager<ItemBagPack>.Instance.RequestBackPackQualitySell(qualityNum);
            }, null);
        }

        public void Cancel()
        {
            HideSelf();
        }
    }
}
