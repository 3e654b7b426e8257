/*
 * Runs the main in-game HUD as one UIBase panel that joins many sections: timed control-state
 * bars, potion quick-use and auto-use, mount and fly buttons, instance and battlefield side
 * panels, PK mode picker, cast bar, task and team mini lists, nearest-boss HP bar, the movement
 * joystick and skill rollers, and the top and system menus. OnLoaded subscribes section handlers
 * to GameEventManager events and calls each section's setup method. PreShow and OnShow refresh the
 * displayed values and measure roller positions in screen pixels. Update then advances every
 * per-frame timer in a fixed order. Nearly all game state is read from singletons such as
 * MainCharacterBase.instance and BaseManager<T>.instance, and every handler OnShow adds is removed
 * again in OnHide.
 */
using AI;
using DG.Tweening;
using Game;
using ProtoMessage;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Util;
using Util.Resources;

namespace UI
{
    /// <summary>
    /// Inspector-assigned fields carry SerializeField or are public, while the person-state rows
    /// and the medicine board parts are found by hierarchy path at load time. The regions are
    /// sections of one component and share fields, so a method in one region often refreshes
    /// another, as OnMainCharacterLevelChange does for the medicine section.
    /// </summary>
    [System.Serializable]
    public class UIMainPanel : UIBase
    {
        #region Person State Panel
        /// <summary>
        /// Each row Transform is paired with the Image of its "bar" child. UpdatePersonState
        /// enables the row and sets the Image's fillAmount to the share of the buff's time still
        /// left.
        /// </summary>
        private Transform personStateItemOnDizziness;
        private Image imageStateOnDizziness;
        private Transform personStateItemSilence;
        private Image imageStateSilence;
        private Transform personStateItemPuzzle;
        private Image imageStatePuzzle;
        private Transform personStateItemNotTreat;
        private Image imageStateNotTreat;
        private Transform personStateItemImmobilizeState;
        private Image imageStateImmobilizeState;
        private Transform personStateItemSlow;
        private Image imageStateSlow;
        /// <summary>
        /// Must run before the first Update, because UpdatePersonState uses these fields every
        /// frame. Transform.Find returns null for a path that does not exist, so a renamed row in
        /// the prefab makes the chained Find("bar") call throw here at load time.
        /// </summary>
        private void OnPersonStatePanelOnLoad()
        {
            personStateItemOnDizziness = transform.Find("PersonStatePanel/ON_DIZZINESS");
            imageStateOnDizziness = personStateItemOnDizziness.Find("bar").GetComponent<Image>();
            personStateItemSilence = transform.Find("PersonStatePanel/SILENCE");
            imageStateSilence = personStateItemSilence.Find("bar").GetComponent<Image>();
            personStateItemPuzzle = transform.Find("PersonStatePanel/PUZZLE");
            imageStatePuzzle = personStateItemPuzzle.Find("bar").GetComponent<Image>();
            personStateItemNotTreat = transform.Find("PersonStatePanel/NOTTREAT");
            imageStateNotTreat = personStateItemNotTreat.Find("bar").GetComponent<Image>();
            personStateItemImmobilizeState = transform.Find("PersonStatePanel/Immobilize_State");
            imageStateImmobilizeState = personStateItemImmobilizeState.Find("bar").GetComponent<Image>();
            personStateItemSlow = transform.Find("PersonStatePanel/SLOW");
            imageStateSlow = personStateItemSlow.Find("bar").GetComponent<Image>();

        }
        /// <summary>
        /// Rebuilds the bars from scratch each frame. All six rows are hidden first and then
        /// re-enabled only for the buffs that are active now, so a buff that has expired or been
        /// removed disappears on the next frame without any explicit removal step.
        /// </summary>
        private void UpdatePersonState()
        {
            personStateItemOnDizziness.gameObject.SetActive(false);
            personStateItemSilence.gameObject.SetActive(false);
            personStateItemPuzzle.gameObject.SetActive(false);
            personStateItemNotTreat.gameObject.SetActive(false);
            personStateItemImmobilizeState.gameObject.SetActive(false);
            personStateItemSlow.gameObject.SetActive(false);

            // A null or empty buff table returns right after the hide step, which leaves every row
            // hidden.
            Dictionary<long, BuffAttribute> buffs = MainCharacterBase.instance.mInfo.Buffs;
            if ((buffs == null || buffs.Count == 0))
            {
                return;
            }
            // Milliseconds since the Unix epoch. The buff's curTime and remain fields are used in
            // the same unit, as the start and end timestamps of the buff.
            long curTime = TimeHelper.UnixTimeMSec();
            //单个buff读取
            foreach (BuffAttribute item in buffs.Values)
            {
                BuffDef bufffDef = BuffDefManager.Instance.GetDataByID(item.modelId);
                if (bufffDef == null) continue;
                // Elapsed time is now minus the start, and the total is the end minus the start.
                // For example, start 1000, end 6000 and now 3000 give elapsed 2000 and total 5000,
                // so rate = 1 − 2000/5000 = 0.6 and the bar shows 60% left. Clamp01 keeps the rate
                // between empty and full even before the start or after the end.
                long curTimeBuffSec = curTime - item.curTime;
                long totalTime = item.remain - item.curTime;
                float rate = Mathf.Clamp01(1.0f - curTimeBuffSec * 1.0f / totalTime);
                // The if/else chain sends one buff to at most one row, and the first matching
                // person state wins. The SLOW row is chosen by a substring of the buff's ability
                // text, not by a person state. Two buffs that map to the same row both write to
                // it, and the one enumerated last sets the fill. Each branch shows its row only
                // when totalTime is non-zero.
                if (bufffDef.m_person_state == (byte)Person_State.ON_DIZZINESS)
                {
                    if (totalTime != 0)
                    {
                        personStateItemOnDizziness.gameObject.SetActive(true);

                        imageStateOnDizziness.fillAmount = rate;
                    }
                }
                else if (bufffDef.m_person_state == (byte)Person_State.SILENCE)
                {
                    if (totalTime != 0)
                    {
                        personStateItemSilence.gameObject.SetActive(true);
                        imageStateSilence.fillAmount = rate;
                    }
                }
                else if (bufffDef.m_person_state == (byte)Person_State.PUZZLE)
                {
                    if (totalTime != 0)
                    {
                        personStateItemPuzzle.gameObject.SetActive(true);
                        imageStatePuzzle.fillAmount = rate;
                    }
                }
                else if (bufffDef.m_person_state == (byte)Person_State.NOTTREAT)
                {
                    if (totalTime != 0)
                    {
                        personStateItemNotTreat.gameObject.SetActive(true);
                        imageStateNotTreat.fillAmount = rate;
                    }
                }
                else if (bufffDef.m_person_state == (byte)Person_State.Immobilize_State)
                {
                    if (totalTime != 0)
                    {
                        personStateItemImmobilizeState.gameObject.SetActive(true);
                        imageStateImmobilizeState.fillAmount = rate;
                    }
                }
                else if (bufffDef.m_ability.Contains("425_-"))
                {
                    if (totalTime != 0)
                    {
                        personStateItemSlow.gameObject.SetActive(true);
                        imageStateSlow.fillAmount = rate;
                    }
                }



            }
        }
        #endregion

        #region Medicine Panel
        /// <summary>
        /// Quick-potion controls: the potion button with its count and cooldown mask, an add icon
        /// shown when no usable potion is in the bag, and a GetWay component that points at the
        /// current potion's item ID.
        /// </summary>
        [Header("快捷功能")]
        [SerializeField]
        private Button buttonUseMedicine;
        [SerializeField]
        private Text textMedicineNumber;
        [SerializeField]
        private Image imageMedicineCD;
        [SerializeField]
        private GameObject anchorMedicineNumber;
        [SerializeField]
        private Image imageAdd;
        [SerializeField]
        private Image imageMedicine;
        [SerializeField]
        private GetWay gwMedicine;
        /// <summary>
        /// Set by OnItemUpdate from the bag check. UpdateMedicineState reads it so that auto-use is
        /// tried only while a usable potion exists.
        /// </summary>
        bool hasEnoughMedicine = false;

        /// <summary>
        /// Seconds between checks of the auto-use HP threshold. Checking every frame is not needed
        /// because UseMedicine also enforces its own cooldown.
        /// </summary>
        const float AUTO_MEDICINE_INTERVAL = 0.5f;
        private float deltaAutMedicine = 0.0f;
        /// <summary>
        /// Seconds since the last potion use. It grows every frame in UpdateMedicineState and is
        /// reset to 0 in UseMedicine. OnLoaded starts it at 20, which is already past the default 5
        /// s cooldown, so the first use is never blocked.
        /// </summary>
        private float deltaTimeMedicine = 5f; //药水cd
        /// <summary>
        /// The cooldown length of the last potion used. UseMedicine overwrites it with pair.cdTime,
        /// and it is also the divisor for the cooldown mask fill.
        /// </summary>
        private float medicineCdTime = 5f; //cd间隔，读取药水cd时间
        Button btnOpenEquipMedicineBoard;
        Button btnCloseEquipMedicineBoard;
        RectTransform boardEquipMedicine;
        /// <summary>
        /// One entry per configured potion type. Index i matches GoodsDefManager's potion index i
        /// and the board child named Medicine plus i+1 padded to two digits.
        /// </summary>
        AutoMedicineItem[] uiMedicineItemList;

        /// <summary>
        /// Builds the equip board entries from child objects named by index. For i = 0 the path
        /// ends in "Medicine01" and for i = 11 in "Medicine12", so the prefab needs one child per
        /// configured potion. The three buttons are wired at the end.
        /// </summary>
        private void AutoMedicineOnLoaded()
        {
            btnOpenEquipMedicineBoard = this.transform.Find("RightBottom/Skill/Rt_RightControl/SkillControl/OpenMedicineBoard").GetComponent<Button>();
            btnCloseEquipMedicineBoard = this.transform.Find("RightBottom/Skill/Rt_RightControl/SkillControl/EquipMedicineBoard/CloseMedicineBoard").GetComponent<Button>();
            boardEquipMedicine = this.transform.Find("RightBottom/Skill/Rt_RightControl/SkillControl/EquipMedicineBoard").GetComponent<RectTransform>();

            int medCount = GoodsDefManager.instance.GetMedicineCount();
            uiMedicineItemList = new AutoMedicineItem[medCount];
            for (int i = 0; i < uiMedicineItemList.Length; i++)
            {
                uiMedicineItemList[i] = new AutoMedicineItem();
                uiMedicineItemList[i].toggleEquip = this.transform.Find(string.Format("RightBottom/Skill/Rt_RightControl/SkillControl/EquipMedicineBoard/Medicine{0}", (i + 1).ToString("00"))).GetComponent<Toggle>();
                uiMedicineItemList[i].textNumber = this.transform.Find(string.Format("RightBottom/Skill/Rt_RightControl/SkillControl/EquipMedicineBoard/Medicine{0}/TextNumber", (i + 1).ToString("00"))).GetComponent<Text>();
                uiMedicineItemList[i].icon = this.transform.Find(string.Format("RightBottom/Skill/Rt_RightControl/SkillControl/EquipMedicineBoard/Medicine{0}/ImageMedicine", (i + 1).ToString("00"))).GetComponent<Image>();
                // The loop variable is copied so that each toggle's closure keeps its own index
                // rather than the value left by the finished loop.
                int index = i;
                // Only switching a toggle on equips its potion. Switching off is ignored, so the
                // stored choice changes only when another entry becomes selected.
                uiMedicineItemList[i].toggleEquip.onValueChanged.AddListener((bool state) =>
                {
                    if (state)
                    {
                        EquipMedicine(index);
                    }
                });
            }
            btnOpenEquipMedicineBoard.onClick.AddListener(OpenEquipMedicineBoard);
            btnCloseEquipMedicineBoard.onClick.AddListener(CloseEquipMedicineBoard);
            buttonUseMedicine.onClick.AddListener(UseMedicine);
        }

        /// <summary>
        /// Runs from PreShow. It closes the board left open from an earlier showing, refreshes the
        /// counts and icons, and decides whether the board can be opened at all.
        /// </summary>
        private void AutoMedicineOnShow()
        {
            CloseEquipMedicineBoard();
            UpdateMedicineListNumber();
            UpdateAutoMedicineBoardEnable();
        }

        /// <summary>
        /// The open button appears only when more than one valid potion exists, because with one or
        /// none there is nothing to choose between.
        /// </summary>
        private void UpdateAutoMedicineBoardEnable()
        {
            int medCount = GoodsDefManager.Instance.GetValidMedicineCount();
            btnOpenEquipMedicineBoard.gameObject.SetActive(medCount > 1);
        }

        /// <summary>
        /// Refreshes every board entry. Counts above 99 are shown as "99+" with a smaller font: 150
        /// shows "99+" at size 16 and 42 shows "42" at size 20. Icons load asynchronously, and the
        /// currently equipped index gets its toggle switched on.
        /// </summary>
        private void UpdateMedicineListNumber()
        {
            int medCount = GoodsDefManager.instance.GetMedicineCount();
            for (int i = 0; i < medCount; i++)
            {
                int number = GoodsDefManager.instance.GetMedicineNumberInBag(i);
                if (number > 99)
                {
                    uiMedicineItemList[i].textNumber.text = "99+";
                    uiMedicineItemList[i].textNumber.fontSize = 16;
                }
                else
                {
                    uiMedicineItemList[i].textNumber.text = number.ToString();
                    uiMedicineItemList[i].textNumber.fontSize = 20;
                }
                GoodsDef def;
                if (GoodsDefManager.instance.GetAutoMedicineConfigByIndex(i, out def))
                {
                    // A per-iteration copy again, because the sprite callback may run after the
                    // loop has moved on.
                    int iconIndex = i;
                    ResourceManager.instance.LoadSpriteAsset(def.m_icon, (Sprite sprite) =>
                    {
                        uiMedicineItemList[iconIndex].icon.sprite = sprite;
                    });
                }
                // Assigning isOn raises the toggle's onValueChanged only when the value actually
                // changes. In that case the listener from AutoMedicineOnLoaded calls EquipMedicine
                // with the same index.
                if (i == GetCurrentEquipMedicine())
                {
                    uiMedicineItemList[i].toggleEquip.isOn = true;
                }
            }
        }

        private void AutoMedicineOnHide()
        {
            CloseEquipMedicineBoard();
        }
        /// <summary>
        /// 使用药水
        /// </summary>
        private void UseMedicine()
        {

            // The checks run in this order: a usable potion in the bag for the equipped index, the
            // character not dead, the cooldown elapsed, and HP below max, where full HP shows a
            // move tip instead. When all pass, the potion's cooldown is stored, a use request is
            // sent by config ID and the cooldown timer restarts. With no usable potion the
            // get-ways panel opens instead, whatever the character's state.
            GoodsDefManager.MedicinePair pair;
            int totalNumber;
            if (GoodsDefManager.instance.CheckValidMedicineInBag(GetCurrentEquipMedicine(), out pair, out totalNumber))
            {
                if (MainCharacterBase.instance.GetState() == CharacterStateType.DEAD_STATE)
                {
                    return;
                }
                if (deltaTimeMedicine < medicineCdTime)
                {
                    return;
                }
                if (MainCharacterBase.instance.mInfo.HP >= MainCharacterBase.instance.mInfo.MaxHP)
                {
                    GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(45));
                    return;
                }
                // The cooldown is taken from the potion being used before the request is sent, so
                // the mask in UpdateMedicineState immediately runs at that potion's own length.
                medicineCdTime = pair.cdTime;
                BaseManager<ItemBagPack>.Instance.RequestUseBackpackItemByConfigId(pair.configId);
                deltaTimeMedicine = 0.0f;
            }
            else
            {
                AddMedicine();
            }
        }
        /// <summary>
        /// Opens the acquisition panel for the current potion ID reported by GoodsDefManager.
        /// </summary>
        private void AddMedicine()
        {
            UIManager.Instance.ShowUI("ui_get_ways_panel", GoodsDefManager.Instance.GetCurMedicineId());
        }
        /// <summary>
        /// Saves the choice per character under a PlayerPrefs key that includes the role id,
        /// clamped to the last valid index: with 3 valid potions, index 5 is stored as 2. It then
        /// refreshes the quick button through OnItemUpdate and closes the board.
        /// </summary>
        private void EquipMedicine(int index)
        {
            int medCount = GoodsDefManager.Instance.GetValidMedicineCount();
            PlayerPrefs.SetInt(string.Format("RoleAutoMedicine_{0}", MainCharacterBase.instance.mInfo.id), Mathf.Min(medCount - 1, index));
            OnItemUpdate();
            CloseEquipMedicineBoard();
        }
        /// <summary>
        /// Sizes the board to the number of valid potions using rows 70 units tall. With 3 valid
        /// potions the close button goes to y = 70·2 + 40 = 180 and the board height becomes 75 +
        /// 140 = 215. All toggles are shown first, then those at index ≥ the valid count are hidden
        /// from the end down.
        /// </summary>
        private void OpenEquipMedicineBoard()
        {
            boardEquipMedicine.gameObject.SetActive(true);
            int medCount = GoodsDefManager.Instance.GetValidMedicineCount();
            int medTotalCount = GoodsDefManager.Instance.GetMedicineCount();
            float itemSizeY = 70;
            btnCloseEquipMedicineBoard.GetComponent<RectTransform>().anchoredPosition = new Vector2(
                btnCloseEquipMedicineBoard.GetComponent<RectTransform>().anchoredPosition.x,
                itemSizeY * (medCount - 1) + 40);
            boardEquipMedicine.sizeDelta = new Vector2(boardEquipMedicine.sizeDelta.x, 75 + itemSizeY * (medCount - 1));
            foreach (AutoMedicineItem item in uiMedicineItemList)
                item.toggleEquip.gameObject.SetActive(true);
            for (int i = medTotalCount - 1; i >= medCount; i--)
                uiMedicineItemList[i].toggleEquip.gameObject.SetActive(false);
            UpdateMedicineListNumber();
        }
        private void CloseEquipMedicineBoard()
        {
            boardEquipMedicine.gameObject.SetActive(false);
        }

        /// <summary>
        /// Reads the saved per-character index, defaulting to 0, and clamps it to the total potion
        /// count minus one. With 4 configured potions a stored 6 becomes 3. EquipMedicine clamps
        /// against the valid count instead.
        /// </summary>
        private int GetCurrentEquipMedicine()
        {
            int medCount = GoodsDefManager.instance.GetMedicineCount();
            return Mathf.Min(PlayerPrefs.GetInt(string.Format("RoleAutoMedicine_{0}", MainCharacterBase.instance.mInfo.id), 0), medCount - 1);
        }

        /// <summary>
        /// Refreshes the quick-potion button from the bag. It runs on BackPackUI_UpdateItem, in
        /// OnShow and after EquipMedicine. With a usable potion it shows the count, hides the add
        /// icon, sets hasEnoughMedicine and loads that potion's icon. Without one it shows the add
        /// icon and the current potion's icon, and clears the flag.
        /// </summary>
        void OnItemUpdate()
        {
            GoodsDefManager.MedicinePair pair;
            int totalNumber;
            if (GoodsDefManager.instance.CheckValidMedicineInBag(GetCurrentEquipMedicine(), out pair, out totalNumber))
            {
                // imageAdd is still enabled only if the previous refresh found no potion, so the
                // equip sound plays on the change from none to some and not on every bag update.
                if (imageAdd.enabled)
                {
                    AudioHelper.PlaySFXOneShot(AudioOneShotEvent.装备药水);
                }
                anchorMedicineNumber.SetActive(true);
                if (totalNumber > 99)
                {
                    textMedicineNumber.text = "99+";
                    textMedicineNumber.fontSize = 16;
                }
                else
                {
                    textMedicineNumber.text = totalNumber.ToString();
                    textMedicineNumber.fontSize = 20;
                }
                imageAdd.enabled = false;
                hasEnoughMedicine = true;
                GoodsDef def = GoodsDefManager.instance.GetDataByID(pair.configId);
                if (def != null)
                {
                    ResourceManager.instance.LoadSpriteAsset(def.m_icon, (Sprite sprite) =>
                    {
                        imageMedicine.sprite = sprite;
                    });
                }
            }
            else
            {
                anchorMedicineNumber.SetActive(false);
                imageAdd.enabled = true;
                hasEnoughMedicine = false;
                GoodsDef def = GoodsDefManager.instance.GetDataByID(GoodsDefManager.instance.GetCurMedicineId());
                if (def != null)
                {
                    ResourceManager.instance.LoadSpriteAsset(def.m_icon, (Sprite sprite) =>
                    {
                        imageMedicine.sprite = sprite;
                    });
                }
            }
            // The open board's per-entry counts are refreshed too, so they stay in step with the
            // quick button.
            if (boardEquipMedicine.transform.gameObject.activeSelf)
            {
                UpdateMedicineListNumber();
            }
            gwMedicine.itemID = GoodsDefManager.instance.GetCurMedicineId();
        }

        /// <summary>
        /// Called from OnMainCharacterLevelChange. It re-reads the current potion ID for the
        /// get-way link and rechecks whether the board button should show.
        /// </summary>
        void LevelChangedForMedicine()
        {
            gwMedicine.itemID = GoodsDefManager.instance.GetCurMedicineId();
            UpdateAutoMedicineBoardEnable();
        }

        /// <summary>
        /// Every 0.5 s it compares the HP fraction with a threshold taken from the fight setting.
        /// Mathf.Lerp clamps usepill to 0–1, so the threshold lies between AUTO_MEDICINE_MIN and
        /// AUTO_MEDICINE_MAX: with example bounds 0.2 and 0.8 and usepill 0.5 it is 0.5, and HP
        /// 400/1000 = 0.4 triggers UseMedicine. The cooldown mask updates every frame: 2 s into a 5
        /// s cooldown gives a fill of 1 − 2/5 = 0.6.
        /// </summary>
        void UpdateMedicineState()
        {
            deltaAutMedicine += Time.deltaTime;
            if (deltaAutMedicine >= AUTO_MEDICINE_INTERVAL)
            {
                deltaAutMedicine = 0.0f;
                FightSettings setting = MainCharacterSkillManager.instance.GetFightSetting();
                float ratio = Mathf.Lerp(GameDefine.AUTO_MEDICINE_MIN, GameDefine.AUTO_MEDICINE_MAX, setting.usepill);
                if ((float)MainCharacterBase.instance.mInfo.HP / MainCharacterBase.instance.mInfo.MaxHP < ratio
                    && hasEnoughMedicine)
                {
                    UseMedicine();
                }
            }
            deltaTimeMedicine += Time.deltaTime;
            imageMedicineCD.fillAmount = Mathf.Clamp01(1.0f - deltaTimeMedicine / medicineCdTime);
        }
        #endregion

        #region Flying Control Panel
        /// <summary>
        /// Fly controls. anchorFlyControl and anchorSkillControl swap depending on whether the
        /// mount helper reports the ground state. The five mountControlState objects are
        /// alternative button sets, and at most one is shown at a time.
        /// </summary>
        [Header("飞行控制")]
        [SerializeField]
        private GameObject anchorFlyControl;
        [SerializeField]
        private GameObject anchorSkillControl;

        [SerializeField]
        private Button buttonFlyCharge;
        [SerializeField]
        private Image imageMaskFlyCharge;

        [SerializeField]
        private GameObject mountControlState_DoubleIdle;
        [SerializeField]
        private GameObject mountControlState_WingIdle;
        [SerializeField]
        private GameObject mountControlState_MountIdle;
        [SerializeField]
        private GameObject mountControlState_Riding;
        [SerializeField]
        private GameObject mountControlState_Flying;

        /// <summary>
        /// Seconds a wing charge lasts. The same value is sent with the request and used as the
        /// mask tween length, so the button is re-enabled when the charge ends.
        /// </summary>
        [SerializeField]
        private float flyChargeDuration = 5.0f;

        /// <summary>
        /// Called from PreShow. It subscribes the mount button refresh to MountState_Refresh and to
        /// SceneLoadOver, so the buttons follow both mount changes and map changes.
        /// </summary>
        private void FlyControlOnload()
        {
            GameEventManager.Instance.AddEvent(GameEventEnum.MountState_Refresh, RefreshFlyControlState);
            GameEventManager.Instance.AddEvent(GameEventEnum.SceneLoadOver, () => { OnRefreshMountButton(); });
            GameEventManager.instance.AddEvent(GameEventEnum.MountState_Refresh, OnRefreshMountButton);
        }

        /// <summary>
        /// Brings the mount buttons in line with the current state each time the panel is shown.
        /// </summary>
        private void FlyControlOnShow()
        {
            OnRefreshMountButton();
        }

        private void FlyControlOnHide()
        {

        }

        ///刷新飞行坐骑显示状态
        private void RefreshFlyControlState()
        {
        }
        /// <summary>
        /// 刷新坐骑界面
        /// </summary>
        public void OnRefreshMountButton()
        {
            // Maps the character's action state and owned mount and wings to one button set. On
            // the ground: neither gives 0 (no set), mount only gives 2, wings only gives 3, and
            // both give 1. Land idle or move gives 4 (riding), wing idle or move gives 5 (flying),
            // and any other state gives 0.
            int controlState = 0;
            MainCharacterInfo info = MainCharacterBase.instance.mInfo;
            if (info.ActionState == CharacterMountStateType.Ground_State)
            {
                if (info.Mount == 0 && info.Wings == 0)
                {
                    controlState = 0;
                }
                else if (info.Mount != 0 && info.Wings == 0)
                {
                    controlState = 2;
                }
                else if (info.Mount == 0 && info.Wings != 0)
                {
                    controlState = 3;
                }
                else
                {
                    controlState = 1;
                }
            }
            else if (info.ActionState == CharacterMountStateType.Land_Idle
                || info.ActionState == CharacterMountStateType.Land_Move)
            {
                controlState = 4;
            }
            else if (info.ActionState == CharacterMountStateType.Wing_Idle
                || info.ActionState == CharacterMountStateType.Wing_Move)
            {
                controlState = 5;
            }
            else
            {
                controlState = 0;
            }
            // Every set is hidden first, so the switch below only has to enable the chosen one.
            mountControlState_DoubleIdle.SetActive(false);
            mountControlState_WingIdle.SetActive(false);
            mountControlState_MountIdle.SetActive(false);
            mountControlState_Riding.SetActive(false);
            mountControlState_Flying.SetActive(false);
            switch (controlState)
            {
                case 0:
                    break;
                case 1:
                    mountControlState_DoubleIdle.SetActive(true);
                    break;
                case 2:
                    mountControlState_MountIdle.SetActive(true);
                    break;
                case 3:
                    mountControlState_WingIdle.SetActive(true);
                    break;
                case 4:
                    mountControlState_Riding.SetActive(true);
                    break;
                case 5:
                    mountControlState_Flying.SetActive(true);
                    break;
                default:
                    break;
            }
            // The skill rollers and the fly controls swap on the mount helper's fly state, which
            // is separate from the action state used above.
            if (BaseManager<MainCharacterMountHelper>.Instance.CurrentFlyState == (int)CharacterMountStateType.Ground_State)
            {
                anchorFlyControl.SetActive(false);
                anchorSkillControl.SetActive(true);
            }
            else
            {
                anchorFlyControl.SetActive(true);
                anchorSkillControl.SetActive(false);
            }
            // Map rules are applied after the choice above. Setting 1 hides the flying and
            // wings-idle sets, setting 2 hides all five, and a missing map config leaves the
            // choice as it is.
            MapDef mapConfig = MapDefManager.instance.GetDataByID(SceneManager.instance.CurSceneMapId);
            if (mapConfig != null)
            {
                // 有翅膀可以飞
                if (mapConfig.m_mount_use == 1)
                {
                    mountControlState_Flying.SetActive(false);
                    mountControlState_WingIdle.SetActive(false);
                }
                // 不能飞
                if (mapConfig.m_mount_use == 2)
                {
                    mountControlState_DoubleIdle.SetActive(false);
                    mountControlState_WingIdle.SetActive(false);
                    mountControlState_MountIdle.SetActive(false);
                    mountControlState_Riding.SetActive(false);
                    mountControlState_Flying.SetActive(false);
                }
            }
        }
        /// <summary>
        /// 按下下降按钮
        /// </summary>
        public void OnFlyMountDownClick()
        {
            // Requests the air-to-land transition, then calls AIRecoverNone(0) on the character AI
            // helper, as every mount and fly button handler here does after its request.
            BaseManager<MainCharacterMountHelper>.Instance.RequestWingsStatus((int)CharacterMountStateType.Air2Land);
            MainCharacterAIHelper.Instance.AIRecoverNone(0);
        }
        /// <summary>
        /// 按下上升按钮
        /// </summary>
        public void OnFlyMountUpClick()
        {
            // Checks that the current map allows flying before anything else and shows a tip if
            // not. Otherwise it broadcasts MainUI_Recover (this panel handles it by collapsing the
            // system menu), stops navmesh movement and requests land-to-air.
            if (!BaseManager<MainCharacterMountHelper>.instance.IsMapFlyAble(SceneManager.instance.CurScene.MapID))
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50020003));
                return;
            }
            GameEventManager.instance.OnEvent(GameEventEnum.MainUI_Recover);
            MainCharacterBase.instance.NavmeshFind.Stop();
            BaseManager<MainCharacterMountHelper>.instance.RequestWingsStatus((int)CharacterMountStateType.Land2Air);
            MainCharacterAIHelper.Instance.AIRecoverNone(0);
        }
        /// <summary>
        /// 上下马
        /// </summary>
        public void UpMountButton()
        {
            // With no mount owned a tip is shown. When the battlefield manager refuses riding, the
            // handler returns without any tip.
            if (MainCharacterBase.instance.mInfo.Mount == 0)// 没有坐骑
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010338));
                return;
            }
            if(!BaseManager<BattleManager>.instance.BateleFieldCanRide())
            {
                return;
            }
            BaseManager<MainCharacterMountHelper>.instance.RequestMountStatus(true, false, false, null);
            MainCharacterAIHelper.Instance.AIRecoverNone(0);
        }
        /// <summary>
        /// 下马
        /// </summary>
        public void DownMountButton()
        {
            BaseManager<MainCharacterMountHelper>.instance.RequestMountStatus(false, false, false, null);
            MainCharacterAIHelper.Instance.AIRecoverNone(0);
        }

        /// <summary>
        /// 领航上下飞
        /// </summary>
        public void OnFlyUp()
        {
            // Sets the shared vertical fly direction read by GameGlobalData users. OnFlyDown sets
            // the opposite direction and OnFlyRecover sets zero to stop climbing or falling.
            GameGlobalData.flyControlDir = Vector3.up;
        }
        /// <summary>
        /// 领航上下飞
        /// </summary>
        public void OnFlyDown()
        {
            GameGlobalData.flyControlDir = Vector3.down;
        }
        /// <summary>
        /// 领航上下飞
        /// </summary>
        public void OnFlyRecover()
        {
            GameGlobalData.flyControlDir = Vector3.zero;
        }


        /// <summary>
        /// Sends the charge request, fills the mask and disables the button, then tweens the fill
        /// down to 0 over flyChargeDuration. When the tween completes, the fill is forced to 0 and
        /// the button is re-enabled. SetUpdate(true) makes DOTween ignore Time.timeScale, so the
        /// mask keeps running while the game is paused or slowed.
        /// </summary>
        public void OnFlyCharge()
        {
            BaseManager<MainCharacterMountHelper>.instance.RequestWingCharge(flyChargeDuration);
            imageMaskFlyCharge.fillAmount = 1.0f;
            buttonFlyCharge.enabled = false;
            DOTween.To(() => imageMaskFlyCharge.fillAmount, (r) => { imageMaskFlyCharge.fillAmount = r; }, 0, flyChargeDuration).OnComplete(() => 
            {
                imageMaskFlyCharge.fillAmount = 0;
                buttonFlyCharge.enabled = true;
            }).SetUpdate(true);
        }
        #endregion

        #region MapinstanceLayer
        /// <summary>
        /// Silver instance side panel showing the current layer and the silver collected.
        /// </summary>
        [Header("左银币副本面板")]
        [SerializeField]
        private Text textGoldMapLayer;
        [SerializeField]
        private Text textGoldNum;

        /// <summary>
        /// Subscribed in OnShow and removed in OnHide. Besides the two labels, it copies the silver
        /// total into MapInstanceData for other readers.
        /// </summary>
        public void UpdateSilverInstanceLayer(SilverInstanceLayerResponse msg)
        {
            textGoldMapLayer.text = msg.layer.ToString();
            textGoldNum.text = msg.silver.ToString();
            BaseManager<MapInstanceData>.instance.totalSilver = msg.silver;
        }
        #endregion

        #region Mapinstance

        /// <summary>
        /// Instance side panel parts. ShowMap, ShowCopyMap and ShowFightMap choose which of these
        /// objects are visible for the scene type and instance or battle type.
        /// </summary>
        [Header("左副本面板")]
        [SerializeField]
        private Text textMapinstanceName;
        [SerializeField]
        private Text textMapinstanceTime;
        [SerializeField]
        private GameObject miniMap;
        [SerializeField]
        private GameObject worshipMap;
        [SerializeField]
        private GameObject copyMap;
        [SerializeField]
        private GameObject fightMap;
        [SerializeField]
        private GameObject fightGuildMap;
        [SerializeField]
        private GameObject fightLifeMap;
        [SerializeField]
        private GameObject fightFlagMap;
        [SerializeField]
        private GameObject commonMap;
        [SerializeField]
        private GameObject goldMap;
        [SerializeField]
        private GameObject skyTower;
        [SerializeField]
        private GameObject conquerDemon;
        [SerializeField]
        private GameObject qianKunLian;
        [SerializeField]
        private ScrollRect mapinstanceScrollRect;
        [SerializeField]
        private Image hideBossHead;

        [SerializeField]
        private Text textCondition;
        [SerializeField]
        private Button btnLeave;

        [SerializeField]
        private Text skyTowerLayer;
        [SerializeField]
        private Text skyTowerMonNum;
        [SerializeField]
        private GameObject activityMap;
        /// <summary>
        /// Assigned in ShowMap on entering a copy map and read every frame by
        /// UpdateMapinstanceTime. It stays null until then, and the timer is skipped while it is
        /// null.
        /// </summary>
        ServerUnixTimeCounter mapinstanceCounter;




        /// <summary>
        /// Asks for confirmation before leaving. In a copy map the message depends on multi-player
        /// versus single instances, and the MoZu_Chief type overrides both. Confirming requests to
        /// leave the instance. In a fight map, confirming requests to leave the battlefield. In any
        /// other scene type the click does nothing.
        /// </summary>
        public void OnClickLeaveMapinstance()
        {
            if (SceneManager.instance.CurSceneType == Map_Type.Copy_Map)
            {
                string content = string.Empty;
                if (BaseManager<MapInstanceData>.instance.IsMultiMapinstance())
                {
                    content = Helper.GetLanguage(50010324);
                }
                else
                {
                    content = Helper.GetLanguage(50010322);
                }
                //魔族镜像
                if (BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.MoZu_Chief)
                {
                    content = Helper.GetLanguage(50010325);
                }

                UITipsPanel.DoSimple(content, true, (b) =>
                {
                    BaseManager<MapInstanceData>.instance.ReqLeaveMapInstance();
                }, null, false, Helper.GetLanguage(50010323), Helper.GetLanguage(50010183));
            }
            else if (SceneManager.instance.CurSceneType == Map_Type.Fight_Map)
            {
                UITipsPanel.DoSimple(Helper.GetLanguage(50010185), true, (b) =>
                {
                    BaseManager<BattleManager>.instance.ReqLeaveBattleField();
                }, null, false, Helper.GetLanguage(50010162), Helper.GetLanguage(50010183));
            }
        }        

        /// <summary>
        /// Fills the instance guide from a navigation message. The hidden-boss head shows when any
        /// hidden boss ID is present, and the condition text depends on the instance type
        /// (QianKunLian formats in its max layer). One row per progress entry reuses or creates a
        /// child by index, and surplus children are hidden. The optional callback runs last.
        /// </summary>
        public void SetMapinstanceNavigationInfo(MapInstanceNavigationResponse msg, Action call = null)
        {
            if (msg.hideBossId.Count > 0)
            {
                hideBossHead.gameObject.SetActive(true);
            }
            else
            {
                hideBossHead.gameObject.SetActive(false);
            }

            if (BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.Gold)
            {
                textCondition.text = Helper.GetLanguage(50010326);
            }
            else if (BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.Sky_Tower)
            {
                textCondition.text = Helper.GetLanguage(50010327);
            }
            else if (BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.QianKunLian)
            {
                int maxLayer = BaseManager<MapInstanceData>.instance.GetQianKunLianMaxLayer();
                textCondition.text = string.Format(Helper.GetLanguage(50010328), maxLayer);
            }
            else if (BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.DuJie)
            {
                // DuJie takes its condition text from the current instance definition rather than
                // from a fixed language ID.
                textCondition.text = Helper.GetLanguage(BaseManager<MapInstanceData>.instance.m_curDef.m_describe_id);
            }
            else
            {
                textCondition.text = Helper.GetLanguage(50010329);
            }
            int index = 0;
            System.Text.StringBuilder sb = new StringBuilder();
            foreach (ConditionInfo c in msg.progress)
            {
                Transform child = UITools.InstantiateChild(index, mapinstanceScrollRect.content, true);
                child.gameObject.SetActive(true);
                child.GetComponent<UIMapInstanceMiniItem>().UpdateItem(c);
                ++index;
            }
            for (int i = index; i < mapinstanceScrollRect.content.childCount; i++)
            {
                mapinstanceScrollRect.content.GetChild(i).gameObject.SetActive(false);
            }
            // Content height is 31 units per row: 4 rows give 124. Disabling and re-enabling the
            // VerticalLayoutGroup forces the rows to be laid out again right away.
            mapinstanceScrollRect.content.sizeDelta = new Vector2(0, 31 * msg.progress.Count);
            VerticalLayoutGroup vertical = mapinstanceScrollRect.content.GetComponent<VerticalLayoutGroup>();
            vertical.enabled = false;
            vertical.enabled = true;
            if (call != null)
            {
                call();
            }
        }


        /// <summary>
        /// Event-driven version of the guide refresh, bound to Update_MapInstanceNavigation. It
        /// always uses the generic condition text and neither rebuilds the layout group nor takes a
        /// callback.
        /// </summary>
        void UpdateMapInstanceNavigation(MapInstanceNavigationResponse msg)
        {
            if (msg.hideBossId.Count > 0)
            {
                hideBossHead.gameObject.SetActive(true);
            }
            else
            {
                hideBossHead.gameObject.SetActive(false);
            }
            textCondition.text = Helper.GetLanguage(50010329);
            int index = 0;
            System.Text.StringBuilder sb = new StringBuilder();
            foreach (ConditionInfo c in msg.progress)
            {
                Transform child = UITools.InstantiateChild(index, mapinstanceScrollRect.content, true);
                child.gameObject.SetActive(true);
                child.GetComponent<UIMapInstanceMiniItem>().UpdateItem(c);
                ++index;
            }
            for (int i = index; i < mapinstanceScrollRect.content.childCount; i++)
            {
                mapinstanceScrollRect.content.GetChild(i).gameObject.SetActive(false);
            }
            mapinstanceScrollRect.content.sizeDelta = new Vector2(0, 31 * msg.progress.Count);
        }



        /// <summary>
        /// Bound to Update_MapinstanceEvent. Trigger events only change the condition text and the
        /// progress list's visibility.
        /// </summary>
        void UpdateMapinstanceEvent(TriggerEventInfo triggerInfo)
        {
            SetCondition(triggerInfo);
        }

        /// <summary>
        /// SKIP triggers are ignored. KILL with an NPC ID as its first parameter shows that NPC
        /// with "(0/1)" and hides the progress list. CONTENT_INTERACT follows each linked trigger
        /// and applies this method to it in turn. REGIONTEST shows the progress list again.
        /// </summary>
        void SetCondition(TriggerEventInfo triggerInfo)
        {
            if (triggerInfo.type == (int)TriggerEvent_Type.SKIP_TRIGGER)
            {
                return;
            }
            List<int> param = TriggerManager.instance.GetEventParam(triggerInfo.param);
            if (triggerInfo.type == (int)TriggerEvent_Type.KILL)
            {
                if (param.Count > 0)
                {
                    NpcDef npc = NpcDefManager.instance.GetDataByID(param[0]);
                    if (npc != null)
                    {
                        textCondition.text = string.Format(Helper.GetLanguage(50010330), npc.m_name) + "(0/1)";
                        mapinstanceScrollRect.content.gameObject.SetActive(false);
                    }
                }
            }
            else if (triggerInfo.type == (int)TriggerEvent_Type.CONTENT_INTERACT)
            {
                List<int> ids = TriggerManager.instance.GetEventTriggerIDs(triggerInfo.triggerid);
                foreach (int id in ids)
                {
                    TriggerEventInfo nextInfo = TriggerManager.instance.GetTriggerEventInfo(id);
                    SetCondition(nextInfo);
                }
            }
            else if (triggerInfo.type == (int)TriggerEvent_Type.REGIONTEST)
            {
                mapinstanceScrollRect.content.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Runs every frame but acts only in copy maps with a counter set. Remaining time of 0 or
        /// more is shown with its label, and a negative remainder clears the text.
        /// </summary>
        void UpdateMapinstanceTime()
        {
            if (SceneManager.instance.CurSceneType == Map_Type.Copy_Map)
            {
                if (mapinstanceCounter == null)
                {
                    return;
                }
                if (mapinstanceCounter.GetRemainTime() >= 0)
                {
                    textMapinstanceTime.text = Helper.GetLanguage(50010331) + "：" + mapinstanceCounter.GetRemainTimeString();
                }
                else
                {
                    textMapinstanceTime.text = string.Empty;
                }
            }
        }
        #endregion

        #region 天塔相关
        /// <summary>
        /// Sky tower side panel: the current layer and the remaining monster count, each after its
        /// language label.
        /// </summary>
        void UpdateBabelBaseInfo(BabelBaseInfoResponse msg)
        {
            skyTowerLayer.text = Helper.GetLanguage(50010339) + "：" + msg.layer;
            skyTowerMonNum.text = Helper.GetLanguage(50010340) + "：" + msg.remainMonsterCount.ToString();
        }
        #endregion

        #region PK状态
        /// <summary>
        /// PK mode picker. Entry i of imagePkStateList, maskPKStateList and buttonPKStateList
        /// stands for PK_Model value i + 1. The anchors swap between the mode control and a
        /// safe-area notice.
        /// </summary>
        [Header("PK状态")]
        public Image[] imagePkStateList;
        public Button[] buttonPKStateList;
        public GameObject[] maskPKStateList;
        public GameObject anchorPKState;
        public GameObject imagePkStateClose;
        public GameObject triggerPkStateOpen;
        public GameObject triggerPkStateExpandSwitch;
        public RectTransform rectPkPanel;
        public Text[] textDescPkStateList;
        public GameObject anchorPkStateControl;
        public GameObject anchorPkStateSafeArea;
        /// <summary>
        /// Picker widths when collapsed and when expanded. The description texts are shown only in
        /// the expanded width.
        /// </summary>
        const float widthPkExpandOff = 190f;
        const float widthPkExpandOn = 500f;
        bool pkExpandState;

        /// <summary>
        /// Subscribes to PK mode, safe-area and scene-load events, then applies the safe-area state
        /// at once. Button i requests PK_Model i + 1 (i = 0 gives mode 1) and closes the picker.
        /// The loop stops at Length − 1, so the last button gets no listener here. Opening the
        /// picker always starts collapsed, and the expand switch toggles.
        /// </summary>
        private void PKStateInit()
        {
            GameEventManager.instance.AddEvent<PK_Model>(GameEventEnum.MainCharacterPKStateChanged, OnMainCharacterPkStateChanged);
            GameEventManager.instance.AddEvent<bool>(GameEventEnum.MainCharacterSafeAreaReport, OnSafeAreaChanged);
            GameEventManager.instance.AddEvent(GameEventEnum.SceneLoadOver, PKStateOnSceneChanged);
            PKStateOnSceneChanged();
            for (int i = 0; i < buttonPKStateList.Length - 1; i++)
            {
                int index = i;
                buttonPKStateList[i].onClick.AddListener(() =>
                {
                    int pkModel = index + 1;
                    anchorPKState.SetActive(false);
                    BaseManager<PKInfoManager>.instance.RequestPkStateChanged((PK_Model)pkModel);
                });
            }
            AddEventTrigger(imagePkStateClose, EventTriggerType.PointerClick, (BaseEventData data) =>
            {
                anchorPKState.SetActive(false);
            });
            AddEventTrigger(triggerPkStateOpen, EventTriggerType.PointerClick, (BaseEventData data) =>
            {
                SetPkExpand(true);
                anchorPKState.SetActive(true);
            });
            AddEventTrigger(triggerPkStateExpandSwitch, EventTriggerType.PointerClick, (BaseEventData data) =>
            {
                SetPkExpand(false);
            });
        }

        /// <summary>
        /// Recomputes the safe-area state from the character's position after a scene change, when
        /// no MainCharacterSafeAreaReport event has arrived yet for the new scene. It runs again in
        /// PreShow.
        /// </summary>
        private void PKStateOnSceneChanged()
        {
            bool inSafeArea = Helper.IsPointInSafeArea(MainCharacterBase.instance.transform.position);
            anchorPkStateControl.SetActive(!inSafeArea);
            anchorPkStateSafeArea.SetActive(inSafeArea);
        }

        private void OnSafeAreaChanged(bool state)
        {
            anchorPkStateControl.SetActive(!state);
            anchorPkStateSafeArea.SetActive(state);
        }

        /// <summary>
        /// true always collapses and false flips the current state. The panel width and the
        /// description texts follow the result.
        /// </summary>
        public void SetPkExpand(bool recover)
        {
            if (recover)
            {
                pkExpandState = false;
            }
            else
            {
                pkExpandState = !pkExpandState;
            }
            if (pkExpandState)
            {
                rectPkPanel.sizeDelta = new Vector2(widthPkExpandOn, rectPkPanel.sizeDelta.y);
            }
            else
            {
                rectPkPanel.sizeDelta = new Vector2(widthPkExpandOff, rectPkPanel.sizeDelta.y);
            }
            foreach (Text text in textDescPkStateList)
            {
                text.gameObject.SetActive(pkExpandState);
            }
        }

        /// <summary>
        /// Hides every icon and mask, then highlights the entry at model − 1 if that index is in
        /// range for both arrays. Model 0 gives −1, which leaves nothing highlighted.
        /// </summary>
        private void OnMainCharacterPkStateChanged(PK_Model type)
        {
            int index = (int)type - 1;
            foreach (Image image in imagePkStateList)
            {
                image.enabled = false;
            }
            foreach (GameObject mask in maskPKStateList)
            {
                mask.SetActive(false);
            }
            if (index >= 0 && index < imagePkStateList.Length && index < maskPKStateList.Length)
            {
                imagePkStateList[index].enabled = true;
                maskPKStateList[index].SetActive(true);
            }
        }
        #endregion

        #region 技能吟唱
        /// <summary>
        /// Cast bar state. preSkillRunning gates UpdatePreSkill, and preSkillDelta counts seconds
        /// since the cast began.
        /// </summary>
        float preSkillDelta;
        float preSkillDuration;
        bool preSkillRunning;
        public GameObject anchorPreSkill;
        public RectTransform imagePreSkillCursor;
        public Image imagePreSkillCore;

        private void PreSkillInit()
        {
            GameEventManager.instance.AddEvent<int, float>(GameEventEnum.MainCharacterPreSkillCast, OnPreSkillOn);
            GameEventManager.instance.AddEvent(GameEventEnum.MainCharacterPreSkillOff, OnPreSkillOff);
        }

        /// <summary>
        /// Progress is elapsed time divided by the duration, with the divisor kept at 0.001 or more
        /// so a zero duration cannot divide by zero. A 2 s cast after 0.5 s gives 0.25. The fill is
        /// clamped to 0–1, and the cursor sits at the bar width times the unclamped progress.
        /// </summary>
        private void UpdatePreSkill()
        {
            if (!preSkillRunning)
            {
                return;
            }
            preSkillDelta += Time.deltaTime;
            float progress = preSkillDelta / Mathf.Max(0.001f, preSkillDuration);
            imagePreSkillCore.fillAmount = Mathf.Clamp01(progress);
            imagePreSkillCursor.anchoredPosition = new Vector3(imagePreSkillCore.rectTransform.sizeDelta.x * progress, imagePreSkillCursor.anchoredPosition.y, 0f);
        }

        /// <summary>
        /// Each cast restarts the bar from zero with the new duration, even if a previous cast was
        /// still running.
        /// </summary>
        private void OnPreSkillOn(int skillId, float duration)
        {
            anchorPreSkill.SetActive(true);
            preSkillRunning = true;
            preSkillDelta = 0f;
            preSkillDuration = duration;
        }

        private void OnPreSkillOff()
        {
            preSkillRunning = false;
            anchorPreSkill.SetActive(false);
        }
        #endregion

        #region 左任务面板
        /// <summary>
        /// Left mini panel with tabs for tasks, team, instance guide and worship. Each toggle's
        /// listener in OnLoaded switches the matching content and button.
        /// </summary>
        [Header("左任务面板")]
        [SerializeField]
        private Button buttonTaskSwitchOff;
        [SerializeField]
        private Toggle toggleTask;
        [SerializeField]
        private Toggle toggleTeam;
        [SerializeField]
        private Toggle toggleMapinstance;
        [SerializeField]
        private Toggle toggleWorship;
        [SerializeField]
        private Button buttonTask;
        [SerializeField]
        private Button buttonTeam;
        [SerializeField]
        private Button buttonMapinstance;
        [SerializeField]
        private GameObject anchorMiniTask;
        [SerializeField]
        private GameObject anchorMiniTeam;


        /// <summary>
        /// Turns on auto-fight before asking the trigger manager for the next target.
        /// </summary>
        public void MapinstanceAutoFindNextTarget()
        {
            BaseManager<MainCharacterAIHelper>.instance.SetAutoFight(true);
            TriggerManager.instance.AutoFindNextTarget();
        }
        [SerializeField]
        private GameObject uiMiniTaskItemPrefab;
        [SerializeField]
        private Transform uiMiniTaskItemContainer;
        /// <summary>
        /// Rebuilt from scratch by OnTaskChanged. Other handlers find items here by their configId.
        /// </summary>
        List<UIMiniTaskItem> miniTaskList = new List<UIMiniTaskItem>();
        /// <summary>
        /// A single scratch Task that is refilled for every matching record, so each UpdateContent
        /// call receives the same object with new data.
        /// </summary>
        Task refreshTask = new Task();
        /// <summary>
        /// Handles progress-count updates without rebuilding the list. Each record refreshes the
        /// first item with the same config ID, and records with no displayed item are ignored.
        /// </summary>
        private void OnTaskOnlyNumberChanged(List<TaskRecord> recordList)
        {
            foreach (TaskRecord record in recordList)
            {
                foreach (UIMiniTaskItem item in this.miniTaskList)
                {
                    if (item.configId == record.modelID)
                    {
                        refreshTask.CreateByMessage(record, true);
                        item.UpdateContent(refreshTask);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// For each newly added task whose definition has a received-talk ID, opens that NPC talk
        /// after a 0.5 s delay. The task definition is captured per iteration.
        /// </summary>
        private void OnTaskAdd(List<TaskRecord> list)
        {
            int size = list.Count;
            for (int i = 0; i < size; i++)
            {
                TaskDef taskDef = TaskDefManager.instance.GetDataByID(list[i].modelID);
                if (taskDef.m_receivedtalkID > 0)
                {
                    Helper.AddDelayAction(0.5f, () =>
                    {
                        GameGlobalData.instance.ShowNpcTalk(taskDef.m_receivedtalkID, taskDef.m_receivenpc, () => { });
                    });
                }
            }
        }
        [SerializeField]
        private GameObject emailTip;
        /// <summary>
        /// Rebuilds the task list. If a skip-level task request is sent, it returns and waits for
        /// the next update. Otherwise it takes the tasks in three states, sorts them by the Task
        /// type's own ordering, and appends placeholder entries for the offer, huangbang and shimen
        /// tasks when none is held, some remain and the level requirement is met. The old items are
        /// destroyed and new ones are made from the prefab.
        /// </summary>
        void OnTaskChanged()
        {
            if (BaseManager<TasksManager>.instance.TryToRequestSkipLevelTask())
            {
                return;
            }
            List<Task> taskList = BaseManager<TasksManager>.Instance.GetTasks(new Task_State[] { Task_State.Unreceived, Task_State.Received, Task_State.Completed }, new Task_Type[] { Task_Type.All_Task_Type }, 1000);
            List<Task> taskListFilter = new List<Task>();
            foreach (Task task in taskList)
            {
                taskListFilter.Add(task);
            }
            taskListFilter.Sort();
            //增加特殊任务
            if (!BaseManager<TasksManager>.instance.HasOfferTask()
                && BaseManager<TasksManager>.instance.offerTaskRemain > 0
                && MainCharacterBase.instance.mInfo.Level >= BaseManager<TasksManager>.instance.offerNeedLevel)
            {
                Task offerTask = new Task();
                offerTask.miniTaskType = (int)MiniTaskType.OFFER;
                taskListFilter.Add(offerTask);
            }
            if (!BaseManager<TasksManager>.instance.HasHuangbangTask()
                && BaseManager<TasksManager>.instance.huangBangTaskRemain > 0
                && MainCharacterBase.instance.mInfo.Level >= BaseManager<TasksManager>.instance.huangBangNeedLevel)
            {
                Task offerTask = new Task();
                offerTask.miniTaskType = (int)MiniTaskType.HUANGBANG;
                taskListFilter.Add(offerTask);
            }
            if (!BaseManager<TasksManager>.instance.HasShimenTask()
                && BaseManager<TasksManager>.instance.shimenTaskRemain > 0
                && MainCharacterBase.instance.mInfo.Level >= BaseManager<TasksManager>.instance.shimenNeedLevel)
            {
                Task offerTask = new Task();
                offerTask.miniTaskType = (int)MiniTaskType.SHIMEN;
                taskListFilter.Add(offerTask);
            }
            // The task switch button is restored to opaque white and enabled on every rebuild.
            this.buttonTaskSwitchOff.image.color = new Color(1f, 1f, 1f, 1f);
            buttonTaskSwitchOff.enabled = true;
            // GameObject.Destroy takes effect at the end of the frame, so the old items are
            // removed from the list at once even though they stay in the hierarchy until then.
            foreach (UIMiniTaskItem child in miniTaskList)
            {
                GameObject.Destroy(child.gameObject);
            }
            miniTaskList.Clear();
            AI.AIAutoTaskState state = MainCharacterBase.instance.aiControl.GetState() as AI.AIAutoTaskState;
            foreach (Task task in taskListFilter)
            {
                // A task whose target is SkipByLevel is shown as UNLOCK. A task that was UNLOCK
                // but no longer has that target goes back to MAIN.
                if (task.ConditionsTargetType == TaskTargetType.SkipByLevel)
                {
                    task.miniTaskType = (int)MiniTaskType.UNLOCK;
                }
                else if(task.miniTaskType == (int)MiniTaskType.UNLOCK)
                {
                    task.miniTaskType = (int)MiniTaskType.MAIN;
                }
                GameObject item = GameObject.Instantiate(uiMiniTaskItemPrefab);
                UIMiniTaskItem uiitem = item.GetComponent<UIMiniTaskItem>();
                uiitem.UpdateContent(task);
                // When an item shows a tip with empty text, a fallback built from the task's
                // config ID is filled in.
                if (uiitem.textTip.gameObject.activeSelf)
                {
                    if (string.IsNullOrEmpty(uiitem.textTip.text))
                    {
                        uiitem.textTip.text = string.Format(Helper.GetLanguage(50010343), task.ConfigID);
                    }
                }

                Helper.AddChild(uiMiniTaskItemContainer, item.transform);
                item.SetActive(true);

                if (task.Info != null)
                {
                    item.name = string.Format("MiniTaskItem_{0}", task.ConfigID.ToString());
                }
                miniTaskList.Add(uiitem);
            }
            // Container height is the sum of the item heights plus spacing between them: three
            // 60-unit items with spacing 10 give 60·3 + 10·3 − 10 = 200. With no items it ends at
            // −spacing. The current circle task's MAIN item has its action toggle switched on in
            // the same pass.
            float height = 0;
            VerticalLayoutGroup groupLayout = uiMiniTaskItemContainer.GetComponent<VerticalLayoutGroup>();
            float spacing = groupLayout.spacing;
            foreach (UIMiniTaskItem child in miniTaskList)
            {
                Task taskTemp = BaseManager<TasksManager>.instance.GetTask(child.configId);
                if (taskTemp != null && !child.toggleAction.isOn && BaseManager<TasksManager>.instance.circleTaskId == child.configId && taskTemp.miniTaskType == (int)MiniTaskType.MAIN)
                {
                    child.toggleAction.isOn = true;
                }
                height += child.GetComponent<RectTransform>().sizeDelta.y;
                height += spacing;
            }
            height -= spacing;
            Vector2 size = uiMiniTaskItemContainer.GetComponent<RectTransform>().sizeDelta;
            uiMiniTaskItemContainer.GetComponent<RectTransform>().sizeDelta = new Vector2(size.x, height);
        }

        /// <summary>
        /// When the AI runs an auto-task state, switches on the action toggle of the item whose
        /// config ID matches the target task.
        /// </summary>
        void OnAutoTaskOn()
        {
            if (MainCharacterBase.instance.aiControl.GetState().KindOf(AI.MainCharacterAIStateType.AutoTask))
            {
                AI.AIAutoTaskState state = MainCharacterBase.instance.aiControl.GetState() as AI.AIAutoTaskState;
                if (state != null)
                {
                    foreach (UIMiniTaskItem taskItem in miniTaskList)
                    {
                        if (state.targetTask.ConfigID == taskItem.configId && !taskItem.toggleAction.isOn)
                        {
                            taskItem.toggleAction.isOn = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// In the auto-task AI state, clears every item's action toggle.
        /// </summary>
        void OnAutoTaskStop()
        {
            if (MainCharacterBase.instance.aiControl.GetState().KindOf(AI.MainCharacterAIStateType.AutoTask) && miniTaskList != null)
            {
                foreach (UIMiniTaskItem taskItem in miniTaskList)
                {
                    taskItem.toggleAction.isOn = false;
                }
            }
        }

        #endregion
        #region 击杀怪物血条
        /// <summary>
        /// Equals the literal 5 used for the layer rotation in UpdateBossHp.
        /// </summary>
        const int MONSTER_HP_SEC_MAX = 5;
        public Image selectPlayerType01;
        public Image selectPlayerType02;
        public Image selectPlayerType03;

        [Header("怪物血条")]
        [SerializeField]
        private GameObject selectMonsterHpAnchor;
        [SerializeField]
        private Text selectMonsterName;
        [SerializeField]
        private Text selectMonsterHpText;
        [SerializeField]
        private Text selectMonsterHpTextSeg;

        [Header("其他玩家血条")]
        [SerializeField]
        private GameObject selectOtherPlayerHpAnchor;
        [SerializeField]
        private Image selectOtherPlayerHp;
        [SerializeField]
        private Image selectOtherPlayerCareer;
        [SerializeField]
        private Text selectOtherPlayerLevel;
        [SerializeField]
        private Text selectOtherPlayerName;
        [SerializeField]
        private Text selectOtherPlayerHpText;

        /// <summary>
        /// Stacked layer images for the boss bar. The rotation in UpdateBossHp indexes 0–4, so five
        /// images are expected.
        /// </summary>
        [SerializeField]
        private Image[] selectMonsterHp;

        [SerializeField]
        private Text textBossAround;
        [SerializeField]
        private Image imgBossIcon;
        [SerializeField]
        private GameObject anchorBossAround;
        [SerializeField]
        private GameObject anchorBossNotAround;

        public UIBuffList selectPlayerBuffList;
        public UIBuffList selectMonsterBuffList;
        float deltaSelectPlayerBuffUpdate = 0.0f;
        string selectOtherPlayerCareerName;

        /// <summary>
        /// Seconds since the nearest boss was last looked up. The lookup runs once a second while
        /// the bar itself redraws every frame.
        /// </summary>
        float deltaBossHpUpdate = 0.0f; //1秒内更新刷新下当前可见
        /// <summary>
        /// Cached result of the once-a-second lookup, used by every frame until the next one.
        /// </summary>
        Monster bossNearest;
        /// <summary>
        /// Used by SelectSelf to alternate between selecting the player's own character and
        /// clearing the selection.
        /// </summary>
        bool isSelectSelf;

        /// <summary>
        /// If another character is selected, selects the player's own character. Otherwise each
        /// click alternates between selecting self and clearing the selection. ClickFromPlayerHP is
        /// set before selecting so that a team slot toggle turning off as a result does not clear
        /// the selection again.
        /// </summary>
        public void SelectSelf()
        {
            if (GameGlobalData.instance.SelectCharacter != null && GameGlobalData.instance.SelectCharacter.mInfoBase.ID != MainCharacterBase.instance.mInfo.ID)
            {
                GameGlobalData.instance.ClickFromPlayerHP = true;
                GameGlobalData.instance.SelectCharacter = MainCharacterBase.GetInstance();
                isSelectSelf = true;
            }
            else
            {
                if (!isSelectSelf)
                {
                    GameGlobalData.instance.ClickFromPlayerHP = true;
                    GameGlobalData.instance.SelectCharacter = MainCharacterBase.GetInstance();
                }
                else
                {
                    GameGlobalData.instance.SelectCharacter = null;
                }
                isSelectSelf = !isSelectSelf;
            }
        }

        /// <summary>
        /// Opens the interaction panel only when the selected character is another player. Monsters
        /// and self are ignored.
        /// </summary>
        public void OpenInteractive()
        {
            OtherPlayer player = GameGlobalData.instance.SelectCharacter as OtherPlayer;
            if (player != null)
            {
                UIManager.Instance.ShowUI("ui_interactive_panel", player.m_info.ID, GameDefine.INTERACTIVE_FILTER.Scene);
            }
        }

        /// <summary>
        /// Once a second it looks up the nearest boss and shows or hides the bar, and UseTips == 1
        /// shows the not-around notice. Every frame while the bar is visible it updates the name
        /// and icon, switches between the near and far notices against SELECT_UNIT_DISTANCE_MAX,
        /// and redraws the HP layers.
        /// </summary>
        private void UpdateBossHp()
        {
            deltaBossHpUpdate += Time.deltaTime;
            if (deltaBossHpUpdate > 1f)
            {
                deltaBossHpUpdate = 0f;
                bossNearest = CharacterManager.Instance.GetNearestBoss();
                if (bossNearest != null)
                {
                    selectMonsterHpAnchor.SetActive(true);
                    if (bossNearest.m_info.UseTips == 1)
                    {
                        anchorBossNotAround.SetActive(true);
                    }
                    else
                    {
                        anchorBossNotAround.SetActive(false);
                    }
                }
                else
                {
                    selectMonsterHpAnchor.SetActive(false);
                }

            }
            if (selectMonsterHpAnchor.activeSelf)
            {
                if (bossNearest == null)
                {
                    return;
                }
                textBossAround.text = string.Format(Helper.GetLanguage(1350211), bossNearest.m_info.Name);
                ResourceManager.Instance.LoadSpriteAsset(bossNearest.m_info.MonsterIconName, (Sprite sprite) =>
                {
                    imgBossIcon.sprite = sprite;
                });
                if (bossNearest.DistanceToMainCharacter < GameDefine.SELECT_UNIT_DISTANCE_MAX)
                {
                    anchorBossAround.SetActive(true);
                    anchorBossNotAround.SetActive(false);
                }
                else
                {
                    anchorBossAround.SetActive(false);
                    anchorBossNotAround.SetActive(bossNearest != null && bossNearest.m_info.UseTips == 1);
                }

                // Level 0 shows the bare name, and any other level is appended in brackets with
                // its language suffix.
                if (bossNearest.m_info.Level == 0)
                {
                    selectMonsterName.text = string.Format("{0}", bossNearest.mInfoBase.Name);
                }
                else
                {
                    selectMonsterName.text = string.Format("{0}({1}" + Helper.GetLanguage(50020002) + ")", bossNearest.mInfoBase.Name, bossNearest.m_info.Level);
                }
                // The HP bar is split into m_hp_sec layers, at least 1, and the max is kept at 1
                // or more against division by zero. Segments 10 and HP ratio 0.37 give layer
                // length 0.1 and fenceNumber = ceil(3.7) = 4, the number of layers still alive.
                float hp_max = Mathf.Max(bossNearest.m_info.MaxHP, 1);
                float hp_rate = bossNearest.m_info.HP / hp_max;
                int segment = Mathf.Max(1, bossNearest.m_info.m_baseInfo.m_hp_sec);
                foreach (Image img in selectMonsterHp)
                    img.enabled = false;

                float fencellen = 1.0f / segment;
                int fenceNumber = Mathf.CeilToInt(hp_rate / fencellen);
                // With one layer or fewer left, only image 0 is used.
                if (fenceNumber <= 1)
                {
                    selectMonsterHp[0].enabled = true;
                    selectMonsterHp[0].fillAmount = Mathf.Clamp01((hp_rate - fencellen * i) / fencellen);
                }
                else
                {
                    // Layer n is drawn by image (n − 1) mod 5 over a full image (n − 2) mod 5. For
                    // n = 4 those are images 3 and 2, and the top fill is (0.37 − 0.3)/0.1 = 0.7.
                    // For n = 2 they are images 1 and 0.
                    int idx1 = (fenceNumber + 5 + 4) % 5;
                    int idx2 = (fenceNumber + 5 + 3) % 5;

                    selectMonsterHp[idx1].enabled = true;
                    selectMonsterHp[idx2].enabled = true;
                    selectMonsterHp[idx1].fillAmount = Mathf.Clamp01((hp_rate - fencellen * (fenceNumber - 1)) / fencellen);
                    selectMonsterHp[idx2].fillAmount = 1;
                }

                // Image 0 is the top layer when n mod 5 is 1 (6, 11, …). It is moved to the last
                // sibling so it draws above the layer under it, and otherwise it goes first so it
                // stays beneath.
                if (fenceNumber % 5 == 1)
                {
                    selectMonsterHp[0].transform.SetAsLastSibling();
                }
                else
                {
                    selectMonsterHp[0].transform.SetAsFirstSibling();
                }

                // The "xN" layer count shows only when more than one layer remains.
                selectMonsterHpTextSeg.text = fenceNumber > 1 ? string.Format("x{0}", fenceNumber) : string.Empty;

                selectMonsterHpText.text = string.Format("{0}/{1}", Helper.NumberFormatW(bossNearest.m_info.HP), Helper.NumberFormatW(hp_max));
                // Buff icons refresh every 0.3 s. This timer only advances while the bar is
                // visible and a boss is cached.
                deltaSelectPlayerBuffUpdate += Time.deltaTime;
                if (deltaSelectPlayerBuffUpdate > 0.3f)
                {
                    deltaSelectPlayerBuffUpdate = 0.0f;
                    if (bossNearest.m_info.Buffs != null)
                    {
                        selectMonsterBuffList.UpdateBuffList(bossNearest.m_info.Buffs.Values.ToList());
                    }
                }
            }
        }
        #endregion


        #region 重置视角按钮
        /// <summary>
        /// Forwards to the camera controller to put the camera back to its default view.
        /// </summary>
        public void ResetCamera()
        {
            CameraContrller.instance.ResetCamera();
        }
        #endregion
        #region 组队小面板 & 跟随目标
        /// <summary>
        /// Team member slots, of which the refresh loops fill at most four. FormerlySerializedAs
        /// lets Unity load inspector data saved under the name _teamItemOldList.
        /// </summary>
        [FormerlySerializedAs("_teamItemOldList")]
        [Header("组队小面板")]
        [SerializeField]
        UIMiniTeamItem[] teamItemList;


        [SerializeField]
        private Image imageMainCharacterSelect;
        [SerializeField]
        private GameObject anchorTeamOperation;
        [SerializeField]
        private Image imageMainCharacterTeamLeader;
        [SerializeField]
        private GameObject anchorTeamWizard;
        [SerializeField]
        private Button buttonOpenTeamPanel;
        [SerializeField]
        private Button buttonCreateTeam;
        [SerializeField]
        private Button buttonNearTeam;
        [SerializeField]
        private Text textTeamNumber;
        public GridLayoutGroup teamView;
        [SerializeField]
        private Image checkMaskTeamFollow;
        [SerializeField]
        private Image checkMaskTeamSpeak;
        [SerializeField]
        private Image checkMaskTeamListen;
        public Button buttonTeamFollowInvite;
        public Toggle toggleTeamFollowState;
        /// <summary>
        /// Set the first time OnMyTeamUpdate sees a team, so the switch to the team tab and
        /// OnJoinTeam happen once per team. OnQuitTeam clears it.
        /// </summary>
        bool miniTeamHasJump = false;
        /// <summary>
        /// Makes the first switch to the team tab also open the full team panel. Nothing in this
        /// class resets it.
        /// </summary>
        bool miniTeamHasClick = false;
        const float REQUEST_TEAM_UPDATE_INTERVAL = 2.0f;
        float timerTeamStateUpdate = 0.0f;
        public const float TEAM_FOLLOW_UPDATE_INTERVAL = 1.0f; //短期内不需调整
        /// <summary>
        /// Every 2 s asks for fresh member states while in a team. The timer restarts even when no
        /// team is joined.
        /// </summary>
        void UpdateTeamStateRequest()
        {
            timerTeamStateUpdate += Time.deltaTime;
            if (timerTeamStateUpdate >= REQUEST_TEAM_UPDATE_INTERVAL)
            {
                timerTeamStateUpdate = 0.0f;
                if (!BaseManager<TeamInfoManager>.Instance.HasJoinedTeam()) return;
                BaseManager<TeamInfoManager>.Instance.RequestTeamStateUpdate();
            }
        }
        /// <summary>
        /// Refreshes the member slots from the periodic state list, sorted by level highest first.
        /// The player's own entry is skipped and does not use a slot. Members on another map are
        /// grayed and masked, and their slot is deselected. The captain's slot is moved to the
        /// front.
        /// </summary>
        void OnTeamStateUpdate()
        {

            List<RelationObject> itemList = BaseManager<TeamInfoManager>.Instance.GetMainPanelTeamItems();
            TeamInfo self = BaseManager<TeamInfoManager>.instance.GetSelfTeamInfo();
            int itemIndex = 0;
            //先进行排序
            itemList.Sort(delegate (RelationObject x, RelationObject y) { return y.level.CompareTo(x.level); });
            foreach (RelationObject item in itemList)
            {
                if (itemIndex >= 4)
                    break;

                if (item.id == MainCharacterBase.instance.mInfo.id) continue;

                teamItemList[itemIndex].Empty(false);

                teamItemList[itemIndex].imageHpCore.fillAmount = (float)item.hp / item.maxHp;
                teamItemList[itemIndex].curPlayerId = item.id;
                teamItemList[itemIndex].imageHpCore.fillAmount = (float)item.hp / item.maxHp;
                teamItemList[itemIndex].textLevel.text = item.level.ToString();
                teamItemList[itemIndex].textName.text = item.name;
                teamItemList[itemIndex].career = (Career_Type)item.job;
                teamItemList[itemIndex].sex = (Sex_Type)item.sex;
                teamItemList[itemIndex].disconnect.SetActive(!item.isOnline);
                teamItemList[itemIndex].mercenary.SetActive(item.robot);
                teamItemList[itemIndex].imageTeamLeader.color = Color.white;
                teamItemList[itemIndex].imageMask.enabled = false;
                MessageCharacter messageCharacter = CharacterManager.Instance.GetCharacter(item.id);
                //基于场景判定活跃状态
                if (item.mapModelId != SceneManager.Instance.CurSceneMapId)
                {
                    teamItemList[itemIndex].imageTeamLeader.color = Color.gray;
                    teamItemList[itemIndex].imageMask.gameObject.SetActive(true);
                    teamItemList[itemIndex].imageMask.enabled = true;
                    if (teamItemList[itemIndex].toggle.isOn)
                    {
                        teamItemList[itemIndex].toggle.isOn = false;
                    }
                }
                if (item.id == self.captainId)
                {
                    teamItemList[itemIndex].imageTeamLeader.enabled = true;
                    teamItemList[itemIndex].transform.SetSiblingIndex(0);
                }
                else
                {
                    teamItemList[itemIndex].imageTeamLeader.enabled = false;
                }
                itemIndex++;

                // When the captain is on the same map but a different line (a non-zero circuit
                // that differs from ours), a line change is requested so the player joins the
                // captain's line.
                if (SceneManager.instance.CurScene != null && item.id == self.captainId && item.mapModelId == SceneManager.instance.CurScene.MapID && item.circuit != 0 && item.circuit != BaseManager<NetWorkInfoManager>.instance.GetCurrentLine())
                {
                    BaseManager<NetWorkInfoManager>.instance.RequestChangeLineRequest(item.circuit);
                }
            }
            //对于未满员的界面重新进行排序~
            foreach (var child in teamItemList)
            {
                if (child.isClose)
                {
                    child.transform.SetAsLastSibling();
                }
            }
        }
        /// <summary>
        /// Clears follow tracking and hides every slot, and shows the team wizard in their place.
        /// </summary>
        void OnQuitTeam()
        {
            MainCharacterBase.instance.CanFollow.Reset();
            miniTeamHasJump = false;
            imageMainCharacterTeamLeader.enabled = false;
            foreach (UIMiniTeamItem item in teamItemList)
            {
                item.gameObject.SetActive(false);
            }
            anchorTeamWizard.SetActive(true);
            textTeamNumber.enabled = false;
            anchorTeamOperation.SetActive(false);
        }
        /// <summary>
        /// Stops any existing follow first. Invoke fires the listeners even though isOn was just
        /// set. It then enters the team voice channel named after the team ID. A non-captain gets a
        /// 5 s countdown prompt: timeout and confirm both start following the captain, and cancel
        /// leaves it off.
        /// </summary>
        void OnJoinTeam()
        {

            TeamInfo selfTeam = BaseManager<TeamInfoManager>.instance.GetSelfTeamInfo();
            if (BaseManager<TeamInfoManager>.Instance.GetFollowingState())
            {
                toggleTeamFollowState.isOn = false;
                toggleTeamFollowState.onValueChanged.Invoke(false);
            }
            GameEventManager.Instance.OnEvent(GameEventEnum.EntryTeamVoice, "Team" + selfTeam.teamId);
            //还没计时结束，with 队伍发生变化
            if (selfTeam != null && selfTeam.captainId != MainCharacterBase.instance.mInfo.ID)
            {
                string desc = Helper.GetLanguage(50010344);
                UITipsPanel.DoCountDown(desc, 5f, () =>
                {
                    BaseManager<TeamInfoManager>.Instance.SendFollowTargetREQ(true);
                    toggleTeamFollowState.isOn = true;
                    GameEventManager.Instance.OnEvent(GameEventEnum.Team_Follow, true);
                    UIManager.Instance.HideUI("ui_tips_panel", false);
                }, Helper.GetLanguage(50010345), Helper.GetLanguage(60000080), () =>
                {
                    BaseManager<TeamInfoManager>.Instance.SendFollowTargetREQ(true);
                    toggleTeamFollowState.isOn = true;
                    GameEventManager.Instance.OnEvent(GameEventEnum.Team_Follow, true);
                    UIManager.Instance.HideUI("ui_tips_panel", false);
                }, () =>
                {
                    toggleTeamFollowState.isOn = false;
                    GameEventManager.Instance.OnEvent(GameEventEnum.Team_Follow, false);
                    UIManager.Instance.HideUI("ui_tips_panel", false);
                }, 0, () =>
                {
                    // The last callback closes the prompt and turns follow off if the player has
                    // become captain or the team ID has dropped to 0 in the meantime.
                    if (selfTeam.captainId == MainCharacterBase.instance.mInfo.id || selfTeam.teamId == 0)
                    {
                        toggleTeamFollowState.isOn = false;
                        GameEventManager.Instance.OnEvent(GameEventEnum.Team_Follow, false);
                        UIManager.Instance.HideUI("ui_tips_panel", false);
                    }
                });
            }
        }
        /// <summary>
        /// Captain-side button asking members to follow, sent through TeamInfoManager.
        /// </summary>
        public void InviteFollowNotify()
        {
            BaseManager<TeamInfoManager>.instance.RequestTeamFollowNotify();
        }
        public void QuitTeam()
        {
            BaseManager<TeamInfoManager>.instance.RequestQuitTeam();
        }

        /// <summary>
        /// Sends the follow request with the given state; the shown follow state is set by
        /// OnFollowTarget.
        /// </summary>
        public void SetTeamFollowState(bool state)
        {
            BaseManager<TeamInfoManager>.Instance.SendFollowTargetREQ(state);
        }
        /// <summary>
        /// Starting to follow sets the shared timer to 0.9 s, so UpdateTeamFollow calls
        /// AutoFollowCaptain about 0.1 s later instead of a full second later. The unchecked mask
        /// shows whenever follow is off.
        /// </summary>
        private void OnFollowTarget(bool state)
        {
            if (state)
            {
                BaseManager<TeamInfoManager>.Instance.timerTeamFollowUpdate = TEAM_FOLLOW_UPDATE_INTERVAL - 0.1f;
            }
            checkMaskTeamFollow.enabled = !state;
            BaseManager<TeamInfoManager>.instance.SetFollowState(state);
        }
        /// <summary>
        /// Team_Follow is subscribed in Awake and removed in OnDestroy, so follow changes reach
        /// this panel even while it is hidden.
        /// </summary>
        private void Awake()
        {
            GameEventManager.Instance.AddEvent<bool>(GameEventEnum.Team_Follow, OnFollowTarget);
        }
        private void OnDestroy()
        {
            GameEventManager.Instance.RemoveEvent<bool>(GameEventEnum.Team_Follow, OnFollowTarget);
        }
        /// <summary>
        /// On-toggle selects that slot's character if it is loaded in the scene. Off-toggle clears
        /// the selection, unless the change came from selecting self by the HP click, in which case
        /// the flag is consumed once and the selection kept. TeamPlayer_Select keeps the slots in
        /// step with selections made elsewhere.
        /// </summary>
        private void OnTeamMiniLoaded()
        {
            foreach (UIMiniTeamItem uiitem in teamItemList)
            {
                uiitem.toggle.onValueChanged.AddListener((bool state) =>
                {
                    if (state)
                    {
                        GameGlobalData.instance.ClickFromPlayerHP = false;
                        MessageCharacter otherPlayer = CharacterManager.Instance.GetCharacter(uiitem.curPlayerId);
                        if (otherPlayer != null)
                        {
                            GameGlobalData.instance.SelectCharacter = otherPlayer;
                        }
                    }
                    else
                    {
                        if (GameGlobalData.instance.ClickFromPlayerHP)
                        {
                            GameGlobalData.instance.ClickFromPlayerHP = false;
                            return;
                        }
                        GameGlobalData.instance.SelectCharacter = null;
                    }
                });
            }
            GameEventManager.instance.AddEvent<long>(GameEventEnum.TeamPlayer_Select, OnTeamPlayerSelect);
        }

        /// <summary>
        /// Marks the player's own portrait when the selected ID is self. With a team of more than
        /// one member, the slot holding that ID is switched on and every other slot off, and an ID
        /// of 0 never matches.
        /// </summary>
        void OnTeamPlayerSelect(long id)
        {
            imageMainCharacterSelect.enabled = MainCharacterBase.instance.mInfo.ID == id;
            if (!BaseManager<TeamInfoManager>.Instance.HasJoinedTeam() || BaseManager<TeamInfoManager>.Instance.GetSelfTeamInfo().relationObjects.Count <= 1) return;
            foreach (UIMiniTeamItem item in teamItemList)
            {
                if (!item.toggle.isOn && item.curPlayerId == id && item.curPlayerId != 0)
                {
                    item.toggle.isOn = true;
                }
                else if (item.curPlayerId != id)
                {
                    item.toggle.isOn = false;
                }
            }
        }
        /// <summary>
        /// The timer lives in TeamInfoManager so other code can preset or reset it (OnFollowTarget,
        /// OnKeyboardMove). Once a second while following, the AI helper is asked to move toward
        /// the captain.
        /// </summary>
        void UpdateTeamFollow()
        {
            BaseManager<TeamInfoManager>.Instance.timerTeamFollowUpdate += Time.deltaTime;
            if (BaseManager<TeamInfoManager>.Instance.timerTeamFollowUpdate >= TEAM_FOLLOW_UPDATE_INTERVAL)
            {
                BaseManager<TeamInfoManager>.Instance.timerTeamFollowUpdate = 0.0f;
                if (BaseManager<TeamInfoManager>.Instance.GetFollowingState())
                {
                    BaseManager<MainCharacterAIHelper>.Instance.AutoFollowCaptain();
                }
            }
        }
        /// <summary>
        /// Full rebuild of the team area. Outside a team it only hides the operations and returns.
        /// Inside, every slot is passed Empty(true), the first sighting of the team runs
        /// OnJoinTeam, and up to four other members fill slots sorted by level. The captain sees
        /// the invite button and members see the follow toggle.
        /// </summary>
        void OnMyTeamUpdate()
        {
            imageMainCharacterTeamLeader.enabled = false;
            TeamInfo myTeam = BaseManager<TeamInfoManager>.Instance.GetSelfTeamInfo();
            anchorTeamOperation.SetActive(myTeam.teamId != 0);
            //未组队
            if (myTeam.teamId == 0)
                return;
            foreach (UIMiniTeamItem uiitem in teamItemList)
            {
                uiitem.Empty(true);
            }

            anchorTeamWizard.SetActive(false);
            textTeamNumber.enabled = true;

            if (!miniTeamHasJump)
            {
                miniTeamHasJump = true;
                this.toggleTeam.isOn = true;
                OnJoinTeam();
            }
            textTeamNumber.text = myTeam.relationObjects.Count.ToString();

            List<RelationObject> itemList = BaseManager<TeamInfoManager>.Instance.GetSelfTeamInfo().relationObjects;
            int itemIndex = 0;
            //先进行排序
            itemList.Sort(delegate (RelationObject x, RelationObject y) { return y.level.CompareTo(x.level); });
            foreach (RelationObject item in itemList)
            {
                if (itemIndex >= 4)
                    break;
                // The player's own entry only lights the leader badge on the player's own portrait
                // when the player is captain.
                if (item.id == MainCharacterBase.instance.mInfo.id)
                {
                    if (item.id == myTeam.captainId)
                    {
                        imageMainCharacterTeamLeader.enabled = true;
                    }
                    continue;
                }
                teamItemList[itemIndex].Empty(false);

                teamItemList[itemIndex].curPlayerId = item.id;

                teamItemList[itemIndex].gameObject.SetActive(true);

                teamItemList[itemIndex].imageHpCore.fillAmount = (float)item.hp / item.maxHp;
                teamItemList[itemIndex].textLevel.text = item.level.ToString();
                teamItemList[itemIndex].textName.text = item.name;
                teamItemList[itemIndex].career = (Career_Type)item.job;
                teamItemList[itemIndex].sex = (Sex_Type)item.sex;
                teamItemList[itemIndex].disconnect.SetActive(!item.isOnline);
                teamItemList[itemIndex].mercenary.SetActive(item.robot);
                teamItemList[itemIndex].imageTeamLeader.color = Color.white;
                teamItemList[itemIndex].imageMask.enabled = false;
                MessageCharacter messageCharacter = CharacterManager.Instance.GetCharacter(item.id);
                //基于场景判定活跃状态
                if (item.mapModelId != SceneManager.Instance.CurSceneMapId)
                {
                    teamItemList[itemIndex].imageTeamLeader.color = Color.gray;
                    teamItemList[itemIndex].imageMask.gameObject.SetActive(true);
                    teamItemList[itemIndex].imageMask.enabled = true;
                    if (teamItemList[itemIndex].toggle.isOn)
                    {
                        teamItemList[itemIndex].toggle.isOn = false;
                    }
                }
                // Copied index for the asynchronous career icon, so the sprite lands on the slot
                // that requested it.
                int careerIndex = itemIndex;
                ResourceManager.instance.LoadSpriteAsset(GameDefine.GetCareerIconName((Career_Type)item.job), (sprite) =>
                {
                    teamItemList[careerIndex].imageCareer.sprite = sprite;
                });
                if (item.id == myTeam.captainId)
                {
                    teamItemList[itemIndex].imageTeamLeader.enabled = true;
                    teamItemList[itemIndex].transform.SetSiblingIndex(0);
                }
                else
                {
                    teamItemList[itemIndex].imageTeamLeader.enabled = false;
                }
                itemIndex++;

            }
            if (MainCharacterBase.instance.mInfo.id == myTeam.captainId)
            {
                buttonTeamFollowInvite.gameObject.SetActive(true);
                toggleTeamFollowState.gameObject.SetActive(false);
            }
            else
            {
                buttonTeamFollowInvite.gameObject.SetActive(false);
                toggleTeamFollowState.gameObject.SetActive(true);
            }
            //对于未满员的界面重新进行排序~
            foreach (var child in teamItemList)
            {
                if (child.isClose)
                {
                    child.transform.SetAsLastSibling();
                }
            }
            // Re-enabling the grid forces it to lay out again after the sibling moves above.
            GridLayoutGroup childSortSolution = this.teamView;
            childSortSolution.enabled = false;
            childSortSolution.enabled = true;
        }
        #endregion

        #region 点击玩家头像打开玩家面板
        public void OnHeadClick()
        {
            UIManager.Instance.ShowUI("ui_player_panel", "player");
        }
        #endregion

        /// <summary>
        /// The static mask reference lets any instance cover the HUD. The effect objects show only
        /// when the panel is enabled and the top menu is open. Casting to bool uses Unity's object
        /// check, which skips destroyed effects.
        /// </summary>
        public void SetMainPanelEnable(bool state)
        {
            if (s_imageMaskAll != null)
            {
                s_imageMaskAll.SetActive(!state);
            }
            if (effectObjs != null)
            {
                foreach (GameObject g in effectObjs)
                {
                    if (s_isTopMenuOpen && state)
                    {
                        if ((bool)g)
                        {
                            g.SetActive(true);
                        }
                    }
                    else
                    {
                        if ((bool)g)
                        {
                            g.SetActive(false);
                        }
                    }
                }
            }
        }

        #region 处理左按键替身
        /// <summary>
        /// Static copy of isTopMenuOpen, written by OnClickTopMenuArrows and read by
        /// SetMainPanelEnable.
        /// </summary>
        private static bool s_isTopMenuOpen = true;
        /// <summary>
        /// When set, holding the attack button fires once on pointer-down and UpdateSimpleAttack
        /// does not repeat it.
        /// </summary>
        public bool 禁用普攻连续攻击;
        /// <summary>
        /// Makes PreShow run OnSceneLoadOver on the first showing, when the panel may not have
        /// heard the SceneLoadOver event yet.
        /// </summary>
        private bool hasOnSceneLoaded;
        /// <summary>
        /// Seconds the click and completion effects stay visible before RecoverEffect hides them.
        /// </summary>
        const float EFFECT_RECOVER = 0.8f;
        [SerializeField]
        private Image m_image_left_control;
        [SerializeField]
        private Image m_image_big_roller;
        [SerializeField]
        private Image m_image_left_roller;
        [SerializeField]
        private RectTransform m_rt_left_roller_max_pos;
        [SerializeField]
        private RectTransform m_rt_big_roller_max_pos;

        /// <summary>
        /// Joystick geometry in screen pixels, measured in OnShow from the knob's rest position to
        /// the marker objects that set the radius.
        /// </summary>
        private float m_left_roller_max_dis;
        private float m_big_roller_max_dis;
        private Vector2 m_left_roller_init_pos = Vector3.zero;
        private Vector2 m_big_roller_init_pos = Vector3.zero;
        /// <summary>
        /// Reused for the HP label so the text is not built with a new StringBuilder on each HP
        /// change.
        /// </summary>
        private StringBuilder stringBuilder = new StringBuilder();

        [SerializeField]
        private Button buttonExitHiding;
        public GameObject prefabFXSkillUnlock;

        [SerializeField]
        private Button m_image_attack;
        [SerializeField]
        private GameObject m_fx_attack;
        [SerializeField]
        private Image imageAttackForbidden;
        [SerializeField]
        private Image imageMoveForbidden;
        public UISkillRoller[] m_skill_roller;
        [SerializeField]
        private RectTransform skillCancelArea;
        [SerializeField]
        private Image skillCancelImageBlue;
        [SerializeField]
        private Image skillCancelImageRed;
        [SerializeField]
        private RectTransform m_rt_skill_roller_max_pos;
        /// <summary>
        /// The range indicator shows the skill's reach around the character, and the control
        /// indicator follows the roller drag. A non-null range indicator marks an aiming session in
        /// progress.
        /// </summary>
        private SkillIndicatorBase m_cur_range_skill_indicator;
        private SkillIndicatorBase m_cur_control_skill_indicator;
        private float m_skill_roller_max_dis;
        /// <summary>
        /// Slot index of the skill being aimed, −1 before any. OnSkillDown sets it only after its
        /// checks pass, and OnSkillRollerDrag reads it.
        /// </summary>
        private int m_cur_control_skill = -1;
        /// <summary>
        /// Set by OnSkillCancel. While true, releasing a skill button does not cast.
        /// </summary>
        private bool isSkillCancel;
        [SerializeField]
        private UIBuffList buffListControl;
        [SerializeField]
        private Text m_text_my_name;
        [SerializeField]
        private Text textBlood;
        [SerializeField]
        private Text textMainCharacterLevel;
        [SerializeField]
        private Image imageExpProgress;
        [SerializeField]
        private Image imageMyHead;
        [SerializeField]
        private Image m_image_my_hp;
        public GameObject fxAlert;
        [SerializeField]
        private GameObject prefabSceneName;

        [Header("适配刘海屏")]
        [SerializeField]
        private RectTransform questAndTeamAnchor;
        [SerializeField]
        private RectTransform playerHpAnchor;
        [SerializeField]
        private RectTransform joyStickAnchor;
        [SerializeField]
        private RectTransform expAnchor;
        [SerializeField]
        private RectTransform mountControlAnchor;
        [SerializeField]
        private GameObject infinityMask;
        [SerializeField]
        private RectTransform countDownAward;
        private bool isInfinityDisplay;

        [SerializeField]
        private Text m_text_target_name;
        [SerializeField]
        private Image m_image_target_head;
        [SerializeField]
        private Image m_image_target_hp;
        [SerializeField]
        private Text textFight;
        /// <summary>
        /// True while the attack button is held. Pointer-up, hiding the panel, loss of focus and
        /// Auto_Attack_Recover all clear it.
        /// </summary>
        private bool keepAttack;
        private float deltaTimeSimpleAttack;
        /// <summary>
        /// Seconds between repeated normal attacks while the button is held.
        /// </summary>
        const float simpleAttackInterval = 0.4f;
        [SerializeField]
        private GameObject imageMaskAll;
        [SerializeField]
        private GameObject[] m_5v5NeedCloseButton;
        [SerializeField]
        private Image[] imageFights;
        [SerializeField]
        private Image[] imageSafeArea;
        [SerializeField]
        private GameObject[] effectObjs;
        [SerializeField]
        private GameObject skillTipBoard;
        /// <summary>
        /// Static so the mask can be reached through SetMainPanelEnable without holding this
        /// instance's serialized field. Set in OnLoaded.
        /// </summary>
        private static GameObject s_imageMaskAll;
        /// <summary>
        /// Long-press timer for the skill tip. −10000 is used as a sentinel that keeps the timer
        /// far below the 1.5 s threshold.
        /// </summary>
        private float deltaTimeSkillPress;
        private int curSkillIndexPress = -1;
        [SerializeField]
        private GameObject functionOpens;
        [SerializeField]
        private GameObject changeLine;
        [SerializeField]
        private GameObject battleFieldRed;
        [SerializeField]
        private GameObject petInfomation;
        /// <summary>
        /// One tween shared by the safe-area and fight-state fades. A new fade kills the one still
        /// playing, with completion, before starting.
        /// </summary>
        private Tweener tweenerFight;

        [Header("系统面板")]
        [SerializeField]
        private RectTransform buttonSystemSwitch;
        [SerializeField]
        private GameObject skillRollerAnchor;
        [SerializeField]
        private GameObject systemAnchor;
        [SerializeField]
        private Button buttonBackpack;
        [SerializeField]
        private Button buttonBackpackTemp;
        [SerializeField]
        private Button buttonSign;
        [SerializeField]
        private Button buttonGrowth;
        [SerializeField]
        private Button buttonMarket;
        [SerializeField]
        private Button buttonstronger;
        [SerializeField]
        private Image imageHintGuild;
        [SerializeField]
        private GridLayoutGroup topMenuGridLayout;
        [SerializeField]
        private GameObject buttonTopMenuArrow;
        [SerializeField]
        private Text textVipLevel;
        [SerializeField]
        private Transform btnSetting;
        private bool isSystemOpen;
        private float tLerpSystemOpen;
        private int i;
        /// <summary>
        /// Columns per row of the top menu. The slide distance repeats every eight buttons.
        /// </summary>
        private int topMenuGridCount = 8;
        private bool isTopMenuOpen = true;
        /// <summary>
        /// Makes OnMailEnter check unread mail on the first mail list only.
        /// </summary>
        private bool firstEnter = true;
        [SerializeField]
        private GameObject firstRecharge;

        /// <summary>
        /// HP fraction below which the alert effect is shown.
        /// </summary>
        [Range(0.01f, 0.5f)]
        public float alertRange = 0.2f;

        /// <summary>
        /// One-time setup. The static mask is stored first and the potion timer is preset. Event
        /// subscriptions are then registered, the task list and buff icons are built once before
        /// their update events are subscribed, the tab toggles and system buttons get their
        /// listeners, and finally each section's loader runs.
        /// </summary>
        public override void OnLoaded()
        {
            s_imageMaskAll = imageMaskAll;
            deltaTimeMedicine = 20f;

            AddEventTrigger(m_image_left_control.gameObject, EventTriggerType.Drag, _onLeftRollerDrag);
            AddEventTrigger(m_image_left_control.gameObject, EventTriggerType.EndDrag, _onLeftRollerDragEnd);
            GameEventManager.Instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, OnItemUpdate);
            // The temp-bag button simply follows the visibility flag sent by the backpack UI.
            GameEventManager.Instance.AddEvent<bool>(GameEventEnum.BackPackUI_BackTemp_Toggle, (bool value) => { buttonBackpackTemp.gameObject.SetActive(value); });
            GameEventManager.instance.AddEvent(GameEventEnum.Auto_Attack_Recover, OnAttackRecover);
            UpdateSkillIcon();
            GameEventManager.instance.AddEvent(GameEventEnum.Skill_Hotkey_update, UpdateSkillIcon);//进退一次不当的技能显示
            GameEventManager.Instance.AddEvent(GameEventEnum.MainUI_Recover, OnSystemButtonsRecover);
            GameEventManager.Instance.AddEvent<bool>(GameEventEnum.MainUI_TeamFollow, (bool state) => { toggleTeamFollowState.isOn = state; });
            GameEventManager.Instance.AddEvent(GameEventEnum.MainCharacterFlagStateChanged, OnFlagStateChanged);

            OnTaskChanged();
            OnMainCharacterBuffUpdate();
            GameEventManager.Instance.AddEvent(GameEventEnum.MainCharacterBuffUpdate, OnMainCharacterBuffUpdate);
            GameEventManager.Instance.AddEvent(GameEventEnum.MainCharacterPKValueChanged, OnMainCharacterBuffUpdate);
            GameEventManager.Instance.AddEvent(GameEventEnum.MainCharacterExpBuffUpdate, OnMainCharacterBuffUpdate);
            GameEventManager.instance.AddEvent<JuLingPillTimeResponse>(GameEventEnum.Update_JuLingPillTime, (JuLingPillTimeResponse resp) =>
           {
               OnMainCharacterBuffUpdate();
           });
            GameEventManager.instance.AddEvent(GameEventEnum.OpenPrivilegeTime, OnMainCharacterBuffUpdate);

            GameEventManager.Instance.AddEvent(GameEventEnum.MainCharacterLevelUp, OnMainCharacterLevelChange);
            GameEventManager.Instance.AddEvent(GameEventEnum.MainCharacterExpChange, OnMainCharacterExpChange);
            GameEventManager.Instance.AddEvent(GameEventEnum.MainCharacterHPChange, OnMainCharacterHPChange);
            GameEventManager.Instance.AddEvent(GameEventEnum.MainCharacterVIPLevelChanged, () =>
            {
                textVipLevel.text = MainCharacterBase.instance.mInfo.VipLevel.ToString();
            });
            GameEventManager.Instance.AddEvent(GameEventEnum.Task_Update, OnTaskChanged);
            GameEventManager.Instance.AddEvent(GameEventEnum.MainCharacterLevelUp, OnTaskChanged);
            GameEventManager.Instance.AddEvent<List<TaskRecord>>(GameEventEnum.Task_OnlyNumber_Update, OnTaskOnlyNumberChanged);
            GameEventManager.Instance.AddEvent(GameEventEnum.SceneLoadOver, OnSceneLoadOver);
            GameEventManager.instance.AddEvent<List<TaskRecord>>(GameEventEnum.Task_Add, OnTaskAdd);
            GameEventManager.Instance.AddEvent<MapInstanceNavigationResponse>(GameEventEnum.Update_MapInstanceNavigation, UpdateMapInstanceNavigation);
            GameEventManager.Instance.AddEvent<TriggerEventInfo>(GameEventEnum.Update_MapinstanceEvent, UpdateMapinstanceEvent);
            GameEventManager.instance.AddEvent<BabelBaseInfoResponse>(GameEventEnum.Update_BabelBaseInfo, UpdateBabelBaseInfo);
            GameEventManager.instance.AddEvent<DestinyBattleInfoResponse>(GameEventEnum.Update_DestinyBattleInfo, UpdateDestinyBattleInfo);
            // Each safe-area report makes the enter or leave image opaque, then fades it to clear
            // over 1 s after a 1 s delay.
            GameEventManager.Instance.AddEvent<bool>(GameEventEnum.MainCharacterSafeAreaReport, (bool value) =>
            {
                if (tweenerFight != null && tweenerFight.IsPlaying())
                {
                    tweenerFight.Kill(true);
                }
                if (value)
                {
                    imageSafeArea[0].color = new Color(1, 1, 1, 1);
                    tweenerFight = imageSafeArea[0].DOFade(0f, 1f).SetEase(Ease.OutQuad).SetDelay(1f);
                }
                else
                {
                    imageSafeArea[1].color = new Color(1, 1, 1, 1);
                    tweenerFight = imageSafeArea[1].DOFade(0f, 1f).SetEase(Ease.OutQuad).SetDelay(1f);
                }
            });

            GameEventManager.Instance.AddEvent<bool>(GameEventEnum.MainCharacterFightStateChanged, (bool value) =>
            {
                if (tweenerFight != null && tweenerFight.IsPlaying())
                {
                    tweenerFight.Kill(true);
                }
                if (value)
                {
                    imageFights[0].color = new Color(1, 1, 1, 1);
                    tweenerFight = imageFights[0].DOFade(0f, 1f).SetEase(Ease.OutQuad).SetDelay(1f);
                }
                else
                {
                    imageFights[1].color = new Color(1, 1, 1, 1);
                    tweenerFight = imageFights[1].DOFade(0f, 1f).SetEase(Ease.OutQuad).SetDelay(1f);
                }
            });

            GameEventManager.instance.AddEvent<bool>(GameEventEnum.MainUI_NinjaState, (bool state) =>
            {
                buttonExitHiding.gameObject.SetActive(state);
            });
            // Entering a worship area switches the left panel to the worship tab and hides the
            // task tab. Leaving restores the task tab and turns the team tab off.
            GameEventManager.instance.AddEvent<bool>(GameEventEnum.WorshipTrigger, (bool isEnter) =>
            {
                toggleWorship.gameObject.SetActive(isEnter);
                toggleWorship.isOn = isEnter;
                anchorMiniTask.gameObject.SetActive(!isEnter);
                toggleTask.gameObject.SetActive(!isEnter);
                toggleTask.isOn = !isEnter;
                toggleTeam.isOn = false;
            });
            toggleWorship.onValueChanged.AddListener((bool state) =>
            {
                worshipMap.gameObject.SetActive(state);
            });
            buttonExitHiding.onClick.AddListener(() =>
            {
                MainCharacterBase.instance.RequestExitPersonState(Person_State.HIDING);
            });
            // Every roller shares one drag handler. OnSkillRollerDrag uses m_cur_control_skill,
            // set on pointer-down, rather than the roller index.
            for (int i = 0; i < m_skill_roller.Length; i++)
            {
                int index = i;
                AddEventTrigger(m_skill_roller[index].ImageMask.gameObject, EventTriggerType.Drag, OnSkillRollerDrag);
            }
            SetSimpleAttackIcon();
            SetupSimpleAttack();
            SetupFXClick();
            // The sign button shows only for a sign state above 0.
            if (BaseManager<SignManager>.instance.signState > 0)
            {
                buttonSign.gameObject.SetActive(true);
            }
            else
            {
                buttonSign.gameObject.SetActive(false);
            }

            buttonGrowth.gameObject.SetActive(BaseManager<GrowthInfoManager>.instance.FunctionEnable);
            buttonTask.onClick.AddListener(() =>
            {
                anchorMiniTask.gameObject.SetActive(true);
                UIManager.Instance.ShowUI("ui_task_panel");
            });
            buttonTeam.onClick.AddListener(() =>
            {
                UIManager.Instance.ShowUI("ui_team_panel");
            });
            buttonBackpack.onClick.AddListener(() =>
            {
                UIManager.Instance.ShowUI("ui_bag_panel");
            });
            buttonSign.onClick.AddListener(() =>
            {
                // Sign states 0 and 1 open the shake panel and any other state opens the regular
                // sign panel.
                if (BaseManager<SignManager>.instance.signState == 1 || BaseManager<SignManager>.instance.signState == 0)
                {
                    UIManager.Instance.ShowUI("ui_sign_shake_panel");
                }
                else
                {
                    UIManager.Instance.ShowUI("ui_sign_panel");
                }
            });
            buttonMarket.onClick.AddListener(() =>
            {
                UIManager.Instance.ShowUI("ui_market_panel");
            });
            buttonstronger.onClick.AddListener(() =>
            {
                UIManager.Instance.ShowUI("ui_stronger_panel");
            });

            // In fight maps the task tab shows the mini map and the guild map instead of the task
            // list.
            toggleTask.onValueChanged.AddListener((bool state) =>
            {
                buttonTask.gameObject.SetActive(state);

                if (SceneManager.instance.CurSceneType == Map_Type.Fight_Map)
                {
                    miniMap.SetActive(state);
                    fightGuildMap.SetActive(state);
                }
                else
                {
                    anchorMiniTask.gameObject.SetActive(state);
                }
            });

            toggleMapinstance.onValueChanged.AddListener((bool state) =>
            {
                miniMap.gameObject.SetActive(state);
                buttonMapinstance.gameObject.SetActive(state);
                if (BaseManager<BattleManager>.instance.CurBattleType == BattleType.Guild_Chanllenge)
                {
                    fightGuildMap.SetActive(state);
                }
            });

            // The first time the team tab opens, the full team panel opens too. Every switch hides
            // the map and task list and toggles the team area.
            toggleTeam.onValueChanged.AddListener((bool state) =>
            {
                if (state && !miniTeamHasClick)
                {
                    miniTeamHasClick = true;
                    UIManager.Instance.ShowUI("ui_team_panel");
                }
                miniMap.gameObject.SetActive(false);
                anchorMiniTask.gameObject.SetActive(false);
                buttonTeam.gameObject.SetActive(state);
                anchorMiniTeam.gameObject.SetActive(state);
            });

            // Runs once before subscribing, so the team area is right even if no team event
            // arrives.
            OnMyTeamUpdate();
            GameEventManager.Instance.AddEvent(GameEventEnum.TeamSelf_Update, OnMyTeamUpdate);
            GameEventManager.Instance.AddEvent(GameEventEnum.TeamState_Update, OnTeamStateUpdate);
            GameEventManager.Instance.AddEvent(GameEventEnum.Team_Quit, OnQuitTeam);
            GameEventManager.instance.AddEvent<bool>(GameEventEnum.Team_FollowState_Change, (bool state) =>
            {
                toggleTeamFollowState.isOn = state;
            });
            buttonOpenTeamPanel.onClick.AddListener(() =>
            {
                UIManager.Instance.ShowUI("ui_team_panel");
            });
            buttonCreateTeam.onClick.AddListener(() =>
            {
                UIManager.Instance.ShowUI("ui_team_panel", new object[] { "create" });
            });
            buttonNearTeam.onClick.AddListener(() =>
            {
                UIManager.Instance.ShowUI("ui_team_panel", new object[] { "near" });
            });
            OnTeamMiniLoaded();
            AutoMedicineOnLoaded();
            PKStateInit();
            PreSkillInit();
            OnPersonStatePanelOnLoad();
            GameEventManager.Instance.AddEvent(GameEventEnum.Recharge_First, UpdateFirstChargeButton);
            GameEventManager.Instance.AddEvent(GameEventEnum.Head_Border_Update, UpdateTouxiang);
            GameEventManager.Instance.AddEvent(GameEventEnum.Head_Check_Update, UpdateTouxiang);
            UpdateFight();
            GameEventManager.Instance.AddEvent(GameEventEnum.PlayerAttributeUpdate, () =>
            {
                UpdateFight();
            });
        }
        /// <summary>
        /// On the first showing it runs the scene-load setup. Single mode swaps the object sets and
        /// makes the head portrait ignore clicks, and otherwise chat opens by default. It then
        /// refreshes every displayed value and records each skill roller's resting screen position.
        /// </summary>
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            if (!hasOnSceneLoaded)
            {
                hasOnSceneLoaded = true;
                OnSceneLoadOver();
            }
            if (GameGlobalData.SINGLE_MODE)
            {
                ShowWithSingleMode();
                imageMyHead.raycastTarget = false;
            }
            else
            {
                ShowWithoutSingleMode();
                //游戏进入默认打开聊天
                UIManager.Instance.ShowUI("ui_chat_panel");
                imageMyHead.raycastTarget = true;
            }
            PKStateOnSceneChanged();
            OnRefreshMountButton();
            OnMainCharacterLevelChange();
            OnMainCharacterExpChange();
            OnMainCharacterHPChange();
            UpdateRightPanel();
            UIBagTempPanel.CheckBagPackTemp(false);
            UpdateTouxiang();
            textVipLevel.text = MainCharacterBase.instance.mInfo.VipLevel.ToString();
            m_text_my_name.text = MainCharacterBase.instance.mInfo.Name;

            for (int i = 0; i < m_skill_roller.Length; i++)
            {
                m_skill_roller[i].RollerInitPos = RectTransformUtility.WorldToScreenPoint(UIManager.Instance.UICamera, m_skill_roller[i].ImageRoller.rectTransform.position);
                m_skill_roller[i].fxClick.SetActive(false);
                m_skill_roller[i].fxCompleted.SetActive(false);
            }
            // The drag radius for every skill roller is measured from roller 0 to the max-position
            // marker, so all rollers share one radius.
            m_skill_roller_max_dis = Vector2.Distance(m_skill_roller[0].RollerInitPos, RectTransformUtility.WorldToScreenPoint(UIManager.Instance.UICamera, m_rt_skill_roller_max_pos.position));
            FlyControlOnload();
            CheckOpenPanelState(SceneManager.instance.CurSceneType);

            AutoMedicineOnShow();

            // The battlefield red mark shows while the character has no battle task.
            if (MainCharacterBase.instance.mInfo.battleTask != null)
            {
                battleFieldRed.SetActive(false);
            }
            else
            {
                battleFieldRed.SetActive(true);
            }
            // Scene type 0 shows the mini task list.
            if (SceneManager.Instance.CurSceneType == 0)
            {
                anchorMiniTask.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Same rule as in PreShow, applied whenever new battle info arrives.
        /// </summary>
        void UpdateDestinyBattleInfo(DestinyBattleInfoResponse msg)
        {
            if (msg.task != null)
            {
                battleFieldRed.SetActive(false);
            }
            else
            {
                battleFieldRed.SetActive(true);
            }
        }

        /// <summary>
        /// Shows the FIGHT attribute as plain text. It runs in OnLoaded and on every attribute
        /// update.
        /// </summary>
        void UpdateFight()
        {
            string fightNum = MainCharacterBase.instance.mInfo.GetPlayerAttributeValue(AttributeType.FIGHT).ToString();
            textFight.text = fightNum;
        }

        /// <summary>
        /// The frame border shows only when a head frame name is set. The portrait is a custom
        /// image downloaded from HeadUrl when one is set, and otherwise the default head for the
        /// character's career and sex.
        /// </summary>
        void UpdateTouxiang()
        {
            Image imageBorder = imageMyHead.transform.Find("ImageBorder").GetComponent<Image>();
            string borderName = MainCharacterBase.instance.mInfo.HeadFrame;
            if (string.IsNullOrEmpty(borderName))
            {
                imageBorder.gameObject.SetActive(false);
            }
            else
            {
                imageBorder.gameObject.SetActive(true);
                ResourceManager.Instance.LoadSpriteAsset(borderName, (Sprite sprite) =>
                {
                    imageBorder.sprite = sprite;
                });
            }

            string headUrl = MainCharacterBase.instance.mInfo.HeadUrl;

            if (string.IsNullOrEmpty(headUrl))
            {
                MainCharacterInfo r_info = MainCharacterBase.instance.mInfo;
                ResourceManager.Instance.LoadSpriteAsset(GameDefine.GetCareerHeadName(r_info.m_career, r_info.m_sex), (Sprite sprite) =>
                {
                    imageMyHead.sprite = sprite;
                });
            }
            else
            {
                // 异步获取自定义头像
                AsyncImageDownload.Instance.SetAsyncImage(headUrl, imageMyHead, false);
            }
        }

        public override void OnSortingOrderChange(int _newOrder)
        {
            base.OnSortingOrderChange(_newOrder);
        }

        /// <summary>
        /// Subscriptions added here are removed in OnHide. A stored sign countdown resumes, the
        /// joystick knobs return to rest, and wide notch screens shift the left-side anchors. The
        /// joystick radius is measured in screen pixels, so it is taken after the panel is laid
        /// out.
        /// </summary>
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            keepAttack = false;
            GameEventManager.instance.AddEvent<DrawPushResponse>(GameEventEnum.Sign_Activity_Push, UpdateSignPush);
            GameEventManager.instance.AddEvent<DrawCloseResponse>(GameEventEnum.Sign_Close_All, UpdateSignClose);
            GameEventManager.instance.AddEvent<bool>(GameEventEnum.Sign_Record_Time, UpdateSignTime);
            GameEventManager.instance.AddEvent<GoodsNameChangeResponse>(GameEventEnum.Goods_NameChange, GoodsNameChange);
            GameEventManager.instance.AddEvent<SilverInstanceLayerResponse>(GameEventEnum.Update_SilverInstanceLayer, UpdateSilverInstanceLayer);
            GameEventManager.instance.AddEvent<ResMailListMessage>(GameEventEnum.Email_Update, OnMailEnter);
            GameEventManager.instance.AddEvent(GameEventEnum.Email_Count_Add, OnNewMailNotify);
            if (BaseManager<SignManager>.instance.countDown > 0)
            {
                StartCoroutine(CountDown(BaseManager<SignManager>.instance.countDown));
            }
            m_image_left_roller.rectTransform.anchoredPosition = Vector3.zero;
            m_image_big_roller.rectTransform.anchoredPosition = Vector3.zero;
            FlyControlOnShow();
            OnItemUpdate();
            StartCoroutine(InitLockIcon());
            if (UIAdapter.IsInfinityDisplay())
            {
                MoveToRight();
            }
            m_left_roller_init_pos = RectTransformUtility.WorldToScreenPoint(UIManager.Instance.UICamera, m_image_left_roller.rectTransform.position);
            m_left_roller_max_dis = Vector2.Distance(m_left_roller_init_pos, RectTransformUtility.WorldToScreenPoint(UIManager.Instance.UICamera, m_rt_left_roller_max_pos.position));
            m_big_roller_init_pos = RectTransformUtility.WorldToScreenPoint(UIManager.Instance.UICamera, m_image_big_roller.rectTransform.position);
            m_big_roller_max_dis = Vector2.Distance(m_big_roller_init_pos, RectTransformUtility.WorldToScreenPoint(UIManager.Instance.UICamera, m_rt_big_roller_max_pos.position));
            UpdateFirstChargeButton();
        }

        /// <summary>
        /// The first-recharge button hides only for status 2, and a missing record keeps it
        /// visible.
        /// </summary>
        private void UpdateFirstChargeButton()
        {
            FirstCharge firstCharge = BaseManager<VipManager>.Instance.GetFirstCharge();
            if (firstCharge != null && firstCharge.status == 2)
            {
                firstRecharge.gameObject.SetActive(false);
            }
            else
            {
                firstRecharge.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Mirrors OnShow. It also closes the wizard panel, recenters the joystick, ends any skill
        /// aiming without casting and closes the potion board.
        /// </summary>
        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            keepAttack = false;
            UIManager.Instance.HideUI("ui_wizard_panel", false);
            GameEventManager.instance.RemoveEvent<ResMailListMessage>(GameEventEnum.Email_Update, OnMailEnter);
            GameEventManager.instance.RemoveEvent(GameEventEnum.Email_Count_Add, OnNewMailNotify);
            GameEventManager.instance.RemoveEvent<DrawPushResponse>(GameEventEnum.Sign_Activity_Push, UpdateSignPush);
            GameEventManager.instance.RemoveEvent<bool>(GameEventEnum.Sign_Record_Time, UpdateSignTime);
            GameEventManager.instance.RemoveEvent<DrawCloseResponse>(GameEventEnum.Sign_Close_All, UpdateSignClose);
            GameEventManager.instance.RemoveEvent<GoodsNameChangeResponse>(GameEventEnum.Goods_NameChange, GoodsNameChange);
            GameEventManager.instance.RemoveEvent<SilverInstanceLayerResponse>(GameEventEnum.Update_SilverInstanceLayer, UpdateSilverInstanceLayer);
            m_image_left_roller.rectTransform.anchoredPosition = Vector3.zero;
            m_image_big_roller.rectTransform.anchoredPosition = Vector3.zero;
            HideSkillIndicatorWithCancel();
            FlyControlOnHide();
            AutoMedicineOnHide();
        }

        /// <summary>
        /// Runs every per-frame section in a fixed order. Each method keeps its own timer, so none
        /// depends on another having run in the same frame.
        /// </summary>
        private void Update()
        {
            UpdateTeamFollow();
            UpdateSkillCD();
            UpdateSimpleAttack();
            UpdateTeamStateRequest();
            UpdateMedicineState();
            UpdateBossHp();
            UpdatePreSkill();
            UpdateMapinstanceTime();
            UpdatePersonState();
            UpdateSkillPressed();
        }

        /// <summary>
        /// Direction is the normalized offset from the knob's rest point. Inside the radius the
        /// knob follows the pointer, and beyond it the knob is clamped to the rim: rest (200,200),
        /// radius 100, pointer (400,200) puts it at (300,200). Dragging cancels the circle task and
        /// closes the transmit panel. Screen y becomes world z in the shared move direction.
        /// </summary>
        private void _onLeftRollerDrag(BaseEventData _data)
        {
            MainCharacterAIHelper.lastControlDeltaTime = 0f;
            PointerEventData pointer = _data as PointerEventData;
            Vector2 dir = (pointer.position - m_left_roller_init_pos).normalized;
            if (Vector2.Distance(pointer.position, m_left_roller_init_pos) < m_left_roller_max_dis)
            {
                Vector3 worldPos = Vector3.zero;
                RectTransformUtility.ScreenPointToWorldPointInRectangle(transform.GetComponent<RectTransform>(), pointer.position, UIManager.Instance.UICamera, out worldPos);
                m_image_left_roller.rectTransform.position = worldPos;
            }
            else
            {
                Vector3 worldPos = Vector3.zero;
                RectTransformUtility.ScreenPointToWorldPointInRectangle(transform.GetComponent<RectTransform>(), m_left_roller_init_pos + dir * m_left_roller_max_dis, UIManager.Instance.UICamera, out worldPos);
                m_image_left_roller.rectTransform.position = worldPos;
            }
            BaseManager<TasksManager>.instance.CancelCircleTask();
            if (UIManager.Instance.IsShowPanel("ui_transmit_panel"))
            {
                UIManager.Instance.HideUI("ui_transmit_panel", false);
            }
            GameGlobalData.moveControlDir = new Vector3(dir.x, 0f, dir.y);
        }

        /// <summary>
        /// Puts both knobs back to rest and zeroes the move direction. The event data is ignored,
        /// so OnApplicationFocus can call this with null.
        /// </summary>
        private void _onLeftRollerDragEnd(BaseEventData _data)
        {
            m_image_left_roller.rectTransform.anchoredPosition = Vector2.zero;
            m_image_big_roller.rectTransform.anchoredPosition = Vector3.zero;
            GameGlobalData.moveControlDir = Vector3.zero;
        }

        /// <summary>
        /// Sets one roller's lock tip per frame. The tip target is career·1000 + sex·100 + hotkey:
        /// career 2, sex 1, hotkey 5 gives 2105. When a def exists the counter is advanced inside
        /// the sprite callback, and otherwise it is advanced directly.
        /// </summary>
        private IEnumerator InitLockIcon()
        {
            int i = 0;
            while (i < m_skill_roller.Length)
            {
                SkillDef def = SkillDefManager.instance.GetDataByInitPos(MainCharacterBase.instance.mInfo.m_career, MainCharacterBase.instance.mInfo.m_sex, i + 1);
                if (def != null)
                {
                    int targetId = (int)MainCharacterBase.instance.mInfo.m_career * 1000 + (int)MainCharacterBase.instance.mInfo.m_sex * 100 + def.m_hotkey;
                    m_skill_roller[i].ImageLevelLock.GetComponent<SkillIconLockTip>().targetId = targetId;
                    ResourceManager.instance.LoadSpriteAsset(def.m_icon, (Sprite sprite) =>
                    {
                        if (i >= m_skill_roller.Length)
                        {
                            i++;
                            return;
                        }
                        if (m_skill_roller[i] != null && m_skill_roller[i].ImageLevelLock != null && m_skill_roller[i].ImageLevelLock.GetComponent<Image>() != null)
                        {
                            m_skill_roller[i].ImageLevelLock.GetComponent<Image>().sprite = sprite;
                        }
                        i++;
                    });
                }
                else
                {
                    i++;
                }
                yield return null;
            }
        }

        /// <summary>
        /// Redraws the skill slots. Slots from index 5 up show a lock when empty while the slot
        /// before holds a skill. When a lock goes away, an unlock effect is spawned under the slot
        /// at scale 100 and destroyed 2 s later. A filled slot records its first skill's ID, which
        /// flag checks use later.
        /// </summary>
        private void UpdateSkillIcon()
        {
            foreach (UISkillRoller roller in m_skill_roller)
            {
                roller.ImageMask.gameObject.SetActive(false);
            }
            for (int i = 0; i < m_skill_roller.Length; i++)
            {
                m_skill_roller[i].fxPress = OrbCreationExtensions.TransformExtensions.FindFirstChildWithName(m_skill_roller[i].ImageMask.transform, "FX_Press").gameObject;
                SkillGroup group = BaseManager<MainCharacterSkillManager>.Instance.GetSkillBySlot(i + 1);
                if (i >= 5)
                {
                    if (group == null && m_skill_roller[i - 1].skillId != 0)
                    {
                        m_skill_roller[i].ImageLevelLock.SetActive(true);
                    }
                    else
                    {
                        if (m_skill_roller[i].ImageLevelLock.activeSelf)
                        {
                            GameObject fx = GameObject.Instantiate(prefabFXSkillUnlock);
                            fx.transform.SetParent(m_skill_roller[i].ImageMask.transform);
                            fx.transform.localPosition = Vector3.zero;
                            fx.transform.localScale = Vector3.one * 100f;
                            fx.SetActive(true);
                            Helper.AddDelayAction(2f, () =>
                            {
                                GameObject.Destroy(fx);
                            });
                        }
                        m_skill_roller[i].ImageLevelLock.SetActive(false);
                    }
                }
                if (group == null || group.Length == 0)
                {
                    m_skill_roller[i].ImageSkill.sprite = null;
                }
                else
                {
                    m_skill_roller[i].ImageMask.gameObject.SetActive(true);
                    if (m_skill_roller[i].ImageLevelLock.activeSelf)
                    {
                        GameObject fx = GameObject.Instantiate(prefabFXSkillUnlock);
                        fx.transform.SetParent(m_skill_roller[i].ImageMask.transform);
                        fx.transform.localPosition = Vector3.zero;
                        fx.transform.localScale = Vector3.one * 100f;
                        fx.SetActive(true);
                        Helper.AddDelayAction(2f, () =>
                        {
                            GameObject.Destroy(fx);
                        });
                    }
                    m_skill_roller[i].ImageLevelLock.SetActive(false);
                    Image image = m_skill_roller[i].ImageSkill;
                    m_skill_roller[i].skillId = group[0].m_skillId;
                    ResourceManager.Instance.LoadSpriteAsset(group[0].m_icon, (Sprite _sprite) =>
                    {
                        image.sprite = _sprite;
                    }, false);
                }
            }
        }

        /// <summary>
        /// Accepts only slots 0–3 and logs anything else.
        /// </summary>
        private void ShowSkillIcon(int index, bool state)
        {
            if (index < 0 || index > 3)
            {
                Debug.Log("检查SkillOpen传入参数");
                return;
            }
            m_skill_roller[index].ImageMask.gameObject.SetActive(state);
        }

        /// <summary>
        /// Shows each slot's cooldown. The remaining seconds are CurrentCD (ms) · 0.001 · percent,
        /// shown rounded up: 8000 ms at 0.3 gives 2.4 s, shown as "3". Below 0.3 s the completion
        /// effect plays for EFFECT_RECOVER. A locked skill shows a full mask and an idle one an
        /// empty mask.
        /// </summary>
        private void UpdateSkillCD()
        {
            for (int i = 0; i < m_skill_roller.Length; i++)
            {
                SkillGroup group = BaseManager<MainCharacterSkillManager>.Instance.GetSkillBySlot(i + 1);
                if (group == null)
                {
                    continue;
                }
                Skill skill = group.GetSkill(0);
                if (skill == null)
                {
                    Debug.Log("<color=#f00>Skill is null</color>");
                    return;
                }
                if (!skill.HasLock() && skill.IsCountDown())
                {
                    float percent = skill.GetCDPercent();
                    m_skill_roller[i].ImageCd.fillAmount = percent;
                    float remainSec = skill.Info.CurrentCD * 0.001f * (percent - Mathf.Epsilon);
                    int showSec = (int)remainSec + 1;
                    m_skill_roller[i].textCD.enabled = true;
                    m_skill_roller[i].textCD.text = showSec.ToString();
                    if (!m_skill_roller[i].fxCompleted.activeSelf && remainSec <= 0.3f)
                    {
                        m_skill_roller[i].fxCompleted.SetActive(true);
                        StartCoroutine(RecoverEffect(m_skill_roller[i].fxCompleted, EFFECT_RECOVER));
                    }
                }
                else
                {
                    m_skill_roller[i].textCD.enabled = false;
                }
                if (skill.HasLock())
                {
                    m_skill_roller[i].ImageCd.fillAmount = 1f;
                }
                if (!skill.HasLock() && !skill.IsCountDown())
                {
                    m_skill_roller[i].ImageCd.fillAmount = 0f;
                }
            }
        }

        /// <summary>
        /// Hides the object after the delay. Used for the short-lived click and completion effects.
        /// </summary>
        private IEnumerator RecoverEffect(GameObject g, float delay)
        {
            yield return new WaitForSeconds(delay);
            g.SetActive(false);
        }

        /// <summary>
        /// The normal attack button icon depends on the character's career.
        /// </summary>
        private void SetSimpleAttackIcon()
        {
            string iconName = GameDefine.GetNormalAttackIcon(MainCharacterBase.instance.mInfo.m_career);
            ResourceManager.instance.LoadSpriteAsset(iconName, (Sprite s) =>
            {
                m_image_attack.GetComponent<Image>().sprite = s;
            });
        }

        /// <summary>
        /// Adds pointer-down and pointer-up entries to the EventTrigger already on the attack
        /// button. Pointer-down casts skill 0: with the joystick held, the move direction is
        /// rotated by the camera's yaw and flattened so the attack faces where the player is
        /// moving, and without it the attack has no direction. Pointer-up ends the repeat.
        /// </summary>
        public void SetupSimpleAttack()
        {
            MainCharacterAIHelper.lastControlDeltaTime = 0f;
            EventTrigger.Entry entryDown = new EventTrigger.Entry();
            EventTrigger.Entry entryUp = new EventTrigger.Entry();
            entryDown.eventID = EventTriggerType.PointerDown;
            entryUp.eventID = EventTriggerType.PointerUp;
            entryDown.callback.AddListener((BaseEventData data) =>
            {
                keepAttack = true;
                if (GameGlobalData.moveControlDir != Vector3.zero)
                {
                    Vector3 dir = CameraContrller.GetInstance().mTransform.localRotation * GameGlobalData.moveControlDir;
                    dir.y = 0f;
                    dir.Normalize();
                    GameEventManager.instance.OnEvent<int, SkillInputType, Vector3>(GameEventEnum.MainUI_Skill, 0, SkillInputType.Player_Control, dir);
                }
                else
                {
                    GameEventManager.instance.OnEvent<int, SkillInputType, Vector3>(GameEventEnum.MainUI_Skill, 0, SkillInputType.None, Vector3.zero);
                }
                m_fx_attack.SetActive(true);
            });
            entryUp.callback.AddListener((BaseEventData data) =>
            {
                keepAttack = false;
                m_fx_attack.SetActive(false);
            });
            EventTrigger trigger = m_image_attack.GetComponent<EventTrigger>();
            trigger.triggers.Add(entryDown);
            trigger.triggers.Add(entryUp);
        }

        /// <summary>
        /// Loads the click and cooldown-complete effects asynchronously and puts one instance of
        /// each under every roller's effect anchor. Particles are scaled by the roller's own
        /// factor, so the effects match the button sizes.
        /// </summary>
        public void SetupFXClick()
        {
            ResourceManager.Instance.LoadGameObject("FX_ui_jinengdianji_02", (GameObject g) =>
            {
                if (g != null)
                {
                    for (int i = 0; i < m_skill_roller.Length; i++)
                    {
                        GameObject fx = GameObject.Instantiate(g);
                        fx.transform.SetParent(m_skill_roller[i].fxClick.transform);
                        fx.transform.localEulerAngles = Vector3.zero;
                        fx.transform.localScale = Vector3.one;
                        fx.transform.localPosition = Vector3.zero;
                        ParticleSystem[] particles = fx.GetComponentsInChildren<ParticleSystem>();
                        foreach (ParticleSystem particle in particles)
                        {
                            particle.transform.localScale = Vector3.one * m_skill_roller[i].scaleFxClick;
                        }
                    }
                }
            }, false);
            ResourceManager.Instance.LoadGameObject("FX_ui_jinenglengque_01", (GameObject g) =>
            {
                if (g != null)
                {
                    for (int i = 0; i < m_skill_roller.Length; i++)
                    {
                        GameObject fx = GameObject.Instantiate(g);
                        fx.transform.SetParent(m_skill_roller[i].fxCompleted.transform);
                        fx.transform.localEulerAngles = Vector3.zero;
                        fx.transform.localScale = Vector3.one;
                        fx.transform.localPosition = Vector3.zero;
                        ParticleSystem[] particles = fx.GetComponentsInChildren<ParticleSystem>();
                        foreach (ParticleSystem particle in particles)
                        {
                            particle.transform.localScale = Vector3.one * m_skill_roller[i].scaleFxCompleted;
                        }
                    }
                }
            }, false);
        }

        /// <summary>
        /// Sends the cancel state to both indicators and swaps the blue and red cancel-area images.
        /// </summary>
        public void OnSkillCancel(bool isEnter)
        {
            isSkillCancel = isEnter;
            if (m_cur_control_skill_indicator != null)
            {
                m_cur_control_skill_indicator.OnCancelState(isEnter);
            }
            if (m_cur_range_skill_indicator != null)
            {
                m_cur_range_skill_indicator.OnCancelState(isEnter);
            }
            skillCancelImageBlue.enabled = !isSkillCancel;
            skillCancelImageRed.enabled = isSkillCancel;
        }

        /// <summary>
        /// Fills the tip board with the slot's first skill name and its description, formatted with
        /// the attack count.
        /// </summary>
        private void ShowSkillTip(int index)
        {
            skillTipBoard.gameObject.SetActive(true);
            SkillGroup group = BaseManager<MainCharacterSkillManager>.Instance.GetSkillBySlot(index + 1);
            if (group != null)
            {
                SkillDef def = group.GetSkill(0).Info;
                skillTipBoard.transform.Find("TextTitle").GetComponent<Text>().text = string.Format("【{0}】", def.m_name);
                skillTipBoard.transform.Find("TextDesc").GetComponent<Text>().text = string.Format(def.m_des, UISkillPanel.GetAttackCount(def.m_attackCount));
            }
        }

        /// <summary>
        /// While the wizard plays, the sentinel suppresses tips. After 1.5 s of holding a slot the
        /// tip shows once, and the sentinel stops it from showing again until the next press.
        /// </summary>
        private void UpdateSkillPressed()
        {
            if (BaseManager<WizardInfoManager>.instance.isPlaying)
            {
                deltaTimeSkillPress = -10000f;
            }
            if (curSkillIndexPress != -1)
            {
                deltaTimeSkillPress += Time.deltaTime;
            }
            if (deltaTimeSkillPress > 1.5f && curSkillIndexPress != -1)
            {
                ShowSkillTip(curSkillIndexPress);
                deltaTimeSkillPress = -10000f;
            }
        }

        public void OnSkillEnter(int index)
        {
        }

        /// <summary>
        /// Releasing or leaving a slot hides the tip and ends the long-press timer.
        /// </summary>
        public void OnSkillExit(int index)
        {
            if (index == curSkillIndexPress)
            {
                deltaTimeSkillPress = -10000f;
            }
            skillTipBoard.gameObject.SetActive(false);
            curSkillIndexPress = -1;
        }

        /// <summary>
        /// Starts the long-press timer and press effect and ends any previous aiming. The cast is
        /// refused if the slot is empty, on cooldown, locked or the state machine forbids skills.
        /// Player skill type 0 starts aiming and casts on release, and any other type casts now
        /// with no direction.
        /// </summary>
        public void OnSkillDown(int _index)
        {
            curSkillIndexPress = _index;
            deltaTimeSkillPress = 0f;
            if (m_skill_roller[_index].fxPress)
            {
                m_skill_roller[_index].fxPress.SetActive(true);
            }
            MainCharacterAIHelper.lastControlDeltaTime = 0f;
            HideSkillIndicator(m_cur_control_skill);
            SkillGroup group = BaseManager<MainCharacterSkillManager>.Instance.GetSkillBySlot(_index + 1);
            if (group == null || group.GetSkill(0) == null || group.GetSkill(0).IsCountDown() || group.GetSkill(0).HasLock() || !MainCharacterBase.instance.GetFSM().IsCanSkill())
            {
                return;
            }
            if (group.GetSkill(0).Info.skillEffectInfo.m_playerSkillType == 0)
            {
                ShowSkillIndicator(_index);
            }
            else
            {
                m_skill_roller[_index].fxClick.SetActive(true);
                StartCoroutine(RecoverEffect(m_skill_roller[_index].fxClick, EFFECT_RECOVER));
                GameEventManager.instance.OnEvent<int, SkillInputType, Vector3>(GameEventEnum.MainUI_Skill, _index + 1, SkillInputType.None, Vector3.zero);
            }
            m_cur_control_skill = _index;
        }

        /// <summary>
        /// Casts an aimed skill unless the pointer is in the cancel area, then ends aiming. Instant
        /// skills never start an aiming session, so BroadcastSkillEvent sends nothing for them and
        /// they are not cast twice.
        /// </summary>
        public void OnSkillUp(int index)
        {
            if (m_skill_roller[index].fxPress)
            {
                m_skill_roller[index].fxPress.SetActive(false);
            }
            skillTipBoard.gameObject.SetActive(false);
            MainCharacterAIHelper.lastControlDeltaTime = 0f;
            SkillGroup group = BaseManager<MainCharacterSkillManager>.Instance.GetSkillBySlot(index + 1);
            if (group == null || group.GetSkill(0) == null || group.GetSkill(0).IsCountDown() || group.GetSkill(0).HasLock() || !MainCharacterBase.instance.GetFSM().IsCanSkill())
            {
                HideSkillIndicator(index);
                return;
            }
            if (!isSkillCancel)
            {
                m_skill_roller[index].fxClick.SetActive(true);
                StartCoroutine(RecoverEffect(m_skill_roller[index].fxClick, EFFECT_RECOVER));
                BroadcastSkillEvent(index);
            }
            HideSkillIndicator(index);
        }

        /// <summary>
        /// Sends an event only while aiming. A valid control offset casts toward its vector, and
        /// otherwise the cast has no direction.
        /// </summary>
        private void BroadcastSkillEvent(int index)
        {
            if (m_cur_range_skill_indicator != null)
            {
                if (m_cur_control_skill_indicator != null)
                {
                    if (!m_cur_control_skill_indicator.offsetIsValid)
                    {
                        GameEventManager.instance.OnEvent<int, SkillInputType, Vector3>(GameEventEnum.MainUI_Skill, index + 1, SkillInputType.None, Vector3.zero);
                    }
                    else
                    {
                        GameEventManager.instance.OnEvent<int, SkillInputType, Vector3>(GameEventEnum.MainUI_Skill, index + 1, SkillInputType.Player_Control, m_cur_control_skill_indicator.vector3);
                    }
                }
                else
                {
                    GameEventManager.instance.OnEvent<int, SkillInputType, Vector3>(GameEventEnum.MainUI_Skill, index + 1, SkillInputType.None, Vector3.zero);
                }
            }
        }

        /// <summary>
        /// Recenters the knobs and restarts the shared follow timer, so auto-follow waits a full
        /// interval after keyboard movement.
        /// </summary>
        private void OnKeyboardMove(Vector3 v)
        {
            m_image_left_roller.rectTransform.anchoredPosition = Vector3.zero;
            m_image_big_roller.rectTransform.anchoredPosition = Vector3.zero;
            BaseManager<TeamInfoManager>.Instance.timerTeamFollowUpdate = 0f;
        }

        /// <summary>
        /// Bound to Auto_Attack_Recover. It stops the held attack and recenters the knobs.
        /// </summary>
        private void OnAttackRecover()
        {
            m_image_left_roller.rectTransform.anchoredPosition = Vector3.zero;
            m_image_big_roller.rectTransform.anchoredPosition = Vector3.zero;
            keepAttack = false;
        }

        /// <summary>
        /// Shows the silence mark on every roller when flags disable skills, and the forbidden mark
        /// per skill from SkillDefManager. Each owned skill is locked to match, which makes
        /// UpdateSkillCD show a full mask for it. The attack and move buttons get their own
        /// forbidden marks.
        /// </summary>
        private void OnFlagStateChanged()
        {
            CharacterStateFlag flagState = MainCharacterBase.instance.mInfo.FlagState;
            foreach (UISkillRoller roller in m_skill_roller)
            {
                roller.ImageSilence.enabled = !MainCharacterBase.instance.mInfo.IsFlagStateSkillEnable();
                roller.ImageForbidden.enabled = !SkillDefManager.instance.CheckSkillEnable(roller.skillId, flagState);
                SkillGroup group = BaseManager<MainCharacterSkillManager>.instance.FindHaveSkill(roller.skillId);
                if (group != null)
                {
                    group.GetSkill(0).SetLock(roller.ImageForbidden.enabled);
                }
            }
            imageAttackForbidden.enabled = !MainCharacterBase.instance.mInfo.IsFlagStateSkillEnable();
            imageMoveForbidden.enabled = !MainCharacterBase.instance.mInfo.IsFlagStateMoveEnable();
        }

        /// <summary>
        /// Ignored unless aiming. The screen direction is rotated by the camera and flattened, and
        /// the knob is clamped to the shared radius the same way as the joystick. The indicator
        /// gets the fraction of that radius: 60 of 120 pixels gives 0.5, and any distance beyond
        /// the radius gives 1.
        /// </summary>
        private void OnSkillRollerDrag(BaseEventData _data)
        {
            if (m_cur_control_skill_indicator == null)
            {
                return;
            }
            PointerEventData pointer = _data as PointerEventData;
            Vector2 dir = (pointer.position - m_skill_roller[m_cur_control_skill].RollerInitPos).normalized;
            Vector3 worldDir = new Vector3(dir.x, 0f, dir.y);
            worldDir = CameraContrller.GetInstance().mTransform.localRotation * worldDir;
            worldDir.y = 0f;
            worldDir.Normalize();
            float distance = Vector2.Distance(pointer.position, m_skill_roller[m_cur_control_skill].RollerInitPos);
            if (distance < m_skill_roller_max_dis)
            {
                Vector3 worldPos = Vector3.zero;
                RectTransformUtility.ScreenPointToWorldPointInRectangle(transform as RectTransform, pointer.position, UIManager.Instance.UICamera, out worldPos);
                m_skill_roller[m_cur_control_skill].ImageRoller.rectTransform.position = worldPos;
                m_cur_control_skill_indicator.Move(worldDir, distance / m_skill_roller_max_dis);
            }
            else
            {
                Vector3 worldPos = Vector3.zero;
                RectTransformUtility.ScreenPointToWorldPointInRectangle(transform as RectTransform, m_skill_roller[m_cur_control_skill].RollerInitPos + dir * m_skill_roller_max_dis, UIManager.Instance.UICamera, out worldPos);
                m_skill_roller[m_cur_control_skill].ImageRoller.rectTransform.position = worldPos;
                m_cur_control_skill_indicator.Move(worldDir, 1f);
            }
        }

        /// <summary>
        /// Shows the roller, the range image and the cancel area. Skills that need no control stop
        /// there. Circle skills get a reach circle and a movable target circle, sector skills a
        /// sector, and rect skills a direction arrow, each starting at the character's forward with
        /// zero offset. Single-target skills create no indicator.
        /// </summary>
        private void ShowSkillIndicator(int index)
        {
            SkillGroup group = BaseManager<MainCharacterSkillManager>.Instance.GetSkillBySlot(index + 1);
            if (group == null)
            {
                return;
            }
            Skill skill = group.GetSkill(0);
            m_skill_roller[index].ImageRange.gameObject.SetActive(true);
            m_skill_roller[index].ImageRoller.gameObject.SetActive(true);
            skillCancelArea.gameObject.SetActive(true);
            if (!skill.Info.needControl)
            {
                return;
            }
            switch (skill.Info.attackRangeType)
            {
                case SkillAttackRangeType.Single:
                    break;
                case SkillAttackRangeType.Circular_Area:
                    m_cur_range_skill_indicator = SkillIndicatorManager.Instance.Show(SkillIndicatorType.Circle, new object[] { MainCharacterBase.instance.m_transform, skill.Info.attackCastDist * 2f, skill.Info.attackCastDist * 2f });
                    m_cur_control_skill_indicator = SkillIndicatorManager.Instance.Show(SkillIndicatorType.Circle, new object[] { MainCharacterBase.instance.m_transform, skill.Info.attackRange * 2f, skill.Info.attackCastDist });
                    m_cur_control_skill_indicator.Move(MainCharacterBase.instance.m_transform.forward, 0f);
                    break;
                case SkillAttackRangeType.Sector_Area:
                    m_cur_range_skill_indicator = SkillIndicatorManager.Instance.Show(SkillIndicatorType.None, new object[] { MainCharacterBase.GetInstance().m_transform, skill.Info.attackRange });
                    m_cur_control_skill_indicator = SkillIndicatorManager.Instance.Show(SkillIndicatorType.Sector, new object[] { MainCharacterBase.instance.m_transform, skill.Info.attackRange, skill.Info.attackCastDist });
                    m_cur_control_skill_indicator.Move(MainCharacterBase.instance.m_transform.forward, 0f);
                    break;
                case SkillAttackRangeType.Rect_Area:
                    m_cur_range_skill_indicator = SkillIndicatorManager.Instance.Show(SkillIndicatorType.None, new object[] { MainCharacterBase.GetInstance().m_transform, skill.Info.attackCastDist * 2f });
                    m_cur_control_skill_indicator = SkillIndicatorManager.Instance.Show(SkillIndicatorType.Direction, new object[] { MainCharacterBase.instance.m_transform, skill.Info.attackCastDist * 2f });
                    m_cur_control_skill_indicator.Move(MainCharacterBase.instance.m_transform.forward, 0f);
                    break;
            }
        }

        /// <summary>
        /// Returns at once when no aiming session exists. Otherwise it recenters the slot's roller,
        /// hides the aiming visuals, clears the cancel state and releases both indicators.
        /// </summary>
        private void HideSkillIndicator(int _index)
        {
            if (m_cur_range_skill_indicator == null)
            {
                return;
            }
            m_skill_roller[_index].ImageRoller.rectTransform.anchoredPosition = Vector3.zero;
            m_skill_roller[_index].ImageRange.gameObject.SetActive(false);
            m_skill_roller[_index].ImageRoller.gameObject.SetActive(false);
            skillCancelArea.gameObject.SetActive(false);
            OnSkillCancel(false);
            if (m_cur_control_skill_indicator != null)
            {
                SkillIndicatorManager.Instance.Hide(m_cur_control_skill_indicator);
            }
            SkillIndicatorManager.instance.Hide(m_cur_range_skill_indicator);
            m_cur_control_skill_indicator = null;
            m_cur_range_skill_indicator = null;
        }

        /// <summary>
        /// Unconditional version used in OnHide: releases any indicators and resets every roller,
        /// not just the active slot.
        /// </summary>
        private void HideSkillIndicatorWithCancel()
        {
            if (m_cur_range_skill_indicator != null)
            {
                SkillIndicatorManager.Instance.Hide(m_cur_range_skill_indicator);
            }
            if (m_cur_control_skill_indicator != null)
            {
                SkillIndicatorManager.Instance.Hide(m_cur_control_skill_indicator);
            }
            foreach (UISkillRoller roller in m_skill_roller)
            {
                roller.ImageRoller.rectTransform.anchoredPosition = Vector3.zero;
                roller.ImageRange.gameObject.SetActive(false);
                roller.ImageRoller.gameObject.SetActive(false);
            }
            m_cur_control_skill_indicator = null;
            m_cur_range_skill_indicator = null;
            skillCancelArea.gameObject.SetActive(false);
            OnSkillCancel(false);
        }

        /// <summary>
        /// While the button is held it recasts skill 0 every 0.4 s. The timer is not reset on
        /// press, so time left from an earlier hold carries over to the first repeat.
        /// </summary>
        private void UpdateSimpleAttack()
        {
            if (keepAttack && !禁用普攻连续攻击)
            {
                MainCharacterAIHelper.lastControlDeltaTime = 0f;
                deltaTimeSimpleAttack += Time.deltaTime;
                if (deltaTimeSimpleAttack >= simpleAttackInterval)
                {
                    deltaTimeSimpleAttack = 0f;
                    GameEventManager.instance.OnEvent<int, SkillInputType, Vector3>(GameEventEnum.MainUI_Skill, 0, SkillInputType.None, Vector3.zero);
                }
            }
        }

        /// <summary>
        /// Shifts the left-side anchors right for wide notch screens, behind a 60-unit mask strip.
        /// </summary>
        private void MoveToRight()
        {
            infinityMask.SetActive(true);
            infinityMask.GetComponent<RectTransform>().sizeDelta = new Vector2(60f, 0f);
            questAndTeamAnchor.anchoredPosition = new Vector2(60f, questAndTeamAnchor.anchoredPosition.y);
            playerHpAnchor.anchoredPosition = new Vector2(60f, playerHpAnchor.anchoredPosition.y);
            joyStickAnchor.anchoredPosition = new Vector2(85f, joyStickAnchor.anchoredPosition.y);
            expAnchor.anchoredPosition = new Vector2(60f, expAnchor.anchoredPosition.y);
            mountControlAnchor.anchoredPosition = new Vector2(60f, mountControlAnchor.anchoredPosition.y);
            countDownAward.anchoredPosition = new Vector2(405f, countDownAward.anchoredPosition.y);
            isInfinityDisplay = true;
        }

        private void OnMainCharacterBuffUpdate()
        {
            buffListControl.UpdateBuffList(MainCharacterBase.instance.mInfo.Buffs.Values.ToList());
        }

        /// <summary>
        /// HP 150 of 1000 fills 0.15 of the bar, which is below the default alertRange of 0.2 and
        /// turns on the alert effect.
        /// </summary>
        private void OnMainCharacterHPChange()
        {
            int hp = MainCharacterBase.instance.mInfo.HP;
            int maxHp = MainCharacterBase.instance.mInfo.MaxHP;
            stringBuilder.Clear();
            stringBuilder.AppendFormat("{0}/{1}", Helper.NumberFormatW(hp), Helper.NumberFormatW(maxHp));
            textBlood.text = stringBuilder.ToString();
            m_image_my_hp.fillAmount = hp * 1f / maxHp;
            fxAlert.SetActive(m_image_my_hp.fillAmount < alertRange);
        }

        /// <summary>
        /// A level change also affects the potion link and board, and the buff list is refreshed.
        /// </summary>
        private void OnMainCharacterLevelChange()
        {
            textMainCharacterLevel.text = MainCharacterBase.instance.mInfo.Level.ToString();
            LevelChangedForMedicine();
            OnMainCharacterBuffUpdate();
        }

        /// <summary>
        /// Exp 250 of 1000 fills a quarter of the bar.
        /// </summary>
        private void OnMainCharacterExpChange()
        {
            float progress = MainCharacterBase.instance.mInfo.Exp / (float)MainCharacterBase.instance.mInfo.ExpMax;
            imageExpProgress.fillAmount = progress;
        }

        private void _updateTargetHp(int _cur, int _max)
        {
            m_image_my_hp.fillAmount = _cur / (float)_max;
        }

        /// <summary>
        /// 是否启用右侧功能面板
        /// </summary>
        public bool IsSystemOpen
        {
            get
            {
                return isSystemOpen;
            }
        }

        /// <summary>
        /// 点击左上角菜单箭头
        /// </summary>
        public void OnClickTopMenuArrows()
        {
            isTopMenuOpen = !isTopMenuOpen;
            s_isTopMenuOpen = isTopMenuOpen;
            buttonTopMenuArrow.transform.DOScale(new Vector3(isTopMenuOpen ? 1 : -1, 1f, 1f), 0.1f);

            Button[] buttons = topMenuGridLayout.GetComponentsInChildren<Button>();
            for (int i = 0; i < buttons.Length; i++)
            {
                AutoFunctionOpenCheck fun = buttons[i].GetComponent<AutoFunctionOpenCheck>();
                if (fun != null && !fun.isShrink) continue;
                Image buttonImage = buttons[i].GetComponentInChildren<Image>(true);
                if (isTopMenuOpen)
                {
                    buttonImage.gameObject.SetActive(true);
                }

                Sequence seq = DOTween.Sequence();
                float index = i % topMenuGridCount + 1;
                //滑出可见的位置
                float positionEnd = 80f * index + 30f;
                seq.Append(buttonImage.transform.DOLocalMoveX(isTopMenuOpen ? -50f : positionEnd, 0.1f));

                if (isTopMenuOpen)
                {
                    seq.Append(buttonImage.transform.DOLocalMoveX(0f, 0.1f));
                }
                else
                {
                    seq.OnComplete(() =>
                    {
                        buttonImage.gameObject.SetActive(false);
                    });
                }
            }
        }
        [SerializeField]
        private float systemOpenSpeed = 1.0f;
        /// <summary>
        /// Bound to MainUI_Recover. It collapses the system menu and reopens the top menu if it was
        /// closed.
        /// </summary>
        private void OnSystemButtonsRecover()
        {
            isSystemOpen = false;
            if (!isTopMenuOpen)
            {
                OnClickTopMenuArrows();
            }
            UpdateRightPanel();
        }
        /// <summary>
        /// 展开收起更多功能
        /// </summary>
        public void SystemButtonClick()
        {
            isSystemOpen = !isSystemOpen;
            UpdateRightPanel();
        }

        /// <summary>
        /// The argument is a panel name with an optional second part after a comma. The fashion
        /// panel is refused while not on the ground, the mail panel hides the mail tip, and the
        /// growth panel is refused once its end time (ms) has passed, which also hides its button.
        /// Exactly two parts open the first with the second as an argument, and otherwise the whole
        /// string is the name.
        /// </summary>
        public void OpenPanel(string panel)
        {
            string[] ks = panel.Split(',');
            if (ks[0].Contains("ui_fashion_panel"))
            {
                if (BaseManager<MainCharacterMountHelper>.instance.CurrentFlyState != (int)CharacterMountStateType.Ground_State)
                {
                    GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(55));
                    return;
                }

            }
            else if (ks[0].Contains("ui_email_panel"))
            {
                emailTip.SetActive(false);
            }
            else if(ks[0].Contains("ui_growth_panel"))
            {
                float remainSec = (BaseManager<GrowthInfoManager>.instance.EndTime - TimeHelper.UnixTimeMSec()) * 0.001f;
                if (remainSec <= 0)
                {
                    BaseManager<GrowthInfoManager>.instance.FunctionEnable = false;
                    buttonGrowth.gameObject.SetActive(BaseManager<GrowthInfoManager>.instance.FunctionEnable);
                    GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(1370067));
                    return;
                }
            }
            if (ks.Length == 2)
                UIManager.Instance.ShowUI(ks[0], ks[1]);
            else
                UIManager.Instance.ShowUI(panel);
        }

        /// <summary>
        /// Swaps the skill rollers and the system buttons. Opening rotates the switch and fades the
        /// buttons in one after another within 0.5 s: with 10 buttons each takes 0.05 s. After 0.1
        /// s, when the layout has settled, the settings button moves to the Nth visible child, N
        /// being the visible count up to 5, so 7 visible buttons put it at the 5th. Closing clears
        /// the button images and fades the rollers back.
        /// </summary>
        private void UpdateRightPanel()
        {
            skillRollerAnchor.SetActive(!isSystemOpen);
            systemAnchor.SetActive(isSystemOpen);
            Button[] buttons = systemAnchor.GetComponentsInChildren<Button>();
            if (isSystemOpen)
            {
                buttonSystemSwitch.DORotate(new Vector3(0f, 0f, -45f), 0.5f);
                Sequence seq = DOTween.Sequence();
                float time = 0.5f;
                for (int i = 0; i < buttons.Length; i++)
                {
                    AutoFunctionOpenCheck fun = buttons[i].GetComponent<AutoFunctionOpenCheck>();
                    if (fun != null && !fun.isShrink) continue;
                    Image buttonImage = buttons[i].GetComponentInChildren<Image>();
                    float oneBtnShowTime = time / buttons.Length;
                    seq.Append(buttonImage.DOFade(1f, oneBtnShowTime).SetEase(Ease.InSine));
                }
                skillRollerAnchor.GetComponent<CanvasGroup>().alpha = 0;
                Helper.AddDelayAction(0.1f, () =>
                {
                    Dictionary<int, int> mapChildInSystemAnchor = new Dictionary<int, int>();
                    int showChilds = 0;
                    for (int i = 0; i < systemAnchor.transform.childCount; ++i)
                    {
                        Transform child = systemAnchor.transform.GetChild(i);
                        if (child.gameObject.activeInHierarchy)
                        {
                            showChilds++;
                            mapChildInSystemAnchor.Add(showChilds, i);
                        }
                    }

                    //显示小于等于5个时，按钮放在第N个
                    if (showChilds <= 5)
                    {
                        if (mapChildInSystemAnchor.ContainsKey(showChilds))
                        {
                            btnSetting.transform.SetSiblingIndex(mapChildInSystemAnchor[showChilds]);
                        }
                    }
                    else if (mapChildInSystemAnchor.ContainsKey(5))
                    {

                        btnSetting.transform.SetSiblingIndex(mapChildInSystemAnchor[5]);
                    }

                });

            }
            else
            {
                buttonSystemSwitch.DORotate(new Vector3(0f, 0f, 0f), 0.5f);
                foreach (Button button in buttons)
                {
                    button.GetComponentInChildren<Image>().color = new Color(1, 1, 1, 0);
                }
                skillRollerAnchor.GetComponent<CanvasGroup>().DOFade(1f, 0.5f).SetEase(Ease.InCirc);
            }
            GameEventManager.instance.OnEvent(GameEventEnum.BtnSystemOpenUpdate, isSystemOpen);
        }
        /// <summary>
        /// Every scene load closes the system menu and shows the map name for 5 s. The hiding
        /// coroutine starts only if the panel is active, since coroutines cannot start on an
        /// inactive object.
        /// </summary>
        private void OnSceneLoadOver()
        {
            isSystemOpen = false;
            UpdateRightPanel();
            if (SceneManager.instance.CurScene == null) return;
            int curMap = SceneManager.instance.CurScene.MapID;
            MapDef mapData = MapDefManager.instance.GetDataByID(curMap);
            if (mapData != null)
            {
                prefabSceneName.GetComponentInChildren<Text>(true).text = mapData.m_name;
            }
            prefabSceneName.SetActive(true);
            if (gameObject.activeSelf)
            {
                StartCoroutine(RemoveSceneName(prefabSceneName));
            }
        }
        /// <summary>
        /// 进入副本检查显示副本界面
        /// </summary>
        public void CheckOpenPanelState(Map_Type mapType)
        {
            ShowMap(mapType);
            buttonstronger.gameObject.SetActive(true);
            petInfomation.SetActive(true);
            if (mapType == Map_Type.Fight_Map)
            {
                buttonTopMenuArrow.gameObject.SetActive(false);
                topMenuGridLayout.gameObject.SetActive(false);
                ShowFightMap(BaseManager<BattleManager>.instance.CurBattleType);
            }
            else if (mapType == Map_Type.Copy_Map)
            {
                List<Transform> tfs = Helper.GetChildTransform(mapinstanceScrollRect.content);
                foreach (Transform tf in tfs)
                {
                    tf.gameObject.SetActive(false);
                }
                if (BaseManager<MapInstanceData>.instance.mapInstanceNavigationData != null)
                {
                    SetMapinstanceNavigationInfo(BaseManager<MapInstanceData>.instance.mapInstanceNavigationData, () => { });
                }
                else
                {
                    // Navigation data can arrive after the scene loads, so the guide is retried
                    // once after 2 s. A second miss only logs.
                    Helper.AddDelayAction(2f, () =>
                    {
                        if (BaseManager<MapInstanceData>.instance.mapInstanceNavigationData != null)
                        {
                            SetMapinstanceNavigationInfo(BaseManager<MapInstanceData>.instance.mapInstanceNavigationData, () => { });
                        }
                        else
                        {
                            Debug.Log("没有收到副本导航消息");
                        }
                    });
                }
                ShowCopyMap(BaseManager<MapInstanceData>.instance.CurMapinstanceType);

            }

        }

        /// <summary>
        /// Three layouts: fight map, copy map, and every other scene. In copy maps the tab
        /// selection is delayed 0.5 s. If no instance definition is set, the name, counter and
        /// leave button are left as they were.
        /// </summary>
        private void ShowMap(Map_Type mapType)
        {
            if (mapType == Map_Type.Fight_Map)
            {
                miniMap.SetActive(true);
                copyMap.SetActive(false);
                fightMap.SetActive(true);
                worshipMap.SetActive(false);
                anchorMiniTask.SetActive(false);
                anchorMiniTeam.SetActive(false);
                toggleTask.gameObject.SetActive(false);
                toggleMapinstance.gameObject.SetActive(false);
                toggleTeam.gameObject.SetActive(false);
                toggleWorship.gameObject.SetActive(false);
                functionOpens.SetActive(false);
                changeLine.SetActive(false);
                activityMap.SetActive(false);
            }
            else if (mapType == Map_Type.Copy_Map)
            {
                miniMap.SetActive(true);
                copyMap.SetActive(true);
                fightMap.SetActive(false);
                worshipMap.SetActive(false);
                anchorMiniTask.SetActive(false);
                anchorMiniTeam.SetActive(false);
                toggleTask.gameObject.SetActive(false);
                toggleMapinstance.gameObject.SetActive(true);
                toggleTeam.gameObject.SetActive(true);
                toggleWorship.gameObject.SetActive(false);
                activityMap.SetActive(false);
                Helper.AddDelayAction(0.5f, () =>
                {
                    toggleMapinstance.isOn = true;
                    toggleTask.isOn = false;
                    toggleTeam.isOn = false;
                });
                buttonTopMenuArrow.gameObject.SetActive(false);
                topMenuGridLayout.gameObject.SetActive(false);
                foreach (UIMiniTaskItem item in miniTaskList)
                {
                    item.gameObject.SetActive(false);
                }
                if (BaseManager<MapInstanceData>.instance.m_curDef == null)
                    return;
                textMapinstanceName.text = "[" + BaseManager<MapInstanceData>.instance.m_curDef.m_name + "]" + BaseManager<MapInstanceData>.instance.GetDifficulty(BaseManager<MapInstanceData>.instance.m_curDef.m_difficulty_level);
                mapinstanceCounter = BaseManager<MapInstanceData>.instance.EndTime;
                btnLeave.gameObject.SetActive(true);
                functionOpens.SetActive(false);
                changeLine.SetActive(false);
            }
            else
            {
                miniMap.SetActive(false);
                anchorMiniTask.SetActive(true);
                worshipMap.SetActive(false);
                anchorMiniTeam.SetActive(false);
                toggleMapinstance.gameObject.SetActive(false);
                toggleTeam.gameObject.SetActive(true);

                // In a worship experience area the worship tab replaces the task tab and is
                // selected.
                if (BaseManager<WorshipManager>.instance.isEnterExpArea)
                {
                    toggleWorship.gameObject.SetActive(true);
                    anchorMiniTask.SetActive(false);
                    toggleTask.gameObject.SetActive(false);
                    toggleMapinstance.isOn = false;
                    toggleTask.isOn = false;
                    toggleTeam.isOn = false;
                    toggleWorship.isOn = true;
                }
                else
                {
                    anchorMiniTask.SetActive(true);
                    toggleTask.gameObject.SetActive(true);
                    toggleWorship.gameObject.SetActive(false);
                    toggleMapinstance.isOn = false;
                    toggleTask.isOn = true;
                    toggleTeam.isOn = false;
                    toggleWorship.isOn = false;
                }
                buttonTopMenuArrow.gameObject.SetActive(true);
                topMenuGridLayout.gameObject.SetActive(true);
                foreach (UIMiniTaskItem item in miniTaskList)
                {
                    item.gameObject.SetActive(true);
                }
                functionOpens.SetActive(true);
                changeLine.SetActive(true);
                activityMap.SetActive(true);
            }
        }

        /// <summary>
        /// XianMoJie is checked against the argument and the other types against MapInstanceData.
        /// Guild_Boss hides the copy map and the tabs but leaves the type-specific panels as they
        /// were. QianKunLian and TianMo hide the time label.
        /// </summary>
        private void ShowCopyMap(MapInstanceType type)
        {
            textMapinstanceTime.gameObject.SetActive(true);
            commonMap.SetActive(true);
            if (type == MapInstanceType.XianMoJie)
            {
                btnLeave.gameObject.SetActive(false);
                goldMap.SetActive(false);
                skyTower.SetActive(false);
                qianKunLian.SetActive(false);
                conquerDemon.SetActive(false);
            }
            else if (BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.Gold)
            {
                goldMap.SetActive(true);
                skyTower.SetActive(false);
                qianKunLian.SetActive(false);
                conquerDemon.SetActive(false);
                if (BaseManager<MapInstanceData>.instance.silverInstanceLayerMsg != null)
                {
                    textGoldMapLayer.text = BaseManager<MapInstanceData>.instance.silverInstanceLayerMsg.layer.ToString();
                    textGoldNum.text = BaseManager<MapInstanceData>.instance.silverInstanceLayerMsg.silver.ToString();
                }
            }
            else if (BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.Sky_Tower)
            {
                goldMap.SetActive(false);
                skyTower.SetActive(true);
                qianKunLian.SetActive(false);
                conquerDemon.SetActive(false);
            }
            else if (BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.Guild_Boss)
            {
                copyMap.SetActive(false);
                toggleTask.gameObject.SetActive(false);
                toggleMapinstance.gameObject.SetActive(false);
                toggleTeam.gameObject.SetActive(false);

            }
            else if (BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.QianKunLian)
            {
                goldMap.SetActive(false);
                skyTower.SetActive(false);
                qianKunLian.SetActive(true);
                conquerDemon.SetActive(false);
                textMapinstanceTime.gameObject.SetActive(false);
            }
            else if (BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.TianMo)
            {
                commonMap.SetActive(false);
                goldMap.SetActive(false);
                skyTower.SetActive(false);
                qianKunLian.SetActive(false);
                conquerDemon.SetActive(true);
                textMapinstanceTime.gameObject.SetActive(false);
            }
            else
            {
                goldMap.SetActive(false);
                skyTower.SetActive(false);
                qianKunLian.SetActive(false);
                conquerDemon.SetActive(false);
            }
        }

        /// <summary>
        /// Each battle type shows its own map panel and hides the tabs. Single_Arena hides every
        /// map panel plus the stronger and pet buttons. Unlisted types change nothing.
        /// </summary>
        private void ShowFightMap(BattleType type)
        {
            switch (type)
            {
                case BattleType.Life:
                case BattleType.Simulation_Field:
                    toggleTask.gameObject.SetActive(false);
                    toggleMapinstance.gameObject.SetActive(false);
                    toggleTeam.gameObject.SetActive(false);
                    miniMap.SetActive(true);
                    copyMap.SetActive(false);
                    fightLifeMap.SetActive(true);
                    fightFlagMap.SetActive(false);
                    fightGuildMap.SetActive(false);
                    break;
                case BattleType.Flag:
                    toggleTask.gameObject.SetActive(false);
                    toggleMapinstance.gameObject.SetActive(false);
                    toggleTeam.gameObject.SetActive(false);
                    miniMap.SetActive(true);
                    copyMap.SetActive(false);
                    fightLifeMap.SetActive(false);
                    fightGuildMap.SetActive(false);
                    fightFlagMap.SetActive(true);
                    break;
                case BattleType.Guild_Chanllenge:
                    toggleTask.gameObject.SetActive(false);
                    toggleMapinstance.gameObject.SetActive(false);
                    toggleTeam.gameObject.SetActive(false);
                    miniMap.SetActive(true);
                    copyMap.SetActive(false);
                    fightGuildMap.SetActive(true);
                    fightLifeMap.SetActive(false);
                    fightFlagMap.SetActive(false);
                    break;
                case BattleType.Single_Arena:
                    toggleTask.gameObject.SetActive(false);
                    toggleMapinstance.gameObject.SetActive(false);
                    toggleTeam.gameObject.SetActive(false);
                    miniMap.SetActive(false);
                    copyMap.SetActive(false);
                    fightLifeMap.SetActive(false);
                    fightFlagMap.SetActive(false);
                    fightGuildMap.SetActive(false);
                    buttonstronger.gameObject.SetActive(false);
                    petInfomation.SetActive(false);
                    break;
            }
        }

        private IEnumerator RemoveSceneName(GameObject g)
        {
            yield return new WaitForSeconds(5f);
            g.SetActive(false);
        }
        /// <summary>
        /// 更新签到图标
        /// </summary>
        /// <param name="msg"></param>
        private void UpdateSignPush(DrawPushResponse msg)
        {
            if (msg.status == 0)
            {
                buttonSign.gameObject.SetActive(true);
                StopAllCoroutines();
                StartCoroutine(CountDown(BaseManager<SignManager>.instance.countDown));
                UIManager.Instance.ShowUI("ui_sign_tip_panel");
            }
            else if (msg.status == 4)
            {

                if (UIManager.Instance.IsShowPanel("ui_sign_panel"))
                {
                    UIManager.Instance.HideUI("ui_sign_panel", false);
                }
            }
            else if (msg.status == 5)
            {
                buttonSign.gameObject.SetActive(false);
                if (UIManager.Instance.IsShowPanel("ui_sign_panel"))
                {
                    UIManager.Instance.HideUI("ui_sign_panel", false);
                }
            }
        }
        /// <summary>
        /// 关闭相应按钮
        /// </summary>
        /// <param name="msg"></param>
        private void UpdateSignClose(DrawCloseResponse msg)
        {
            if (msg.status == 4)
            {
                if (UIManager.Instance.IsShowPanel("ui_sign_panel"))
                {
                    UIManager.Instance.HideUI("ui_sign_panel", false);
                }
            }
            else if (msg.status == 5)
            {
                buttonSign.gameObject.SetActive(false);
                if (UIManager.Instance.IsShowPanel("ui_sign_panel"))
                {
                    UIManager.Instance.HideUI("ui_sign_panel", false);
                }
            }
        }

        /// <summary>
        /// A recorded time restarts the countdown and false stops every coroutine on this panel.
        /// </summary>
        private void UpdateSignTime(bool brecord)
        {
            if (brecord)
            {
                StartCoroutine(CountDown(BaseManager<SignManager>.instance.countDown));
            }
            else
            {
                StopAllCoroutines();
            }
        }

        private void UpdateSignFinish()
        {
            buttonSign.gameObject.SetActive(false);
        }

        /// <summary>
        /// Each step stores the seconds left in SignManager, waits one second, then starts the next
        /// step with one second fewer, so a start of 3 writes 3, 2, 1, 0 a second apart. Storing
        /// the value keeps the countdown resumable across OnShow.
        /// </summary>
        private IEnumerator CountDown(int duration)
        {
            BaseManager<SignManager>.instance.countDown = duration;
            yield return new WaitForSeconds(1);
            if (duration <= 0)
            {
                StopCoroutine(CountDown(duration));
            }
            else
            {
                StartCoroutine(CountDown(duration - 1));
            }
        }

        /// <summary>
        /// Ignored while the mail panel is open. Only the first mail list after loading can show
        /// the tip, and only if the mail manager reports mail that needs attention.
        /// </summary>
        private void OnMailEnter(ResMailListMessage msg)
        {
            if (UIManager.Instance.IsShowPanel("ui_email_panel"))
            {
                return;
            }
            if (firstEnter)
            {
                firstEnter = false;
                if (BaseManager<EmailManager>.instance.CheckMailStateOnLoad())
                {
                    emailTip.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Any new mail shows the tip unless the mail panel is already open.
        /// </summary>
        private void OnNewMailNotify()
        {
            if (UIManager.Instance.IsShowPanel("ui_email_panel"))
            {
                return;
            }
            emailTip.SetActive(true);
        }

        /// <summary>
        /// Losing focus ends the held attack and the joystick drag, because the matching pointer-up
        /// and end-drag events are not guaranteed to arrive.
        /// </summary>
        private void OnApplicationFocus(bool hasFocus)
        {
            if (!hasFocus)
            {
                keepAttack = false;
                _onLeftRollerDragEnd(null);
            }
        }

        /// <summary>
        /// Only a successful change of the player's own name updates the label.
        /// </summary>
        private void GoodsNameChange(GoodsNameChangeResponse msg)
        {
            if (msg.status == 1 && msg.type == NameChange_Type.PLAYER_NAME)
            {
                m_text_my_name.text = msg.name;
            }
        }

        #region 进入单机模式的UI
        /// <summary>
        /// The two arrays are opposite sets: single mode hides disableObjects and shows
        /// enableObjects, and ShowWithoutSingleMode reverses both.
        /// </summary>
        [Header("单人模式UI")]
        public GameObject[] disableObjects;
        public GameObject[] enableObjects;
        public void ShowWithSingleMode()
        {
            foreach (var gameObject in disableObjects)
            {
                gameObject.SetActive(false);
            }

            foreach (var gameObject in enableObjects)
            {
                gameObject.SetActive(true);
            }
        }

        public void ShowWithoutSingleMode()
        {
            foreach (var gameObject in disableObjects)
            {
                gameObject.SetActive(true);
            }

            foreach (var gameObject in enableObjects)
            {
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Opens the system settings panel.
        /// </summary>
        public void ShowSystemSetting()
        {
            UIManager.Instance.ShowUI("ui_system_setting_panel");
        }
        #endregion
        #endregion
    }
}
