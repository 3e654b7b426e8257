/*
 * Fills one equipment tip card from an Item. It loads the quality background, frame and icon
 * sprites asynchronously, then sets the coloured name, fight value, binding, level, career and
 * part texts, six attribute rows and a foldable menu of action buttons. UpdateUI is the entry
 * point: it stores curItem, the tip type and the hide flag before calling UpdateButtonMenus, which
 * reads them. The button handlers later act on curItem through the bag and slot managers, and each
 * first hides the owning UiBase. SetAttrRange runs last, listing base attribute ranges and
 * resizing the "more" panel to fit them.
 */
using Game;
using System;
using System.Collections.Generic;
using System.Text;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Resources;
using ProtoMessage;
using DG.Tweening;

namespace UI
{
    /// <summary>
    /// 单个装备提示
    /// </summary>
    public class UIEquipTipsItem : MonoBehaviour
    {
        /// <summary>
        /// The panel that owns this card; every action handler calls HideSelf on it before acting.
        /// </summary>
        public UIBase UiBase;

        public Image imageQualityBg;
        public Image imageQuality;
        public Image imageIcon;
        public Image imageZhuangbei;
        public Image imageTuijian;
        public Text textName;
        public Text textFightValue;
        public Text textStateValue;
        public Text textLevelValue;
        public Text textCareer;
        public Text textEquipType;

        public VerticalLayoutGroup layoutGroup;
        public UIEquipTipsAttrItem arrtItemPrefab;

        public GameObject buttomPanel;
        public Text textSell;
        public Image imageSellIcon;
        public Button buttonMore;//更多按钮
        public Button buttonMove;//移动按钮
        public Image imageJiantou;
        public VerticalLayoutGroup buttonMenus;
        public Button buttonMenuItem;
        public Button buttonShare;
        public Toggle toggleMore;
        public Image imageMore;
        public Text textMoreAttr;//更多属性文本
        public RectTransform qualityView;
        public Text textQualityNum;//品质文本


        /// <summary>
        /// Whether the button menu is open; buttonMore flips it and ResetButtonMenu clears it.
        /// </summary>
        private bool isUnfold;
        /// <summary>
        /// Built once in Awake and assigned to textQualityNum on every UpdateUI.
        /// </summary>
        private string QualityView_Text = string.Empty;

        void Awake()
        {
            // The global definition value is a comma-separated list. Passed as the params array of
            // string.Format, each piece fills one placeholder in order: "a,b" fills {0} with a and
            // {1} with b.
            string[] num = GlobalDefManager.Instance.GetDataByID(140).m_value.Split(',');
            QualityView_Text = Helper.GetLanguage(50010306);
            QualityView_Text = string.Format(QualityView_Text, num);
            // Registered once per card. Each click flips isUnfold, rotates the arrow to -180
            // degrees or back to 0 over 0.1 s, and shows or hides the menu to match.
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
            // A zero duration snaps the arrow back with no visible turn, so a refreshed card
            // always starts with the menu closed.
            imageJiantou.rectTransform.DORotate(new Vector3(0, 0, 0), 0f);
            buttonMenus.gameObject.SetActive(false);
        }

        /// <summary>
        /// 刷新按钮菜单
        /// </summary>
        /// <param name="item"></param>
        private void UpdateButtonMenus(Item item, int equipTipsItemType)
        {
            // Sets the defaults first: bottom panel visible unless hidden, more and share shown,
            // move hidden. The storage branches below override them. isHideMoreButton must already
            // be stored by UpdateUI.
            buttomPanel.SetActive(!isHideMoreButton);
            buttonMore.gameObject.SetActive(true);
            buttonShare.gameObject.SetActive(true);
            buttonMove.gameObject.SetActive(false);

            ResetButtonMenu();
            // Sharing is clickable only for quality 3 and above.
            buttonShare.interactable = item.m_defInfo.m_quality >= 3;
            // Removes buttons made by earlier calls, including inactive ones. The template
            // buttonMenuItem is skipped because CreateButton clones it.
            var buttons = buttonMenus.GetComponentsInChildren<Button>(true);
            foreach (var button in buttons)
            {
                if (button == buttonMenuItem)
                {
                    continue;
                }
                Destroy(button.gameObject);
            }
            // Equipped items get an unload button, plus a strengthen button when that function is
            // open at the main character's current level.
            if (equipTipsItemType == 0)//装备栏
            {
                string str = Helper.GetLanguage(10020307);
                CreateButton(str).onClick.AddListener(OnUnloadButtonClick);
                if (SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.QIANGHUA, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false))
                {
                    string str1 = Helper.GetLanguage(60000022);
                    CreateButton(str1).onClick.AddListener(OnStrengthButtonClick);
                }
            }
            else if (equipTipsItemType == 3)//推荐列表
            {

            }
            else if (equipTipsItemType == 4)//仓库
            {
                // Types 4 and 5 swap the menu for a single move button. Only its label differs,
                // and ButtonClickItemMove picks the direction from the same type.
                buttonMore.gameObject.SetActive(false);
                buttonShare.gameObject.SetActive(false);
                buttonMove.gameObject.SetActive(true);
                buttonMove.GetComponentInChildren<Text>().text = Helper.GetLanguage(60000096);
            }
            else if (equipTipsItemType == 5)//仓库
            {
                buttonMore.gameObject.SetActive(false);
                buttonShare.gameObject.SetActive(false);
                buttonMove.gameObject.SetActive(true);
                buttonMove.GetComponentInChildren<Text>().text = Helper.GetLanguage(60000095);
            }
            else//背包
            {

                // Every other type, including 1 and 2, gets load, then strengthen if the function
                // is open, then sell when m_canSell is 1.
                string str = Helper.GetLanguage(10020306);
                CreateButton(str).onClick.AddListener(OnLoadButtonClick);
                if (SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.QIANGHUA, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false))
                {
                    string str1 = Helper.GetLanguage(10020304);
                    CreateButton(str1).onClick.AddListener(OnStrengthButtonClick);
                }
                if (item.m_defInfo.m_canSell == 1)
                {
                    string str3 = Helper.GetLanguage(50010307);
                    CreateButton(str3).onClick.AddListener(OnSellButtonClick);
                }
            }
        }

        private void OnLoadButtonClick()
        {
            UiBase.HideSelf();
            // Publishes this card's item as the bag's current selection before the use request,
            // and passes the owning panel along.
            BaseManager<ItemBagPack>.Instance.curSelectItem = curItem;
            BaseManager<ItemBagPack>.Instance.RequestUseBackPackItem(UiBase);
        }

        private void OnUnloadButtonClick()
        {
            UiBase.HideSelf();
            BaseManager<ItemBagPack>.Instance.curSelectItem = curItem;
            // Unequips by the item's part type, the same m_subType that indexes s_parts_name.
            BaseManager<EquipSlotManager>.Instance.UnEquip(curItem.m_defInfo.m_subType);
        }

        private void OnSellButtonClick()
        {
            UiBase.HideSelf();
            BaseManager<ItemBagPack>.Instance.curSelectItem = curItem;
            BaseManager<ItemBagPack>.Instance.RequestSellBackPackItem();
        }

        private void OnStrengthButtonClick()
        {
            UiBase.HideSelf();
            // The panel is hidden even when there is no item; only opening the equip panel is
            // skipped.
            if (curItem != null)
            {
                // Opens the equip panel on the intensify tab for this item's part type.
                UIManager.Instance.ShowUI("ui_equip_panel", UIEquipPanel.EquipType.Intensify, curItem.m_defInfo.m_subType);
            }
        }

        private Button CreateButton(string name)
        {
            // Clones the template into the template's own parent. SetParent keeps world scale, so
            // local scale is reset to 1. The label is found even if inactive, and the clone is
            // activated so it shows whatever the template's state.
            Button newButton = GameObject.Instantiate<Button>(buttonMenuItem);
            newButton.transform.SetParent(buttonMenuItem.transform.parent);
            newButton.transform.localScale = Vector3.one;
            Text text = newButton.GetComponentInChildren<Text>(true);
            text.text = name;
            newButton.name = name;
            newButton.gameObject.SetActive(true);
            return newButton;
        }

        /// <summary>
        /// 更新UI
        /// </summary>
        /// <param name="item"></param>
        public void UpdateUI(Item item, int equipTipsItemType, bool isHideMoreButton)
        {
            // Collapses the extra-attribute view on every refresh.
            toggleMore.isOn = false;
            imageMore.gameObject.SetActive(false);
            // These fields must be set before UpdateButtonMenus and the button handlers read them.
            curItem = item;
            this.isHideMoreButton = isHideMoreButton;
            this.equipTipsItemType = equipTipsItemType;
            // Qualities 0 and 1 get no background; higher qualities load one, and the sprite is
            // set when loading completes.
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
            // Type 0 shows the equipped marker, type 1 the recommended marker, and types 2 to 5
            // neither. Any other value leaves both as they were.
            if (equipTipsItemType == 0)
            {
                imageZhuangbei.gameObject.SetActive(true);
                imageTuijian.gameObject.SetActive(false);
            }
            else if (equipTipsItemType == 1)
            {
                imageZhuangbei.gameObject.SetActive(false);
                imageTuijian.gameObject.SetActive(true);
            }
            else if (equipTipsItemType == 2)
            {
                imageZhuangbei.gameObject.SetActive(false);
                imageTuijian.gameObject.SetActive(false);
            }
            else if (equipTipsItemType == 3)
            {
                imageZhuangbei.gameObject.SetActive(false);
                imageTuijian.gameObject.SetActive(false);
            }
            else if (equipTipsItemType == 4)
            {
                imageZhuangbei.gameObject.SetActive(false);
                imageTuijian.gameObject.SetActive(false);
            }
            else if (equipTipsItemType == 5)
            {
                imageZhuangbei.gameObject.SetActive(false);
                imageTuijian.gameObject.SetActive(false);
            }
            //品质显示文本
            switch (item.m_defInfo.m_subType)
            {
                case 0:
                case 2:
                case 4:
                    textQualityNum.text = QualityView_Text;
                    break;
                default:
                    textQualityNum.text = QualityView_Text;
                    break;
            }
            UpdateButtonMenus(item, equipTipsItemType);
            string color = ItemBagPack.GetItemQualityColorStr(item.m_defInfo.m_quality);
            // The refine name is prefixed to the item name and wrapped in its quality colour. With
            // a positive intensify level of 5, a green " (+5)" is appended after the closing tag.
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
            textFightValue.text = ItemBagPack.CalculateFightByItem(item).ToString();//战力值
            textStateValue.text =  ItemBagPack.GetBindingMessage(item);//绑定信息
            textLevelValue.text = item.m_defInfo.m_uselevel.ToString();//使用等级
            // Career and part names come from indexing string arrays with m_career and m_subType.
            textCareer.text = SingleInstance<StringMananger>.instance.s_career_name[item.m_defInfo.m_career];//职业
            textEquipType.text = SingleInstance<StringMananger>.instance.s_parts_name[item.m_defInfo.m_subType];//装备类型
            // This card shows no sell price; the icon is hidden and the text cleared.
            imageSellIcon.gameObject.SetActive(false);//物品出售
            textSell.text = string.Empty;

            // Destroys the rows from the previous refresh. The default lookup skips inactive
            // objects, so only active rows are found.
            var attrItems = layoutGroup.GetComponentsInChildren<UIEquipTipsAttrItem>();
            foreach (var attrItem in attrItems)
            {
                Destroy(attrItem.gameObject);
            }

            //基础属性
            for (int index = 0; index <= 5; index++)
            {
                // Builds six rows, indices 0 to 5 inclusive. Each clone is parented to the layout
                // group so it is stacked automatically, and it draws the attribute at its index.
                UIEquipTipsAttrItem attrItem = UnityEngine.Object.Instantiate<UIEquipTipsAttrItem>(arrtItemPrefab);
                attrItem.transform.SetParent(layoutGroup.transform);
                attrItem.transform.localScale = Vector3.one;
                attrItem.gameObject.SetActive(true);
                attrItem.UpdateItem(item, index, equipTipsItemType);
            }
            // Runs after the rows so the "more" view reflects this item's base attributes.
            SetAttrRange(item);
        }



        //移动按钮事件
        public void ButtonClickItemMove()
        {
            // Hides the owner first, as every handler does, even when there is no item.
            this.UiBase.HideSelf();
            if (curItem == null)
            {
                return;
            }

            // Type 4 moves the item from storage to the bag and type 5 from the bag to storage;
            // other types send nothing.
            if (equipTipsItemType == 4)//从仓库里拿出来
            {
                BaseManager<ItemBagPack>.Instance.RequestItemMove(curItem.ID, Bag_Type.Bag);

            }
            else if (equipTipsItemType == 5)//从背包拿到仓库里面
            {
                BaseManager<ItemBagPack>.Instance.RequestItemMove(curItem.ID, Bag_Type.Store);
            }
        }

        /// <summary>
        /// 按钮功能失效
        /// </summary>
        /// <param name="state"></param>
        public void SetFunctionButtonEnable(bool state)
        {
            // The object found under this card by the name ButtonGroup is shown or hidden as a
            // whole.
            var ButtonGroup = UITools.RecursionSearch(this.transform, "ButtonGroup");
            ButtonGroup.gameObject.SetActive(state);
        }
        /// <summary>
        /// State stored by UpdateUI and read later by the menu builder and the button handlers.
        /// </summary>
        private Item curItem;
        private int equipTipsItemType;
        private bool isHideMoreButton;

        //设置装备属性范围
        public void SetAttrRange(Item item)
        {
            // Writes one line per base attribute whose configured value list has exactly two
            // entries, in the form "name：min ～max". Other entries are skipped and not counted.
            StringBuilder strBuilder = new StringBuilder();

            int baseAttrID = 10010000;
            int itemCount = 0;
            foreach (var subBaseAttr in item.baseAttr)
            {
                List<int> value = BaseManager<EquipSlotManager>.Instance.GetBaseAttrValue(item.configID, subBaseAttr);
                if (value.Count == 2)
                {
                    // The language id is 10010000 plus the attribute type's numeric value, so type
                    // 3 reads id 10010003.
                    int id = baseAttrID + (int)subBaseAttr.type;
                    strBuilder.Append(Helper.GetLanguage(id));
                    strBuilder.Append("：");
                    strBuilder.Append(value[0] + " ～" + value[1] + "\n");
                    itemCount = itemCount + 1;
                }
            }
            textMoreAttr.text = strBuilder.ToString();

            // Each line takes 30 units (20 × 1.5). For 3 lines, num is 90: the text box becomes
            // 333×90, the quality view moves to y = -215, and the "more" panel grows to 360×265.
            float num = itemCount * 20 * 1.5f;
            textMoreAttr.GetComponent<RectTransform>().sizeDelta = new Vector2(333, num);
            qualityView.anchoredPosition = new Vector2(7, -125 - num);
            imageMore.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 175 + num);
        }
    }
}
