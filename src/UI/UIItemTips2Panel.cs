/*
 * Shows the same item tip as the equipment card, but as a UIBase panel of its own, with no fight
 * value, career or marker rows and with the sell price shown as text. UpdateUI stores the item and
 * loads the quality background, frame and icon sprites. It then rebuilds the action menu for the
 * tip type, sets the coloured name and price, and recreates six attribute rows. Each button
 * handler hides this panel and then acts on the stored item through the bag or slot managers.
 */
using Game;
using System;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Resources;
using DG.Tweening;
using ProtoMessage;

namespace UI
{
    /// <summary>
    /// 单个装备提示，去除了战斗评分和评分解释，物品出售改为文本直接显示售价
    /// </summary>
    public class UIItemTips2Panel : UIBase
    {
        public Image imageQualityBg;
        public Image imageQuality;
        public Image imageIcon;
        public Text textName;

        public VerticalLayoutGroup layoutGroup;
        public UIEquipTipsAttrItem arrtItemPrefab;

        public GameObject buttomPanel;
        public Text textSell;
        public Button buttonMore;
        public Image imageJiantou;
        public VerticalLayoutGroup buttonMenus;
        public Button buttonMenuItem;
        public Button buttonShare;

        /// <summary>
        /// Whether the button menu is open; buttonMore flips it and ResetButtonMenu clears it.
        /// </summary>
        private bool isUnfold;
        private Item curItem;

        void Awake()
        {
            // Each click flips isUnfold, turns the arrow to -180 degrees or back over 0.1 s, and
            // shows or hides the menu to match.
            buttonMore.onClick.AddListener(() =>
            {
                isUnfold = !isUnfold;
                if (isUnfold)
                {
                    imageJiantou.rectTransform.DORotate(new Vector3(0, 0, -180), 0.1f);
                    buttonMenus.gameObject.SetActive(true);
                }
                else
                {
                    imageJiantou.rectTransform.DORotate(new Vector3(0, 0, 0), 0.1f);
                    buttonMenus.gameObject.SetActive(false);
                }
            });
        }

        /// <summary>
        /// 重置按钮菜单
        /// </summary>
        public void ResetButtonMenu()
        {
            isUnfold = false;
            // A zero duration snaps the arrow back, so every refresh starts with the menu closed.
            imageJiantou.rectTransform.DORotate(new Vector3(0, 0, 0), 0f);
            buttonMenus.gameObject.SetActive(false);
        }

        /// <summary>
        /// 刷新按钮菜单
        /// </summary>
        /// <param name="item"></param>
        private void UpdateButtonMenus(Item item, int equipTipsItemType)
        {
            ResetButtonMenu();
            // Sharing is clickable only for quality 3 and above.
            buttonShare.interactable = item.m_defInfo.m_quality >= 3;
            // Removes buttons from the last refresh, inactive ones included, while keeping the
            // template that CreateButton clones.
            var buttons = buttonMenus.GetComponentsInChildren<Button>(true);
            foreach (var button in buttons)
            {
                if (button == buttonMenuItem) continue;
                Destroy(button.gameObject);
            }
            // Equipped items get unload and strengthen; here strengthen is added without a
            // function-open check.
            if (equipTipsItemType == 0)//装备栏
            {
                string str = Helper.GetLanguage(10020307);
                CreateButton(str).onClick.AddListener(OnUnloadButtonClick);
                string str1 = Helper.GetLanguage(60000022);
                CreateButton(str1).onClick.AddListener(OnStrengthButtonClick);
            }
            else if (equipTipsItemType == 3)//推荐列表
            {

            }
            else//背包
            {
                string str = Helper.GetLanguage(10020306);
                CreateButton(str).onClick.AddListener(OnLoadButtonClick);
                string str1 = Helper.GetLanguage(10020304);
                CreateButton(str1).onClick.AddListener(OnStrengthButtonClick);
                if (item.m_defInfo.m_canSell == 1)
                {
                    string str3 = Helper.GetLanguage(50010307);
                    CreateButton(str3).onClick.AddListener(OnSellButtonClick);
                }
            }
        }

        private void OnLoadButtonClick()
        {
            // Hides the panel, publishes curItem as the bag's selection, then requests use with
            // this panel as the owner.
            HideSelf();
            BaseManager<ItemBagPack>.Instance.curSelectItem = curItem;
            BaseManager<ItemBagPack>.Instance.RequestUseBackPackItem(this);
        }

        private void OnUnloadButtonClick()
        {
            HideSelf();
            BaseManager<ItemBagPack>.Instance.curSelectItem = curItem;
            // Unequips by the item's part type m_subType.
            BaseManager<EquipSlotManager>.Instance.UnEquip(curItem.m_defInfo.m_subType);
        }

        private void OnSellButtonClick()
        {
            HideSelf();
            BaseManager<ItemBagPack>.Instance.curSelectItem = curItem;
            BaseManager<ItemBagPack>.Instance.RequestSellBackPackItem();
        }

        private void OnStrengthButtonClick()
        {
            HideSelf();
            // The panel is already hidden; only opening the intensify tab depends on having an
            // item.
            if (curItem != null)
            {
                UIManager.Instance.ShowUI("ui_equip_panel", UIEquipPanel.EquipType.Intensify, curItem.m_defInfo.m_subType);
            }
        }

        private Button CreateButton(string name)
        {
            // Clones the template beside it and resets scale, since SetParent keeps world scale.
            // This lookup finds only an active label.
            Button newButton = GameObject.Instantiate<Button>(buttonMenuItem);
            newButton.transform.SetParent(buttonMenuItem.transform.parent);
            newButton.transform.localScale = Vector3.one;
            Text text = newButton.GetComponentInChildren<Text>();
            text.text = name;
            newButton.name = name;
            newButton.gameObject.SetActive(true);
            return newButton;
        }

        /// <summary>
        /// 更新UI
        /// </summary>
        /// <param name="item"></param>
        public void UpdateUI(Item item, int equipTipsItemType)
        {
            // Must be set before UpdateButtonMenus, because the handlers it wires read curItem.
            curItem = item;
            // Qualities 0 and 1 have no background; higher qualities load one asynchronously.
            if (item.m_defInfo.m_quality == 0 || item.m_defInfo.m_quality == 1)
            {
                imageQualityBg.gameObject.SetActive(false);
            }
            else
            {
                imageQualityBg.gameObject.SetActive(true);
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemTipsBgRes(item.m_defInfo.m_quality), (Sprite _sprite) =>
                {
                    this.imageQualityBg.sprite = _sprite;
                }, false);
            }
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(item.m_defInfo.m_quality), (Sprite _sprite) =>
            {
                this.imageQuality.sprite = _sprite;
            }, false);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(item.m_defInfo.m_icon, (Sprite _sprite) =>
            {
                this.imageIcon.sprite = _sprite;
            }, false);
            UpdateButtonMenus(item, equipTipsItemType);
            string color = ItemBagPack.GetItemQualityColorStr(item.m_defInfo.m_quality);
            // The refine name is prefixed and the whole name wrapped in the quality colour. A
            // positive intensify level of 5 adds a green " (+5)".
            string name = string.Format("<color=#{0}>{1}</color>", color, EquipRefineUtils.Instance.GetEquipRefineName(item.refineLevel) + item.m_defInfo.m_name);
            int intensifyLevel = BaseManager<EquipIntensifyManager>.Instance.GetIntensifyLevel(item);
            if (intensifyLevel > 0)
            {
                textName.text = name + " <color=#32f29f>(+" + intensifyLevel + ")</color>";
            }
            else
            {
                textName.text = name;
            }
            // Shows the price label and the price in yellow: a price of 120 gives
            // "label：<color=#F0DC58>120</color>".
            textSell.text = Helper.GetLanguage(50010314) + "：<color=#F0DC58>" + item.m_defInfo.m_sellprice + "</color>";

            // Destroys the active rows from the previous refresh before rebuilding.
            var attrItems = layoutGroup.GetComponentsInChildren<UIEquipTipsAttrItem>();
            foreach (var attrItem in attrItems)
            {
                Destroy(attrItem.gameObject);
            }

            //基础属性
            for (int index = 0; index <= 5; index++)
            {
                // Builds six rows, indices 0 to 5; the layout group stacks each clone, and each
                // draws the attribute at its index.
                UIEquipTipsAttrItem attrItem = UnityEngine.Object.Instantiate<UIEquipTipsAttrItem>(arrtItemPrefab);
                attrItem.transform.SetParent(layoutGroup.transform);
                attrItem.transform.localScale = Vector3.one;
                attrItem.gameObject.SetActive(true);
                attrItem.UpdateItem(item, index, equipTipsItemType);
            }
        }
    }
}
