/*
 * Runs the equipment refine tab. The player picks a main item from the equipped slots or the bag,
 * picks a second item as material, can choose to spend stones, and sends a refine request. Awake
 * reads thresholds and costs from global definitions and wires the controls. OnEnable opens the
 * first tab and subscribes to events, and OnDisable unsubscribes them. Picking a tab fills its
 * list and selects the first row, whose toggle calls EquipSelectChange. That sets selectItem and
 * clears materialItem. The refine response redraws the list, plays success or fail feedback,
 * writes the new level onto selectItem and redraws the selection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Util;
using Util.SingleInstance;
using Util.Resources;
using UIFrameWork;
using Game;
using ProtoMessage;
using DG.Tweening;

namespace UI
{
    /// <summary>
    /// The main item is held in selectItem and the material in materialItem; most controls read one
    /// or both, so their order of assignment matters more than the widgets.
    /// </summary>
    public class UIEquipRefinePanel : MonoBehaviour
    {
        //装备炼化
        public Toggle[] toggleEquiped; //装备Toggle
        /// <summary>
        /// Its label changes with imageStoneToggle through the listener added in Awake.
        /// </summary>
        public Button buttonRefine; //提炼按钮


        /// <summary>
        /// Template row that is cloned when backContent has fewer children than there are bag items
        /// to show.
        /// </summary>
        [SerializeField]
        GameObject equipItem;

        /// <summary>
        /// Indexed by equipment slot number; entry i shows EquipSlotManager.GetEquip(i) or is
        /// hidden.
        /// </summary>
        [SerializeField]
        Toggle[] equipSlots;
        [SerializeField]
        GameObject equipeContent;

        /// <summary>
        /// Holds the bag rows. Rows are reused between refreshes and only cloned when more are
        /// needed.
        /// </summary>
        [SerializeField]
        GameObject backContent;

        [SerializeField]
        GameObject equipeScroll;

        [SerializeField]
        GameObject backScroll;

        /// <summary>
        /// Shown when the active tab has no equipment that meets levelGlobal and qualityGlobal.
        /// </summary>
        [SerializeField]
        GameObject emptyTips;
        /// <summary>
        /// Row of level markers. updateToggles labels them for a window of refine levels and turns
        /// on the one matching the current level.
        /// </summary>
        [SerializeField]
        Toggle[] toggles;
        [SerializeField]
        Text equipAddTips;
        [SerializeField]
        GameObject equipSelect;
        [SerializeField]
        Image equipImageQuality;
        [SerializeField]
        Image equipImageIcon;
        [SerializeField]
        Text equipImageFight;
        [SerializeField]
        Text equipImageName;
        [SerializeField]
        Text equipImageAttr;

        [SerializeField]
        Image imageMaterialQuality;
        [SerializeField]
        Image imageMaterialIcon;
        [SerializeField]
        Image imageMaterialAdd;
        [SerializeField]
        Button buttonMaterialAddOnekey;


        /// <summary>
        /// Shown when the selected item is at refine level 0.
        /// </summary>
        [SerializeField]
        GameObject LabelLevel0;
        /// <summary>
        /// Shown at refine level 9, where the material, cost, stone and refine controls are all
        /// hidden.
        /// </summary>
        [SerializeField]
        GameObject LabelLevel9;
        /// <summary>
        /// 材料
        /// </summary>
        [SerializeField]
        GameObject imageStone;
        /// <summary>
        /// When on, the request sends 1 as the stone flag and the confirmation dialog is skipped.
        /// </summary>
        [SerializeField]
        Toggle imageStoneToggle;
        [SerializeField]
        Image imageConsumeCurrency;
        [SerializeField]
        Text textConsumeCurrency;

        //自动红点检查
        public AutoRedPointCheck _autoRedPointCheck;

        [SerializeField]
        Image imageSuccess;
        [SerializeField]
        Image imageFail;
        [SerializeField]
        public GameObject refineSuccess;

        /// <summary>
        /// Active tab; decides which list UpdateBackPackItems and the refine response redraw.
        /// </summary>
        private UIEquipPanel.EquipShow curEquipShow;

        /// <summary>
        /// Minimum use level and quality read from global definition 52. Items below either value
        /// are left out of both lists.
        /// </summary>
        private int levelGlobal;
        private int qualityGlobal;
        /// <summary>
        /// 当前选中装备
        /// </summary>
        private Item selectItem = null;
        /// <summary>
        /// 用于洗练的装备
        /// </summary>
        private Item materialItem = null;

        /// <summary>
        /// Goods ID of the refine stone, read from global definition 51.
        /// </summary>
        private int stoneType;
        /// <summary>
        /// Stone count shown as required next to the owned count.
        /// </summary>
        private int stoneExpend;

        /// <summary>
        /// Fade on the fail image, kept so a new response can finish it at once.
        /// </summary>
        private Tween tween = null;

        /// <summary>
        /// Set from the checkbox of the confirmation dialog; while true, refines without stones
        /// skip the dialog. Nothing in this class resets it.
        /// </summary>
        private bool isSkipTipsWash = false;

        void Awake()
        {
            //强化石消耗上限
            string[] values = GlobalDefManager.Instance.GetDataByID(51).m_value.Split(';')[1].Split(',');
            // Definition 51 is split at ';' and its second part at ','. For example "x;7,3" gives
            // stoneType 7 and stoneExpend 3. A part that fails to parse leaves 0.
            int.TryParse(values[0], out stoneType);
            int.TryParse(values[1], out stoneExpend);
            //可洗炼装备等级要求,只配置等级/品阶
            string[] values2 = GlobalDefManager.Instance.GetDataByID(52).m_value.Split(',');
            // Definition 52 is read as "level,quality", so "40,3" gives levelGlobal 40 and
            // qualityGlobal 3.
            int.TryParse(values2[0], out levelGlobal);
            int.TryParse(values2[1], out qualityGlobal);
            // The toggle index is cast to EquipShow, so the order of toggleEquiped must match the
            // enum values.
            for (int i = 0; i < toggleEquiped.Length; i++)
            {
                // Each lambda needs its own copy of i; the for-loop variable is shared across
                // iterations and would leave every listener with the final value.
                int index = i;
                toggleEquiped[i].onValueChanged.AddListener((state) =>
                {
                    // Only the toggle turning on reacts; the other one turning off fires too and
                    // is ignored.
                    if (state)
                        OnToggleSelectEquipGrounp((UIEquipPanel.EquipShow)index);
                });
            }

            buttonRefine.onClick.AddListener(OnClickRefine);
            // Clicking the material icon opens the material picker.
            UIBase.AddEventTrigger(imageMaterialIcon.gameObject, EventTriggerType.PointerClick, (args) => { OnClickEquipSelect(); });
            buttonMaterialAddOnekey.onClick.AddListener(OnClickEquipSelectOnekey);

            imageStoneToggle.onValueChanged.AddListener((value) =>
            {
                // Switches between two localized labels depending on whether stones will be used.
                buttonRefine.GetComponentInChildren<Text>().text = value ? Helper.GetLanguage(50010267) : Helper.GetLanguage(50010268);
            });

            // Starts with no selection, so the requirement text shows the global level and
            // quality.
            EquipSelectChange(null);
        }

        void OnEnable()
        {
            // Unity does not fire onValueChanged when isOn already holds the value. The explicit
            // Invoke makes the list load on every enable.
            toggleEquiped[0].isOn = true;
            toggleEquiped[0].onValueChanged.Invoke(true);
            // Each subscription here is removed in OnDisable, so events are only handled while the
            // panel is active.
            SingleInstance<GameEventManager>.Instance.AddEvent<EquipmentRefineResponse>(GameEventEnum.Equip_Refine, OnEquipmentRefineResponse);
            SingleInstance<GameEventManager>.Instance.AddEvent<Item, bool>(GameEventEnum.Equip_Refine_Select, OnMaterialItemSelect);

            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateBackPackItems);
        }

        void OnDisable()
        {
            SingleInstance<GameEventManager>.Instance.RemoveEvent<EquipmentRefineResponse>(GameEventEnum.Equip_Refine, OnEquipmentRefineResponse);
            SingleInstance<GameEventManager>.Instance.RemoveEvent<Item, bool>(GameEventEnum.Equip_Refine_Select, OnMaterialItemSelect);
            SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateBackPackItems);
        }

        /// <summary>
        /// Redraws the list of the active tab and the stone counter. Runs on bag updates and from
        /// EquipSelectChange at refine levels 0 to 8.
        /// </summary>
        void UpdateBackPackItems()
        {
            switch (curEquipShow)
            {
                case UIEquipPanel.EquipShow.Equipped:
                    SetEquipmentedInfo();
                    break;
                case UIEquipPanel.EquipShow.Un_Equipped:
                    SetBackageEquipmentInfo();
                    break;
            }

            //更新强化石数量
            Image imageIcon = imageStone.transform.Find("ImageIcon").GetComponent<Image>();
            GetWay getWay = imageStone.transform.Find("ImageAdd").GetComponent<GetWay>();
            Text textHava = imageStone.transform.Find("TextStoneHava").GetComponent<Text>();
            // Points the obtain button at the stone, so it leads to that item.
            getWay.itemID = stoneType;

            GoodsDef def = GoodsDefManager.Instance.GetDataByID(stoneType);
            ResourceManager.Instance.LoadSpriteAsset(def.m_icon, (_sprite) => { imageIcon.sprite = _sprite; });
            //计算数量
            int count = ItemBagPack.Instance.GetItemNumber(stoneType, Bag_Type.Bag);
            // With 2 owned and 5 needed, it shows a red 2 followed by "/5" and the obtain button.
            // With 5 or more, the text is plain and the button is hidden.
            if (count < stoneExpend)
            {
                textHava.text = "<color=#f00>" + count + "</color>/" + stoneExpend;
                getWay.gameObject.SetActive(true);
            }
            else
            {
                textHava.text = count + "/" + stoneExpend;
                getWay.gameObject.SetActive(false);
            }

            //点击
            imageIcon.GetComponent<Button>().onClick.RemoveAllListeners();
            // The preceding RemoveAllListeners stops repeated refreshes from stacking handlers. A
            // click shows the tips for the first stone stack in the bag and does nothing when none
            // is owned.
            imageIcon.GetComponent<Button>().onClick.AddListener(() =>
            {
                Item item = ItemBagPack.Instance.GetFirstItemByDefId(stoneType, Bag_Type.Bag);
                if (item != null)
                {
                    // Screen offset passed to the item tips panel.
                    Vector2 v = new Vector2(400, 0);
                    UIManager.Instance.ShowUI("ui_item_tips_panel", v, item, false);
                }
            });
        }

        /// <summary>
        /// Refreshes the list first, so names that carry the refine level update.
        /// </summary>
        void OnEquipmentRefineResponse(EquipmentRefineResponse response)
        {
            switch (curEquipShow)
            {
                case UIEquipPanel.EquipShow.Equipped:
                    SetEquipmentedInfo();
                    break;
                case UIEquipPanel.EquipShow.Un_Equipped:
                    SetBackageEquipmentInfo();
                    break;
            }
            // Kill(true) completes the running fade at once, so this result starts from its own
            // colors.
            if (tween != null && tween.IsPlaying())
                tween.Kill(true);


            // The banner is hidden and the helper timer stopped before a new success may show it
            // again.
            refineSuccess.SetActive(false);
            Helper.StopTimerAction();

            // Success means the level rose: old 3 and new 4 shows the banner for 5 seconds, while
            // 3 and 3 shows the fail image.
            if (response.refineLevel > response.refineLevelOld)
            {
                refineSuccess.SetActive(true);
                Helper.AddTimerAction(5f, () => { refineSuccess.SetActive(false); });
                AudioHelper.PlaySFXOneShot(AudioOneShotEvent.成功);
            }
            else
            {
                // The fail image becomes opaque and the success image transparent. After a 1
                // second delay, the fail image fades to 0 over 2 seconds.
                imageFail.color = new Color(1, 1, 1, 1);
                imageSuccess.color = new Color(1, 1, 1, 0);
                tween = imageFail.DOFade(0, 2).SetDelay(1);
                AudioHelper.PlaySFXOneShot(AudioOneShotEvent.失败);
            }


            // Relies on selectItem being set, since OnClickRefine only sends a request when it is.
            // Redrawing also clears the material slot, so each refine needs a new material.
            selectItem.refineLevel = response.refineLevel;
            EquipSelectChange(selectItem);
        }

        void OnMaterialItemSelect(Item item, bool isZhuangbei)
        {
            // Shared by the picker event and the one-key button; it hides the "+" sign and shows
            // the material's quality frame and icon.
            materialItem = item;
            imageMaterialAdd.gameObject.SetActive(false);
            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(item.m_defInfo.m_quality), (_sprite) => { imageMaterialQuality.sprite = _sprite; });
            ResourceManager.Instance.LoadSpriteAsset(item.m_defInfo.m_icon, (_sprite) => { imageMaterialIcon.sprite = _sprite; });
        }
        /// <summary>
        /// 第一次进入装备界面
        /// </summary>
        public void ResetUI()
        {
            // Used when the active tab has nothing to refine: shows the empty tip and clears the
            // selection.
            emptyTips.SetActive(true);
            EquipSelectChange(null);
        }
        /// <summary>
        /// 装备选择
        /// </summary>
        /// <param name="item"></param>
        void EquipSelectChange(Item item)
        {
            // The level 9 branch hides several controls, so they are turned back on before
            // branching.
            LabelLevel0.gameObject.SetActive(false);
            LabelLevel9.gameObject.SetActive(false);
            imageMaterialQuality.gameObject.SetActive(true);
            imageConsumeCurrency.transform.parent.gameObject.SetActive(true);
            buttonRefine.transform.gameObject.SetActive(true);

            if (item != null)
            {
                // The tip is filled with the item's use level, quality name and part name, indexed
                // by m_quality and m_subType.
                selectItem = item;
                equipAddTips.text = string.Format(Helper.GetLanguage(50010259),
                    selectItem.m_defInfo.m_uselevel,
                    SingleInstance<StringMananger>.instance.m_qualitysStr[selectItem.m_defInfo.m_quality],
                    SingleInstance<StringMananger>.instance.s_parts_name[selectItem.m_defInfo.m_subType]);
                equipSelect.gameObject.SetActive(true);

                ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(item.m_defInfo.m_quality), (_sprite) => { equipImageQuality.sprite = _sprite; });
                ResourceManager.Instance.LoadSpriteAsset(item.m_defInfo.m_icon, (_sprite) => { equipImageIcon.sprite = _sprite; });

                // The name is prefixed with the name of the current refine level.
                equipImageName.text = EquipRefineUtils.Instance.GetEquipRefineName(item.refineLevel) + item.m_defInfo.m_name;
                equipImageName.color = ItemBagPack.GetItemQualityColor(item.m_defInfo.m_quality);
                equipImageFight.text = Helper.GetLanguage(60000045) + FightUtils.Instance.GetFight(item);

                // The attribute line shows the current refine level and its addition as a percent.
                RefineInfo info = EquipRefineUtils.Instance.GetRefineInfoByLevel(item.refineLevel);
                equipImageAttr.text = string.Format("{0}：{1}{2}   {3}：{4}%",
                    Helper.GetLanguage(50010260), info.refineLevel, Helper.GetLanguage(50020002),
                    Helper.GetLanguage(50010261), info.addition);

                // At level 0 the "use stone" label is hidden and the stone toggle is forced off.
                if (info.refineLevel == 0)
                {
                    LabelLevel0.gameObject.SetActive(true);
                    imageStone.transform.Find("LabelUseStone").gameObject.SetActive(false);
                    LabelLevel9.gameObject.SetActive(false);

                    imageStone.gameObject.SetActive(true);
                    imageStoneToggle.isOn = false;
                    UpdateBackPackItems();
                }
                else if (info.refineLevel == 9)
                {
                    // Level 9 is treated as the top: the material frame, cost, refine button and
                    // stone row are hidden.
                    LabelLevel0.gameObject.SetActive(false);
                    LabelLevel9.gameObject.SetActive(true);
                    imageMaterialQuality.gameObject.SetActive(false);
                    imageConsumeCurrency.transform.parent.gameObject.SetActive(false);
                    buttonRefine.transform.gameObject.SetActive(false);
                    imageStone.gameObject.SetActive(false);
                }
                else
                {
                    // At levels 1 to 8 the "use stone" label is shown and the stone toggle keeps
                    // its state.
                    LabelLevel0.gameObject.SetActive(false);
                    imageStone.transform.Find("LabelUseStone").gameObject.SetActive(true);
                    LabelLevel9.gameObject.SetActive(false);

                    imageStone.gameObject.SetActive(true);
                    UpdateBackPackItems();
                }

                // Definition 50 is read as "goodsID,amount". The icon comes from the goods ID and
                // the amount is shown as the raw text.
                string[] values = GlobalDefManager.Instance.GetDataByID(50).m_value.Split(',');
                int id;
                int.TryParse(values[0], out id);
                GoodsDef def = GoodsDefManager.Instance.GetDataByID(id);
                ResourceManager.Instance.LoadSpriteAsset(def.m_icon, (_sprite) => { imageConsumeCurrency.sprite = _sprite; });
                textConsumeCurrency.text = values[1];

                //材料
                updateToggles(item.refineLevel);
            }
            else
            {
                // With no item, the tip uses levelGlobal and qualityGlobal, and the stone row and
                // cost text are cleared.
                selectItem = null;
                equipAddTips.text = string.Format(Helper.GetLanguage(50010259),
                    levelGlobal,
                    SingleInstance<StringMananger>.instance.m_qualitysStr[qualityGlobal],
                    Helper.GetLanguage(502));
                imageStoneToggle.isOn = false;
                equipSelect.gameObject.SetActive(false);
                LabelLevel0.gameObject.SetActive(false);
                imageStone.gameObject.SetActive(false);
                textConsumeCurrency.text = string.Empty;

                //材料
                updateToggles(0);
            }

            //切换时材料栏重置
            materialItem = null;
            // Runs on every selection change, so a material never carries over to another main
            // item. Quality-1 sprites serve as the empty placeholder.
            imageMaterialAdd.gameObject.SetActive(true);
            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(1), (_sprite) => { imageMaterialQuality.sprite = _sprite; });
            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(1), (_sprite) => { imageMaterialIcon.sprite = _sprite; });
        }

        /// <summary>
        /// Picks the first level of the window. Levels 0 and 1 start at 0, levels 8 and 9 start at
        /// 5, and other levels start at level / 2. For example, level 4 starts at 2 and turns on
        /// toggle 2; level 7 starts at 3 and turns on toggle 4; level 9 turns on toggle 4.
        /// </summary>
        void updateToggles(int level)
        {
            if (level == 0 || level == 1)
            {
                for (int i = 0; i < toggles.Length; i++)
                {
                    toggles[i].GetComponentInChildren<Text>().text = EquipRefineUtils.Instance.GetRefineInfoByLevel(i).name;
                    toggles[i].isOn = level == i;
                }
            }
            else if (level == 8 || level == 9)
            {
                for (int i = 0; i < toggles.Length; i++)
                {
                    toggles[i].GetComponentInChildren<Text>().text = EquipRefineUtils.Instance.GetRefineInfoByLevel(i + 5).name;
                    toggles[i].isOn = level == i + 5;
                }
            }
            else
            {
                for (int i = 0; i < toggles.Length; i++)
                {
                    toggles[i].GetComponentInChildren<Text>().text = EquipRefineUtils.Instance.GetRefineInfoByLevel(i + level / 2).name;
                    toggles[i].isOn = level == i + level / 2;
                }
            }
        }

        void OnToggleSelectEquipGrounp(UIEquipPanel.EquipShow equip_show)
        {
            // Stored before the lists are drawn, because UpdateBackPackItems and the response
            // handler switch on it.
            this.curEquipShow = equip_show;
            bool find = false;
            switch (equip_show)
            {
                case UIEquipPanel.EquipShow.Equipped: //已装备
                    toggleEquiped[0].isOn = true;
                    toggleEquiped[1].isOn = false;
                    find = SetEquipmentedInfo() > 0;
                    if (find)
                    {
                        // GetComponentsInChildren skips inactive objects, so hidden slots are left
                        // out and index 0 is the first shown item. Invoke forces the selection
                        // even if that toggle was already on.
                        Toggle[] toggle = equipeContent.transform.GetComponentsInChildren<Toggle>();
                        for (int i = 0; i < toggle.Length; i++)
                        {
                            toggle[i].isOn = (i == 0);
                            if (i == 0) toggle[i].onValueChanged.Invoke(true);
                        }
                    }

                    break;
                case UIEquipPanel.EquipShow.Un_Equipped: //未装备
                    toggleEquiped[0].isOn = false;
                    toggleEquiped[1].isOn = true;
                    find = SetBackageEquipmentInfo() > 0;
                    if (find)
                    {
                        // Hidden leftover bag rows are left out the same way. The first shown row
                        // becomes the selection.
                        Toggle[] toggle = backContent.transform.GetComponentsInChildren<Toggle>();
                        for (int i = 0; i < toggle.Length; i++)
                        {
                            toggle[i].isOn = (i == 0);
                            if (i == 0) toggle[i].onValueChanged.Invoke(true);
                        }
                    }

                    break;
            }

            // When nothing qualifies, ResetUI shows the empty tip and clears the selection.
            if (!find)
            {
                ResetUI();
            }
            else
            {
                emptyTips.SetActive(false);
            }
        }

        /// <summary>
        /// The material must match or exceed the main item in both use level and quality. Main 40/3
        /// with material 45/3 gives true; with 45/2 it gives false.
        /// </summary>
        public static bool IsCanRefine(Item mainItem, Item selectItem)
        {
            if (mainItem.m_defInfo.m_uselevel <= selectItem.m_defInfo.m_uselevel && mainItem.m_defInfo.m_quality <= selectItem.m_defInfo.m_quality)
                return true;
            return false;
        }

        /// <summary>
        /// Hides empty slots and slots below the thresholds, and draws the rest in place. The
        /// content height is 96.45 per shown item, so 4 items give 385.8. Returns the shown count.
        /// </summary>
        int SetEquipmentedInfo()  // 装备中的装备显示
        {
            equipeScroll.SetActive(true);
            backScroll.SetActive(false);
            int col = 0;

            for (int i = 0; i < equipSlots.Length; i++)
            {
                Item item = EquipSlotManager.Instance.GetEquip(i);
                if (item == null)
                {
                    equipSlots[i].transform.gameObject.SetActive(false);
                    continue;
                }
                if (item.m_defInfo.m_uselevel < levelGlobal || item.m_defInfo.m_quality < qualityGlobal)
                {
                    equipSlots[i].transform.gameObject.SetActive(false);
                    continue;
                }
                DrawEquip(equipSlots[i].transform, item, i, true);
                col++;
            }

            GridLayoutGroup rectact = equipeContent.GetComponent<GridLayoutGroup>();
            rectact.GetComponent<RectTransform>().sizeDelta = new Vector2(rectact.GetComponent<RectTransform>().sizeDelta.x, 96.45f * col);
            return col;
        }

        /// <summary>
        /// Fills bag rows from FindRefineItemByType with the thresholds, reusing existing children.
        /// Sets the height like the equipped list and returns the item count.
        /// </summary>
        int SetBackageEquipmentInfo() // 背包里的装备显示
        {
            int col = 0;
            equipeScroll.SetActive(false);
            backScroll.SetActive(true);
            //筛选装备
            List<Item> equipments = ItemBagPack.instance.FindRefineItemByType(Item_MainType.Equip, levelGlobal, qualityGlobal);
            int ChildCount = backContent.transform.childCount;
            // With 8 rows and 5 items, children 5 to 7 are hidden and rows 0 to 4 are redrawn.
            if (ChildCount > equipments.Count)
            {
                for (int i = equipments.Count; i < ChildCount; ++i)
                {
                    backContent.transform.GetChild(i).gameObject.SetActive(false);
                }
            }

            for (int i = 0; i < equipments.Count; ++i)
            {
                col++;
                if (i < ChildCount)
                {
                    DrawEquip(backContent.transform.GetChild(i), equipments[i], false);
                }
                else
                {
                    // New rows are cloned from the template and parented under backContent. The
                    // scale is then reset to 1, because reparenting can change it.
                    GameObject go = GameObject.Instantiate<GameObject>(this.equipItem);
                    go.SetActive(true);
                    go.transform.SetParent(backContent.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    DrawEquip(go.transform, equipments[i], false);
                }
            }

            GridLayoutGroup rectact = backContent.GetComponent<GridLayoutGroup>();
            rectact.GetComponent<RectTransform>().sizeDelta = new Vector2(rectact.GetComponent<RectTransform>().sizeDelta.x, 96.45f * col);

            return col;
        }

        /// <summary>
        /// 绘制装备
        /// </summary>
        void DrawEquip(Transform _tf, Item _item, bool isZhuagbei)
        {
            // This overload is used for bag rows and also hides the red point. The equipped-slot
            // overload below leaves the red point as it is.
            Image quality = _tf.transform.Find("ImageQuality").GetComponent<Image>();
            Image icon = quality.transform.Find("ImageIcon").GetComponent<Image>();
            Text slotName = _tf.transform.Find("TextSlotName").GetComponent<Text>();
            Text level = _tf.transform.Find("TextLevel").GetComponent<Text>();
            Image red_point = _tf.transform.Find("ImageRedPoint").GetComponent<Image>();
            red_point.gameObject.SetActive(false);

            if (_item == null)
            {
                _tf.gameObject.SetActive(false);
            }
            else
            {
                _tf.gameObject.SetActive(true);
                slotName.color = ItemBagPack.GetItemQualityColor(_item.m_defInfo.m_quality);
                slotName.text = EquipRefineUtils.Instance.GetEquipRefineName(_item.refineLevel) + _item.m_defInfo.m_name;

                level.text = _item.m_defInfo.m_uselevel.ToString() + Helper.GetLanguage(50020002);


                ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(_item.m_defInfo.m_quality), (_sprite) => { quality.sprite = _sprite; });
                ResourceManager.Instance.LoadSpriteAsset(_item.m_defInfo.m_icon, (_sprite) => { icon.sprite = _sprite; });

                Item itemTemp = _item;
                // Rows are reused, so old listeners are cleared before this row's item is bound.
                _tf.GetComponent<Toggle>().onValueChanged.RemoveAllListeners();
                _tf.GetComponent<Toggle>().onValueChanged.AddListener((value) =>
                {
                    if (value)
                    {
                        EquipSelectChange(itemTemp);
                    }
                });

                Button button = quality.GetComponent<Button>();
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() =>
                {
                    // The tips panel gets 1 for an equipped item and 0 for a bag item.
                    ItemBagPack.Instance.curSelectItem = _item;
                    UIManager.Instance.ShowUI("ui_equip_tips2_panel", isZhuagbei ? 1 : 0, _item);
                });
            }
        }

        /// <summary>
        /// 绘制装备
        /// </summary>
        void DrawEquip(Transform _tf, Item _item, int type, bool isZhuagbei)
        {
            // Used for equipped slots; otherwise it draws the row the same way as the overload
            // above.
            Image quality = _tf.transform.Find("ImageQuality").GetComponent<Image>();
            Image icon = quality.transform.Find("ImageIcon").GetComponent<Image>();
            Text slotName = _tf.transform.Find("TextSlotName").GetComponent<Text>();
            Text level = _tf.transform.Find("TextLevel").GetComponent<Text>();
            Image red_point = _tf.transform.Find("ImageRedPoint").GetComponent<Image>();

            if (_item == null)
            {
                _tf.gameObject.SetActive(false);
            }
            else
            {
                _tf.gameObject.SetActive(true);
                slotName.color = ItemBagPack.GetItemQualityColor(_item.m_defInfo.m_quality);
                slotName.text = EquipRefineUtils.Instance.GetEquipRefineName(_item.refineLevel) + _item.m_defInfo.m_name;

                level.text = _item.m_defInfo.m_uselevel.ToString() + Helper.GetLanguage(50020002);

                ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(_item.m_defInfo.m_quality), (_sprite) => { quality.sprite = _sprite; });
                ResourceManager.Instance.LoadSpriteAsset(_item.m_defInfo.m_icon, (_sprite) => { icon.sprite = _sprite; });

                Item itemTemp = _item;
                // Cleared for the same reason: slots are redrawn on every refresh.
                _tf.GetComponent<Toggle>().onValueChanged.RemoveAllListeners();
                _tf.GetComponent<Toggle>().onValueChanged.AddListener((value) =>
                {
                    if (value)
                    {
                        EquipSelectChange(itemTemp);
                    }
                });

                Button button = quality.GetComponent<Button>();
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() =>
                {
                    // Sets the bag's current item before the tips panel opens.
                    ItemBagPack.Instance.curSelectItem = _item;
                    UIManager.Instance.ShowUI("ui_equip_tips2_panel", isZhuagbei ? 1 : 0, _item);
                });
            }
        }

        /// <summary>
        /// 点击洗炼
        /// </summary>
        public void OnClickRefine()
        {
            // A main item and then a material must be chosen; each missing one shows its own tip.
            if (selectItem == null)
            {
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010262));
                return;
            }
            if (materialItem == null)
            {
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010263));
                return;
            }

            // The request is sent directly when stones are used or the player earlier chose to
            // skip the dialog. Otherwise a confirmation dialog opens, and both of its callbacks
            // store its checkbox value, but only the confirm callback sends. The stone flag is 1
            // when the stone toggle is on and 0 otherwise.
            if (imageStoneToggle.isOn || isSkipTipsWash)
            {
                EquipSlotManager.Instance.RequestEquipRefine(selectItem.ID, imageStoneToggle.isOn ? 1 : 0, materialItem.ID);
            }
            else
            {
                UITipsPanel.DoDoubleToggle(Helper.GetLanguage(50010266),
                    (bool b) =>
                    {
                        isSkipTipsWash = b;
                        EquipSlotManager.Instance.RequestEquipRefine(selectItem.ID, imageStoneToggle.isOn ? 1 : 0, materialItem.ID);
                    },
                    (bool b) =>
                    {
                        isSkipTipsWash = b;
                    }
                    , Helper.GetLanguage(50010154), Helper.GetLanguage(50020001));
            }
        }
        /// <summary>
        /// 材料选择
        /// </summary>
        public void OnClickEquipSelect()
        {
            if (selectItem == null)
            {
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010264));
                return;
            }
            // Opens the list panel in mode 2 with the main item and the current material.
            UIManager.Instance.ShowUI("ui_equip_list_panel", 2, selectItem, materialItem);
        }

        /// <summary>
        /// Picks a material without the picker. Candidates are bag items of the same part type that
        /// pass IsCanRefine, and the one with the lowest fight value is applied through
        /// OnMaterialItemSelect.
        /// </summary>
        public void OnClickEquipSelectOnekey()
        {
            if (selectItem == null)
            {
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010264));
                return;
            }

            List<Item> equipeds = new List<Item>();
            List<Item> items = ItemBagPack.Instance.FindItemBySlot(Bag_Type.Bag, selectItem.m_defInfo.m_subType);
            foreach (var item in items)
            {
                // The main item may itself be in the bag, so it is excluded.
                if (item.ID == selectItem.ID)
                    continue;

                if (IsCanRefine(selectItem, item))
                    equipeds.Add(item);
            }

            // Sorts ascending by fight, so with fights 900 and 1200 the 900 item is chosen.
            equipeds.Sort((x, y) => { return x.fight.CompareTo(y.fight); });

            if (equipeds.Count == 0)
            {
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010265));
                return;
            }
            OnMaterialItemSelect(equipeds[0], false);
        }
    }
}
