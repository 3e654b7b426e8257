/*
 * Confirmation popup for equipment inheritance. PreShow receives the main item and the inheriting
 * item and loads the main item's quality frame and icon. The swap button reopens the equip panel
 * in Inherit mode with both items, then closes the popup.
 */
using Game;
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    //装备传承确认弹出框

    public class UIEquipInheritTipsPanel : UIBase
    {
        [SerializeField]
        Button buttonClose;         //关闭
        [SerializeField]
        Image imageQuality;         //品质
        [SerializeField]
        Image imageIcon;            //装备资源
        [SerializeField]
        Button button_to;           //换装备
        Item mainItem;              //主装备
        Item inheritItem;           //传承装备

        public static bool ShowEquipInheritTips(Item item)
        {
            return true;
        }

        public override void OnLoaded()
        {
            base.OnLoaded();

            // A click anywhere on the popup root closes it, in the same way as the close button.
            UIBase.AddEventTrigger(gameObject, UnityEngine.EventSystems.EventTriggerType.PointerClick, (eventdata) =>
            {
                HideSelf();
            });

            buttonClose.onClick.AddListener(() =>
            {
                HideSelf();
            });

            button_to.onClick.AddListener(() =>
            {
                // Uses the items stored by PreShow, so PreShow must have run before this button
                // can be used.
                UIManager.Instance.ShowUI("ui_equip_panel", UIEquipPanel.EquipType.Inherit, mainItem.ID, inheritItem);
                HideSelf();
            });
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // Expects _args[0] to be the main item and _args[1] the inheriting item. The casts
            // throw if the arguments are of another type.
            mainItem = (Item)_args[0];
            inheritItem = (Item)_args[1];
            // The sprites are assigned in the callbacks once ResourceManager delivers them.
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(mainItem.m_defInfo.m_quality), (_sprite) =>
                {
                    imageQuality.sprite = _sprite;
                });

            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(mainItem.m_defInfo.m_icon, (_sprite) =>
            {
                imageIcon.sprite = _sprite;
            });
        }

    }
}
