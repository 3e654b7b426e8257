/*
 * Drives the pet panel in one of two modes: the player's own pets from PetManager, or a single
 * PetInfo passed in for viewing. PreShow reads its arguments to pick the mode and the starting
 * tab, then OnUpdatePetList fills reusable list slots and selects one. The selected slot calls
 * OnChangePet, which fills the attribute grids, aptitude and wash widgets, level bar, state button
 * and a 3D model under modelPos. A separate quality-filtered book section lists PetDef entries
 * with its own model. Game events re-run parts of this flow, and OnHide returns both models and
 * undoes the mode-specific subscriptions.
 */
namespace UI
{
    using Game;
    using ProtoMessage;
    using Vector3 = UnityEngine.Vector3;
    using UIFrameWork;
    using UnityEngine;
    using UnityEngine.UI;
    using System;
    using Util;
    using Util.SingleInstance;
    using System.Collections.Generic;
    using Util.Resources;

    /// <summary>
    /// Inspector fields hold the widgets; the private fields hold the mode, the current tab and the
    /// selection, which the event and toggle callbacks below read and change.
    /// </summary>
    public class UIPetPanel : UIBase
    {
        // 属性
        [Header("宠物列表")]
        public GameObject petListPanel;
        /// <summary>
        /// Holds the UIPetPanelItem slots, which are reused between refreshes rather than rebuilt.
        /// </summary>
        public VerticalLayoutGroup verticalPets;
        /// <summary>
        /// Cloned only when the layout has fewer slots than a refresh needs.
        /// </summary>
        public UIPetPanelItem uiPetItemPrefab;
        /// <summary>
        /// Shows "pets/capacity", for example "3/5".
        /// </summary>
        public Text petNum;

        // 宠物详情
        [Header("宠物详情")]
        public Text textName;
        public Image imageQuality;
        public Text textLevel;
        /// <summary>
        /// Its width is set as a share of its parent's width, taken from the current pet's exp over
        /// the level's next-exp value.
        /// </summary>
        public Image imageProgress;
        public Text textLevelProgress;
        /// <summary>
        /// Its click listener and label are replaced on every selection, according to the pet's
        /// Pet_State.
        /// </summary>
        public Button buttonState;
        public GameObject imageBg;

        /// <summary>
        /// Parent of petModel; each time a new model is attached, its local position and rotation
        /// are reset from PetManager values.
        /// </summary>
        public GameObject modelPos;

        /// <summary>
        /// Dragging on this object rotates petModel through OnDragPlayer.
        /// </summary>
        public GameObject playerRaw;

        public UIPetAttrsGridLayout baseAttrsGridLayout;
        public UIPetAttrsGridLayout fightAttrsGridLayout;
        public UIPetAptitudeVerticalLayout aptitudeVerticalLayout;
        public UIPetSkillGridLayout skillGridLayout;
        public Button buttonRename;
        public ToggleGroup toggleGroup;
        /// <summary>
        /// PreShow turns on the first toggle in this group and turns off the second, so it needs at
        /// least two toggles.
        /// </summary>
        public ToggleGroup toggleGroupPetInfo;

        public GameObject petInfoPanel;
        public GameObject attrsObj;
        public GameObject aptitudeObj;

        // 宠物洗髓
        [Header("宠物洗髓")]
        public UIPetAptitudeVerticalLayout aptitudeVertical;
        /// <summary>
        /// Shows the washed aptitude that has not been saved yet; it is hidden when the pet has
        /// none.
        /// </summary>
        public UIPetAptitudeVerticalLayout aptitudeVerticalNoSave;
        public GameObject textSosaveAptitude;
        public Text textEmptySosave;

        public UIPetSkillGridLayout skillGridWash;
        public UIPetSkillGridLayout skillGridWashNoSave;

        public Image imageUseQuality;
        public Image imageUseIcon;
        public Text textUseNum;

        public Button buttonWash;
        public Button buttonWashSave;

        /// <summary>
        /// Either the manager's list, or a one-element list holding viewPetInfo in view mode.
        /// </summary>
        private List<PetInfo> petinfos;
        /// <summary>
        /// Slot index that OnUpdatePetList selects on its next run; PreShow and the Pet_Remove
        /// event reset it to 0.
        /// </summary>
        private int selectIndex;
        /// <summary>
        /// Set by a slot toggle and cleared by SetEmptyData; each click handler does nothing while
        /// it is null.
        /// </summary>
        private PetInfo selectPetInfo;

        /// <summary>
        /// Multiplies the horizontal drag delta to get the yaw angle in degrees for both models.
        /// </summary>
        public float rotateSpeed = 1;

        /// <summary>
        /// Taken from PetAPI.GetPet and handed back with RecoverPet before it is replaced or when
        /// the panel hides.
        /// </summary>
        private GameObject petModel;
        private GameObject petBookModel;

        /// <summary>
        /// Collected including inactive toggles; a toggle's position in this array is the tab
        /// number passed to UpdateUI.
        /// </summary>
        private Toggle[] togglesPanel;
        /// <summary>
        /// The last tab passed to UpdateUI; it picks which red point key prefix the list and the
        /// selection use.
        /// </summary>
        private int currentPanelIndex;

        // 宠物升星
        [Header("宠物升星")]
        public GameObject petStarPanel;

        /// <summary>
        /// True when PreShow receives fewer than two arguments.
        /// </summary>
        private bool isMyPetList;
        private PetInfo viewPetInfo;
        private bool isSkipTipsWash;

        /// <summary>
        /// Runs once on load. It sets togglesPanel and toggleQualitys, which PreShow and OnHide
        /// index, and registers the event handlers.
        /// </summary>
        public override void OnLoaded()
        {
            base.OnLoaded();

            imageBg.gameObject.SetActive(true);

            UIEventDragListener.Get(playerRaw)._OnDrag = OnDragPlayer;

            UIEventDragListener.Get(playerRawBook)._OnDrag = OnDragPlayerBook;

            // Passing true includes inactive tab toggles, so the array keeps the same length after
            // PreShow hides tabs in view mode.
            togglesPanel = toggleGroup.GetComponentsInChildren<Toggle>(true);
            for (int i = 0; i < this.togglesPanel.Length; ++i)
            {
                // Copies the loop variable so that each closure keeps its own tab index instead of
                // sharing one variable.
                int tempI = i;
                this.togglesPanel[i].onValueChanged.AddListener(
                    delegate (bool value)
                    {
                        // A toggle group also fires with false for the toggle being turned off, so
                        // only the one turning on rebuilds the tab.
                        if (value)
                        {
                            this.UpdateUI(tempI);
                        }
                    });
            }

            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Pet_Remove, delegate ()
            {
                // After a removal, the next list rebuild selects the first slot, not an index that
                // may be past the end of the shorter list.
                selectIndex = 0;
            });

            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Pet_Attribute_Update, delegate ()
            {
                if (this.selectPetInfo == null)
                {
                    return;
                }
                // Fetches the pet again by petId so the aptitude widgets show the manager's
                // current entry for that pet.
                this.selectPetInfo = BaseManager<PetManager>.Instance.GetPetById(this.selectPetInfo.petId);
                this.UpdateAptitude(selectPetInfo);
            });

            SingleInstance<GameEventManager>.Instance.AddEvent<long>(GameEventEnum.Pet_Level_Exp_Change, delegate (long petId)
            {
                // The pet id is not used; the whole list is rebuilt, and that rebuild selects
                // selectIndex again.
                OnUpdatePetList();
            });

            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, delegate ()
            {
                if (selectPetInfo != null)
                {
                    // A change in bag items can change the wash consumable count shown for the
                    // selected pet.
                    UpdateUseItemNum(selectPetInfo.modelId);
                }
            });

            SingleInstance<GameEventManager>.instance.AddEvent<GoodsNameChangeResponse>(GameEventEnum.Goods_NameChange, GoodsNameChange);

            // Builds the quality toggles and selects the first one, which fills the book grid and
            // sets currentPetDef before PreShow reads it.
            OnInitPetBook();

            this.aptitudeObj.SetActive(false);
            this.attrsObj.SetActive(true);

            petInfoPanel.SetActive(true);
            petStarPanel.gameObject.SetActive(false);
        }

        private void GoodsNameChange(GoodsNameChangeResponse msg)
        {
            // Only a successful change (status 1) of a pet name triggers a rebuild, so the new
            // name shows in the list.
            if (msg.status == 1 && msg.type == NameChange_Type.PET_NAME)
            {
                OnUpdatePetList();
            }
        }

        /// <summary>
        /// A drag of +10 in x at rotateSpeed 1 turns the model -10 degrees about its up axis;
        /// nothing happens when no model is loaded.
        /// </summary>
        void OnDragPlayer(GameObject arg1, Vector2 arg2)
        {
            if (this.petModel != null)
            {
                this.petModel.transform.Rotate(Vector3.up, -arg2.x * this.rotateSpeed);
            }
        }

        /// <summary>
        /// The first argument is the tab index, parsed from its string form; a failed parse leaves
        /// 0. A second argument must be a PetInfo, and it switches the panel to view mode with only
        /// the first tab visible. The index must be lower than the number of tabs.
        /// </summary>
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            int index = 0;
            if (_args.Length > 0)
            {
                int.TryParse(_args[0].ToString(), out index);
            }

            // Each show starts from the first list slot.
            this.selectIndex = 0;

            if (_args.Length > 1)
            {
                this.viewPetInfo = (PetInfo)_args[1];
                this.isMyPetList = false;

                for (int i = 0; i < this.togglesPanel.Length; ++i)
                {
                    this.togglesPanel[i].gameObject.SetActive(i == 0);
                }
            }
            else
            {
                this.isMyPetList = true;
                // Subscribes only in own-pet mode; OnHide removes the handler under the same
                // condition.
                SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Pet_List_Change, this.OnUpdatePetList);
                for (int i = 0; i < this.togglesPanel.Length; ++i)
                {
                    this.togglesPanel[i].gameObject.SetActive(true);
                }
            }

            // Setting isOn to the value it already has does not raise onValueChanged, so the first
            // info sub-toggle is invoked explicitly to make sure its content is shown.
            if (index == 0)
            {
                var ts = toggleGroupPetInfo.GetComponentsInChildren<Toggle>();
                ts[0].isOn = true;
                ts[0].onValueChanged.Invoke(true);
                ts[1].isOn = false;
            }

            // The mode must be applied before the list is built, because OnUpdatePetList reads
            // isMyPetList. The tab invoke below can rebuild the list a second time through
            // UpdateUI.
            this.ChangeIsMyPetList();
            this.OnUpdatePetList();
            for (int i = 0; i < this.togglesPanel.Length; ++i)
            {
                this.togglesPanel[i].isOn = index == i;
            }
            // Invoked directly for the same reason as above: the toggle may already have been on.
            this.togglesPanel[index].onValueChanged.Invoke(true);

            // OnHide returns the book model, so it is rebuilt from the def that OnPetChange last
            // stored.
            if (this.petBookModel == null)
            {
                OnPetChange(currentPetDef);
            }
        }

        /// <summary>
        /// Hides the editing controls in view mode. Each child path must exist, or Find returns
        /// null and the SetActive call throws.
        /// </summary>
        private void ChangeIsMyPetList()
        {
            this.textLevel.transform.Find("Button").gameObject.SetActive(this.isMyPetList);
            this.buttonRename.gameObject.SetActive(this.isMyPetList);
			this.buttonState.gameObject.SetActive(this.isMyPetList);
            this.textLevel.transform.parent.Find("ButtonMore").gameObject.SetActive(this.isMyPetList);
            this.petListPanel.transform.Find("Button").gameObject.SetActive(this.isMyPetList);
            this.petListPanel.transform.Find("TextNum").gameObject.SetActive(this.isMyPetList);
            this.skillGridLayout.transform.parent.Find("Attrs/Buttons").gameObject.SetActive(this.isMyPetList);
            this.skillGridLayout.transform.parent.Find("Aptitude/Buttons").gameObject.SetActive(this.isMyPetList);
        }

        /// <summary>
        /// Slots 0 to num-1 get a pet or an empty, non-interactive entry. Slots past num are
        /// hidden, and in own mode one more slot may show the next-level grid count. With 3 pets
        /// and capacity 5, the text reads "3/5", slots 0–2 hold pets, slots 3–4 are empty, and slot
        /// 5 shows buyNum when buyNum is above 0.
        /// </summary>
        private void OnUpdatePetList()
        {
            int num;
            if (this.isMyPetList)
            {
                this.petinfos = BaseManager<PetManager>.Instance.GetPetList();
                num = BaseManager<PetManager>.Instance.GetGidMaxNum();
            }
            else
            {
                this.petinfos = new List<PetInfo>();
                petinfos.Add(this.viewPetInfo);
                num = 1;
            }
            this.petNum.text = this.petinfos.Count + "/" + num;

            var panels = this.verticalPets.GetComponentsInChildren<UIPetPanelItem>();
            // Hides slots left from an earlier, larger capacity; the buy slot at index num may be
            // turned back on further down.
            if (panels.Length > num)
            {
                for (int i = num; i < panels.Length; ++i)
                {
                    panels[i].gameObject.SetActive(false);
                }
            }

            // Only tabs 0 and 1 have per-pet red points. Keys with the tab's prefix are cleared
            // first, so pets that are no longer listed lose their markers before the current ones
            // are added.
            AutoRedPointCheck autoRedPointCheck = null;
            if (currentPanelIndex == 0)
            {
                autoRedPointCheck = togglesPanel[0].GetComponent<AutoRedPointCheck>();
                autoRedPointCheck.ClearContainsKeyRed("Pet_Main_Item_");
            }
            else if (currentPanelIndex == 1)
            {
                autoRedPointCheck = togglesPanel[1].GetComponent<AutoRedPointCheck>();
                autoRedPointCheck.ClearContainsKeyRed("Pet_Wash_Item_");
            }
            for (int i = 0; i < num; ++i)
            {
                UIPetPanelItem uiPetItem;
                if (i < panels.Length)
                {
                    uiPetItem = panels[i];
                }
                else
                {
                    uiPetItem = Instantiate(this.uiPetItemPrefab);
                    Helper.AddChild(this.verticalPets.transform, uiPetItem.transform);
                }

                GameObject redRoot = uiPetItem.transform.Find("RedPoint").gameObject;

                uiPetItem.gameObject.SetActive(true);
                // Slots are reused, so old listeners are removed; otherwise each rebuild would add
                // another closure for an earlier pet.
                uiPetItem.toggle.onValueChanged.RemoveAllListeners();

                if (i < petinfos.Count)
                {
                    var temp = petinfos[i];
                    uiPetItem.toggle.interactable = true;

                    // Pet slots pass -1 as the second argument; the extra slot below passes
                    // buyNum.
                    uiPetItem.UpdateUI(temp, -1);
                    int tempI = i;
                    uiPetItem.toggle.onValueChanged.AddListener(
                        delegate (bool value)
                        {
                            if (value)
                            {
                                this.selectIndex = tempI;
                                selectPetInfo = temp;
                                this.OnChangePet(temp);
                            }
                        });

                    // isOn may already be true, so the listener is invoked directly. If
                    // selectIndex is not below petinfos.Count, no slot is selected here and
                    // selectPetInfo keeps its earlier value.
                    if (i == this.selectIndex)
                    {
                        uiPetItem.toggle.isOn = true;
                        uiPetItem.toggle.onValueChanged.Invoke(true);
                    }

                    if (autoRedPointCheck != null)
                    {
                        if (currentPanelIndex == 0)
                        {
                            autoRedPointCheck.AddDynamicRed(redRoot, "Pet_Main_Item_" + temp.petId);
                        }
                        else if (currentPanelIndex == 1)
                        {
                            autoRedPointCheck.AddDynamicRed(redRoot, "Pet_Wash_Item_" + temp.petId);
                        }
                    }

                }
                else
                {
                    uiPetItem.UpdateUI(null, -1);
                    uiPetItem.toggle.interactable = false;

                    redRoot.gameObject.SetActive(false);
                }
            }

            if (this.isMyPetList)
            {
                int buyNum = 0;
                // The next grid count comes from the player-exp row for the main character's
                // current level; a missing row leaves it 0 and no extra slot is shown.
                var playerDef = SingleInstance<PlayerexpDefManager>.instance.GetDataByID(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level);
                if (playerDef != null)
                {
                    buyNum = playerDef.m_pet_grid_nextlevel;   
                }

                if (buyNum > 0)
                {
                    UIPetPanelItem uiPetItem;
                    // Reuses an existing slot at index num when there is one; otherwise a new slot
                    // is cloned.
                    if (num < panels.Length)
                    {
                        uiPetItem = panels[num];
                    }
                    else
                    {
                        uiPetItem = Instantiate(this.uiPetItemPrefab);
                        Helper.AddChild(this.verticalPets.transform, uiPetItem.transform);
                    }

                    GameObject redRoot = uiPetItem.transform.Find("RedPoint").gameObject;

                    uiPetItem.gameObject.SetActive(true);
                    uiPetItem.toggle.onValueChanged.RemoveAllListeners();

                    uiPetItem.UpdateUI(null, buyNum);
                    uiPetItem.toggle.interactable = false;

                    redRoot.gameObject.SetActive(false);
                }
            }

            if (petinfos.Count == 0)
            {
                // With no pets, the detail widgets are blanked, since no slot selection will fill
                // them.
                SetEmptyData();
            }

            if (currentPanelIndex == 0)
            {
                BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.C_Pet_Main);
            }
            else if (currentPanelIndex == 1)
            {
                BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.C_Pet_Wash);
            }
        }

        /// <summary>
        /// Blanks every detail and wash widget and returns the model. It also removes the state
        /// button's listeners, so a click does nothing until another pet is selected.
        /// </summary>
        private void SetEmptyData()
        {
            selectPetInfo = null;

            baseAttrsGridLayout.gameObject.SetActive(false);
            fightAttrsGridLayout.gameObject.SetActive(false);
            skillGridLayout.gameObject.SetActive(false);
            aptitudeVerticalLayout.gameObject.SetActive(false);
            aptitudeVerticalLayout.textGrowUp.text = Helper.GetLanguage(50010080);
            aptitudeVertical.gameObject.SetActive(false);
            aptitudeVertical.textGrowUp.text = string.Empty;
            skillGridWash.gameObject.SetActive(false);
            textEmptySosave.gameObject.SetActive(true);
            aptitudeVerticalNoSave.gameObject.SetActive(false);
            aptitudeVerticalNoSave.textGrowUp.text = string.Empty;
            textSosaveAptitude.gameObject.SetActive(false);
            skillGridWashNoSave.gameObject.SetActive(false);
            buttonWashSave.gameObject.SetActive(false);
            buttonWash.GetComponentInChildren<Text>().text = Helper.GetLanguage(50010079);
            textUseNum.text = string.Empty;
            textName.text = string.Empty;
            textLevel.text = string.Empty;
            textLevelProgress.text = string.Empty;
            // Copies the parent's size and sets its width to 0, which gives an empty bar.
            var sizeData = imageProgress.transform.parent.GetComponent<RectTransform>().sizeDelta;
            sizeData.x = 0;
            imageProgress.rectTransform.sizeDelta = sizeData;
            imageQuality.gameObject.SetActive(false);
            buttonRename.gameObject.SetActive(false);

            if (petModel != null)
            {
                BaseManager<PetAPI>.Instance.RecoverPet(petModel);
                petModel = null;
            }
            buttonState.onClick.RemoveAllListeners();
            (buttonState.transform.Find("Text").GetComponent<Text>()).text = Helper.GetLanguage(50010081);
        }

        /// <summary>
        /// Fills both the info tab and the wash tab from the same PetInfo. In own mode, clicking an
        /// empty skill cell (null def) opens the skill panel.
        /// </summary>
        private void UpdateAptitude(PetInfo petInfo)
        {
            skillGridLayout.gameObject.SetActive(true);
            skillGridLayout.UpdateUI(petInfo.skillInfo,
                delegate (SkillDef skillDef)
                {
                    if (skillDef == null && this.isMyPetList)
                    {
                        UIManager.Instance.ShowUI("ui_pet_skill_panel", petInfo);
                    }
                });

            aptitudeVerticalLayout.gameObject.SetActive(true);
            aptitudeVerticalLayout.UpdateUI(petInfo.aptitude);

            aptitudeVertical.gameObject.SetActive(true);
            aptitudeVertical.UpdateUI(petInfo.aptitude);

            skillGridWash.gameObject.SetActive(true);
            skillGridWash.UpdateUI(petInfo.skillInfo, null);

            // An empty aptitudeNotSave means no wash result is waiting. The wash button then shows
            // its plain label and the save button is hidden; otherwise both the pending aptitude
            // and the pending skills are shown next to the current ones.
            if (petInfo.aptitudeNotSave.Count == 0)
            {
                textEmptySosave.gameObject.SetActive(true);
                aptitudeVerticalNoSave.gameObject.SetActive(false);
                textSosaveAptitude.gameObject.SetActive(false);
                skillGridWashNoSave.gameObject.SetActive(false);
                buttonWashSave.gameObject.SetActive(false);
                buttonWash.GetComponentInChildren<Text>().text = Helper.GetLanguage(50010079);
            }
            else
            {
                textEmptySosave.gameObject.SetActive(false);
                textSosaveAptitude.gameObject.SetActive(true);
                aptitudeVerticalNoSave.gameObject.SetActive(true);
                aptitudeVerticalNoSave.UpdateUI(petInfo.aptitudeNotSave);
                aptitudeVerticalNoSave.UpdateUpDown(petInfo);

                skillGridWashNoSave.gameObject.SetActive(true);
                skillGridWashNoSave.UpdateUI(petInfo.skillInfoNotSave, null);

                buttonWashSave.gameObject.SetActive(true);
                buttonWash.GetComponentInChildren<Text>().text = Helper.GetLanguage(50010082);
            }
        }

        /// <summary>
        /// Called by the tab toggles. The pet list is visible only for tabs 0, 1 and 5. Tab 6
        /// rebuilds the list without showing it, and tabs 2–4 only record the index.
        /// </summary>
        public void UpdateUI(int tempI)
        {
            currentPanelIndex = tempI;

            this.petListPanel.SetActive(tempI == 0 || tempI == 1 || tempI == 5);

            switch (tempI)
            {
                case 0:
                    OnUpdatePetList();
                    BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.C_Pet_Main);
                    break;
                case 1:
                    OnUpdatePetList();
                    BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.C_Pet_Wash);
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    OnUpdatePetList();
                    break;
                case 6:
                    OnUpdatePetList();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The currency panel is shown only in own-pet mode, matching the hide in OnHide.
        /// </summary>
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);

            if (isMyPetList)
            {
                UIManager.Instance.ShowUI("ui_currency_panel");
            }
        }

        /// <summary>
        /// Turning the first quality toggle back on rebuilds the book grid and can create a new
        /// book model through OnPetChange. That is why this step runs before the models are
        /// returned below, so any model it creates is also returned.
        /// </summary>
        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);

            for (int i = 0; i < this.toggleQualitys.Length; ++i)
            {
                if (i == 0)
                {
                    this.toggleQualitys[i].isOn = true;
                    this.toggleQualitys[i].onValueChanged.Invoke(true);
                }
                else
                {
                    this.toggleQualitys[i].isOn = false;
                }
            }

            if (petModel != null)
            {
                BaseManager<PetAPI>.Instance.RecoverPet(petModel);
                petModel = null;
            }

            if (petBookModel != null)
            {
                BaseManager<PetAPI>.Instance.RecoverPet(petBookModel);
                petBookModel = null;
            }

            if (this.isMyPetList)
            {
                UIManager.Instance.HideUI("ui_currency_panel", false);
                SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.Pet_List_Change, this.OnUpdatePetList);
            }
        }
        /// <summary>
        /// Publishes the selection, then fills the widgets in order: attributes, aptitude,
        /// consumable, name and level, progress, quality icon, model, state button, and the red
        /// point.
        /// </summary>
        private void OnChangePet(PetInfo petInfo)
        {
            SingleInstance<GameEventManager>.instance.OnEvent<PetInfo>(GameEventEnum.Pet_SelectPet, petInfo);

            // 更新基础属性
            List<BaseAttribute> baseAttrBase = new List<BaseAttribute>();
            // Keeps the order of PetManager.BaseAttrs and takes the first matching attribute for
            // each type; types the pet lacks are skipped, so the grid can get fewer entries.
            foreach (var basetype in PetManager.BaseAttrs)
            {
                foreach (var attr in petInfo.ability.attr)
                {
                    if ((int)attr.basetype == basetype)
                    {
                        baseAttrBase.Add(attr);
                        break;
                    }
                }
            }

            this.baseAttrsGridLayout.gameObject.SetActive(true);
            this.baseAttrsGridLayout.UpdateUI(baseAttrBase);

            // 更新战斗属性
            baseAttrBase.Clear();
            // These basetype ids set both which fight attributes appear and in what order.
            int[] showFightAttrs = new int[] { 405, 406, 407, 408, 411 };
            foreach (var basetype in showFightAttrs)
            {
                foreach (var attr in petInfo.ability.attr)
                {
                    if ((int)attr.basetype == basetype)
                    {
                        baseAttrBase.Add(attr);
                        break;
                    }
                }
            }

            this.fightAttrsGridLayout.gameObject.SetActive(true);
            this.fightAttrsGridLayout.UpdateUI(baseAttrBase);

            // 更新资质
            this.UpdateAptitude(petInfo);

            var def = SingleInstance<PetDefManager>.Instance.GetDataByID(petInfo.modelId);

            // 更新消耗石
            this.UpdateUseItemNum(petInfo.modelId);

            this.textName.text = petInfo.name;
            this.textLevel.text = petInfo.level + Helper.GetLanguage(50020002);
            int qulityId;
            // The level key joins the quality digits and the level digits: quality 3 at level 12
            // gives "312", parsed to 312.
            int.TryParse(def.m_quality.ToString() + petInfo.level, out qulityId);
            var levelDef = SingleInstance<Pet_levelDefManager>.Instance.GetDataByID(qulityId);
            RectTransform rectTransform = this.imageProgress.transform.parent.GetComponent<RectTransform>();
            var sizeData = rectTransform.sizeDelta;
            if (levelDef == null)
            {
                Debug.Log("找不到 " + qulityId + " 品质" + def.m_quality + " 等级" + petInfo.level);
                // A missing level entry leaves the progress text and bar empty.
                this.textLevelProgress.text = string.Empty;
                sizeData.x = 0;
            }
            else
            {
                this.textLevelProgress.text = petInfo.exp + "/" + levelDef.m_next_exp;
                // Scales the parent's width: a width of 400 with exp 50 of 200 gives 100.
                var width = sizeData.x * petInfo.exp / levelDef.m_next_exp;
                sizeData.x = width;
            }
            this.imageProgress.rectTransform.sizeDelta = sizeData;

            this.imageQuality.gameObject.SetActive(true);
            this.buttonRename.gameObject.SetActive(this.isMyPetList);

            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(BaseManager<PetManager>.Instance.GetPetQualityImage(def.m_quality), delegate (Sprite _sprite)
            {
                this.imageQuality.sprite = _sprite;
            }, true);

            // A new model is loaded only when none is loaded or the loaded one's name differs from
            // m_modeName; otherwise the current instance stays under modelPos.
            if (this.petModel == null || petModel.name != def.m_modeName)
            {
                if (this.petModel != null)
                {
                    BaseManager<PetAPI>.Instance.RecoverPet(this.petModel);
                    this.petModel = null;
                }

                this.petModel = BaseManager<PetAPI>.Instance.GetPet(def.m_modeName);
                // A child named by m_followSelfModeName is hidden when the model shows in this
                // panel.
                var followSelf = petModel.transform.Find(def.m_followSelfModeName);
                if (followSelf != null)
                {
                    followSelf.gameObject.SetActive(false);
                }

                // Puts the model hierarchy on the UI model layer before it is shown and attached.
                Helper.ChangeRenderLayer(petModel.transform, GameDefine.LayerDefine.UIModelLayer);
                this.petModel.SetActive(true);
                Helper.AddChild(this.modelPos.transform, petModel.transform);
                modelPos.transform.localPosition = BaseManager<PetManager>.Instance.Vector3_Position_Model;
                modelPos.transform.localEulerAngles = BaseManager<PetManager>.Instance.Vector3_Rotation_Model;
            }

            // Old listeners are removed so that one click sends only one request for the current
            // pet.
            buttonState.onClick.RemoveAllListeners();
            if (petInfo.state == Pet_State.Rest)
            {
                buttonState.transform.Find("Text").GetComponent<Text>().text = Helper.GetLanguage(50010081);
                buttonState.onClick.AddListener(() =>
                {
                    BaseManager<PetAPI>.Instance.OutShow(petInfo.modelId, petInfo.petId, Pet_State.Fight);
                }
                );
            }
            else if (petInfo.state == Pet_State.Fight)
            {
                buttonState.transform.Find("Text").GetComponent<Text>().text = Helper.GetLanguage(50010083);
                buttonState.onClick.AddListener(() =>
                {
                    BaseManager<PetAPI>.Instance.Rest(petInfo.petId);
                }
                );
            }
            else
            {
                // In any other state the label shows a seconds countdown, taken from reviveingTime
                // divided by 1000. It reads selectPetInfo, which the slot listener sets just
                // before this call, and Update refreshes it each frame.
                buttonState.transform.Find("Text").GetComponent<Text>().text = Helper.GetLanguage(50010084) + "(" + (selectPetInfo.reviveingTime / 1000) + "S)";
            }

            // Shares the selection with PetManager and removes the pet from newPetUnLook.
            BaseManager<PetManager>.Instance.selectPetInfo = petInfo;
            BaseManager<PetManager>.Instance.newPetUnLook.Remove(petInfo.petId);

            if (this.currentPanelIndex == 0)
            {
                // Only on the first tab: the level-up red point is moved to the newly selected
                // pet.
                GameObject redRoot = this.textLevel.transform.Find("RedPoint").gameObject;
                AutoRedPointCheck autoRedPointCheck = togglesPanel[0].GetComponent<AutoRedPointCheck>();
                autoRedPointCheck.ClearContainsKeyRed("Pet_LevelUp_Item_");
                autoRedPointCheck.AddDynamicRed(redRoot, "Pet_LevelUp_Item_" + petInfo.petId);

                BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.C_Pet_Main);
            }
        }

        /// <summary>
        /// m_wash_consume holds "itemId,count". For "10,3" with 1 item in the bag, the text reads a
        /// red "1/3" and the GetWay button is shown; with 3 or more, the plain count shows and
        /// GetWay is hidden.
        /// </summary>
        private void UpdateUseItemNum(int petModelId)
        {
            var def = SingleInstance<PetDefManager>.Instance.GetDataByID(petModelId);

            string[] divs = def.m_wash_consume.Split(',');
            int id;
            int num;
            int.TryParse(divs[0], out id);
            int.TryParse(divs[1], out num);
            GoodsDef goodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(id);

            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goodsDef.m_quality), delegate (Sprite _sprite)
            {
                this.imageUseQuality.sprite = _sprite;
            }, true);

            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(goodsDef.m_icon, delegate (Sprite _sprite)
            {
                this.imageUseIcon.sprite = _sprite;
            }, true);

            // Points the GetWay button at the consumable item's id.
            GetWay getWay = this.imageUseQuality.transform.Find("ImageAdd").GetComponent<GetWay>();
            getWay.itemID = id;

            var itemCount = BaseManager<ItemBagPack>.Instance.GetItemNumber(id, Bag_Type.Bag);
            if (itemCount < num)
            {
                this.textUseNum.text = "<color=#f00>" + itemCount + "</color>/" + num;
                getWay.gameObject.SetActive(true);
            }
            else
            {
                this.textUseNum.text = itemCount + "/" + num;
                getWay.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Refreshes the countdown label every frame, but only while the selected pet's state is
        /// Reviveing.
        /// </summary>
        void Update()
        {
            if (selectPetInfo != null && selectPetInfo.state == Pet_State.Reviveing)
            {
                (buttonState.transform.Find("Text").GetComponent<Text>()).text = Helper.GetLanguage(50010084) + "(" + (selectPetInfo.reviveingTime / 1000) + "S)";
            }
        }

        /// <summary>
        /// This and the following panel openers pass the selected PetInfo, and do nothing when no
        /// pet is selected.
        /// </summary>
        public void OnClickLevelUpPanel()
        {
            if (selectPetInfo != null)
            {
                UIManager.Instance.ShowUI("ui_pet_levelup_panel", selectPetInfo);
            }
        }

        public void OnClickAddPointPanel()
        {
            if (selectPetInfo != null)
            {
                UIManager.Instance.ShowUI("ui_pet_addpoint_panel", selectPetInfo);
            }
        }

        public void OnClickEvolvePanel()
        {
            if (selectPetInfo != null)
            {
                UIManager.Instance.ShowUI("ui_pet_evolve_panel", selectPetInfo);
            }
        }

        public void OnClickPetSkillPanel()
        {
            if (selectPetInfo != null)
            {
                UIManager.Instance.ShowUI("ui_pet_skill_panel", selectPetInfo);
            }
        }

        public void OnClickAttrsPanel()
        {
            if (selectPetInfo != null)
            {
                UIManager.Instance.ShowUI("ui_pet_attrs_panel", selectPetInfo);
            }
        }

        // 打开对应的面板
        public void OnClickOpenPanel(string panelName)
        {
            UIManager.Instance.ShowUI(panelName);
        }

        public void OnClickButtonMore(GameObject morePanel)
        {
            morePanel.SetActive(!morePanel.activeSelf);
        }

        public void OnHideButtonMore(GameObject morePanel)
        {
            morePanel.SetActive(false);
        }

        /// <summary>
        /// The request is blocked inside copy maps, where a tip is shown instead. Otherwise a
        /// confirm dialog, whose text depends on type, sends RequestPetRemove with that type and
        /// the selected pet's id.
        /// </summary>
        public void OnClickMore(int type)
        {
            // 在副本判断
            if (SingleInstance<SceneManager>.instance.CurSceneType == Map_Type.Copy_Map)
            {
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010085));
            }
            else
            {
                if (selectPetInfo != null)
                {
                    UITipsPanel.DoSimple(Helper.GetLanguage(50010086) + (type == 1 ? Helper.GetLanguage(50010087) : Helper.GetLanguage(50010088)) + "?", true, delegate (bool b)
                    {
                        BaseManager<PetManager>.Instance.RequestPetRemove(type, selectPetInfo.petId);
                    }, null, false);
                }
            }
        }

        /// <summary>
        /// Asks PetManager for a wash of the selected pet's aptitude.
        /// </summary>
        public void OnClickResetAptitude()
        {
            if (selectPetInfo != null)
            {
                BaseManager<PetManager>.Instance.RequestPetResetAptitude(selectPetInfo.petId);
            }
        }

        /// <summary>
        /// Asks PetManager to save the pending wash result of the selected pet.
        /// </summary>
        public void OnClickResetAptitudeSave()
        {
            if (selectPetInfo != null)
            {
                BaseManager<PetManager>.Instance.RequestPetResetAptitudeSave(selectPetInfo.petId);
            }
        }

        /// <summary>
        /// Hides this panel before opening the recruit panel.
        /// </summary>
        public void OnClickGetPet()
        {
            this.HideSelf();
            UIManager.Instance.ShowUI("ui_pet_recruit_panel");
        }

        public void OnClickRename()
        {
            if (selectPetInfo != null)
            {
                // The rename panel gets only the petId; a successful rename comes back through
                // Goods_NameChange, which rebuilds the list.
                UIManager.Instance.ShowUI("ui_pet_rename_panel", selectPetInfo.petId);
            }
        }

        public GameObject playerRawBook;

        /// <summary>
        /// A template toggle that stays inside gridLayoutBook while hidden; UpdateBookQuality
        /// clones it once per def.
        /// </summary>
        public Toggle gridBookItem;
        public Text textPetBookName;
        public Image imagePetBookQuality;
        public GameObject modelPetBookPos;
        public Text textPetBookDesc;
        public UIPetAptitudeVerticalLayout aptitudeVerticalBook;
        public UIPetSkillGridLayout skillGridLayoutBook;

        /// <summary>
        /// The toggle at index i selects quality i + 1.
        /// </summary>
        private Toggle[] toggleQualitys;
        /// <summary>
        /// The def shown in the book; PreShow uses it to rebuild the book model after OnHide
        /// returned it.
        /// </summary>
        private PetDef currentPetDef;

        private void OnInitPetBook()
        {
            // Without the true flag, only active quality toggles are collected.
            this.toggleQualitys = this.toggleGroupQuality.GetComponentsInChildren<Toggle>();
            for (int i = 0; i < toggleQualitys.Length; ++i)
            {
                int tempI = i;
                this.toggleQualitys[i].onValueChanged.AddListener(
                    delegate (bool value)
                    {
                        if (value)
                        {
                            // Quality values start at 1, while toggle indices start at 0.
                            this.UpdateBookQuality(tempI + 1);
                        }
                    });

                if (i == 0)
                {
                    this.toggleQualitys[i].isOn = true;
                    this.toggleQualitys[i].onValueChanged.Invoke(true);
                }
            }
        }

        void OnDragPlayerBook(GameObject arg1, Vector2 arg2)
        {
            if (this.petBookModel != null)
            {
                this.petBookModel.transform.Rotate(Vector3.up, -arg2.x * this.rotateSpeed);
            }
        }

        /// <summary>
        /// Keeps only the defs whose quality matches, destroys the clones from the last run while
        /// keeping the template, and creates one clone per def. Turning the first clone on shows
        /// that def through OnPetChange; with no matching defs, the previous book entry stays.
        /// </summary>
        private void UpdateBookQuality(int quality)
        {
            var allData = SingleInstance<PetDefManager>.Instance.data;
            List<PetDef> datas = new List<PetDef>();
            foreach (var item in allData.Values)
            {
                if (item.m_quality == quality)
                {
                    datas.Add(item);
                }
            }

            // 清除之前创建的
            foreach (var child in this.gridLayoutBook.GetComponentsInChildren<Toggle>())
            {
                // The template is found by instance id and hidden rather than destroyed, so it can
                // be cloned again.
                if (child.GetInstanceID() == gridBookItem.GetInstanceID())
                {
                    this.gridBookItem.gameObject.SetActive(false);
                }
                else
                {
                    Destroy(child.gameObject);
                }
            }

            for (int i = 0; i < datas.Count; ++i)
            {
                // Declared inside the loop, so each clone's listener keeps its own def.
                var def = datas[i];

                var children = Instantiate(gridBookItem);
                Helper.AddChild(gridLayoutBook.transform, children.transform);

                var imageIcon = children.transform.Find("ImageIcon").GetComponent<Image>();

                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(def.m_iconName, delegate (Sprite _sprite)
                {
                    imageIcon.sprite = _sprite;
                }, true);
                children.gameObject.SetActive(true);

                children.onValueChanged.AddListener((bool value) =>
                {
                    if (value)
                    {
                        OnPetChange(def);
                    }
                });

                if (i == 0)
                {
                    children.isOn = true;
                }
            }
        }

        /// <summary>
        /// Shows a def in the book. The model is swapped with the same rules as in OnChangePet,
        /// every aptitude type is filled at its maximum, and the skill ids come from the comma list
        /// in m_tujianSkill.
        /// </summary>
        private void OnPetChange(PetDef def)
        {
            this.currentPetDef = def;

            this.textPetBookName.text = def.m_name;
            this.textPetBookDesc.text = def.m_desc;

            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(BaseManager<PetManager>.Instance.GetPetQualityImage(def.m_quality), delegate (Sprite _sprite)
            {
                this.imagePetBookQuality.sprite = _sprite;
            }, true);

            if (this.petBookModel == null || petBookModel.name != def.m_modeName)
            {
                if (this.petBookModel != null)
                {
                    BaseManager<PetAPI>.Instance.RecoverPet(this.petBookModel);
                    this.petBookModel = null;
                }

                this.petBookModel = BaseManager<PetAPI>.Instance.GetPet(def.m_modeName);
                var followSelf = petBookModel.transform.Find(def.m_followSelfModeName);
                if (followSelf != null)
                {
                    followSelf.gameObject.SetActive(false);
                }

                Helper.ChangeRenderLayer(petBookModel.transform, GameDefine.LayerDefine.UIModelLayer);
                this.petBookModel.SetActive(true);
                Helper.AddChild(this.modelPetBookPos.transform, petBookModel.transform);
                modelPetBookPos.transform.localPosition = BaseManager<PetManager>.Instance.Vector3_Position_Model;
                modelPetBookPos.transform.localEulerAngles = BaseManager<PetManager>.Instance.Vector3_Rotation_Model;
            }

            var aptitudes = new List<PetAptitude>();
            // Builds one entry per value of PetAptitudeType, in the enum's order.
            foreach (var item in Enum.GetValues(typeof(PetAptitudeType)))
            {
                aptitudes.Add(CreatePetAptitude((PetAptitudeType)item, def));
            }
            this.aptitudeVerticalBook.UpdateUI(aptitudes);

            List<int> skillIds = new List<int>();
            string skillDefIds = def.m_tujianSkill;
            
            var skillIdsStr = skillDefIds.Split(',');
            foreach(var skillIdStr in skillIdsStr)
            {
                int skillId;
                // An entry that fails to parse, or that is -1, is logged but still added; a failed
                // parse adds 0.
                if (!int.TryParse(skillIdStr, out skillId) || skillId == -1)
                {
                    Debug.Log("图鉴技能ID出错 " + skillDefIds);
                }
                skillIds.Add(skillId);
            }

            // The first list passed to Init is empty, and the parsed ids go in the second.
            this.skillGridLayoutBook.Init(new List<int>(), skillIds, null);
        }

        /// <summary>
        /// Builds an aptitude whose value equals its maximum. The grow-up type uses m_grow_up, and
        /// any type without a case keeps the default maxValue.
        /// </summary>
        private PetAptitude CreatePetAptitude(PetAptitudeType type, PetDef def)
        {
            PetAptitude aptitude = new PetAptitude();
            aptitude.type = type;
            if (type == PetAptitudeType.Aptitude_Grow_Up)
            {
                aptitude.maxValue = def.m_grow_up;
                aptitude.value = def.m_grow_up;
            }
            else
            {
                switch (type)
                {
                    case PetAptitudeType.Aptitude_Hp:
                        aptitude.maxValue = def.m_hp;
                        break;

                    case PetAptitudeType.Aptitude_Phy_Attack:
                        aptitude.maxValue = def.m_phy_attack;
                        break;

                    case PetAptitudeType.Aptitude_Magic_Attack:
                        aptitude.maxValue = def.m_magic_attack;
                        break;

                    case PetAptitudeType.Aptitude_Phy_Defense:
                        aptitude.maxValue = def.m_phy_defense;
                        break;

                    case PetAptitudeType.Aptitude_Magic_Defense:
                        aptitude.maxValue = def.m_magic_defense;
                        break;

                    default:
                        break;
                }

                aptitude.value = aptitude.maxValue;
            }

            return aptitude;
        }

        [Header("宠物图鉴")]
        public ToggleGroup toggleGroupQuality;
        /// <summary>
        /// Parent of the book toggles that UpdateBookQuality clears and fills.
        /// </summary>
        public GridLayoutGroup gridLayoutBook;
    }
}
