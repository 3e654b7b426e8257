/*
 * A pet lineup panel with fixed battle slots in one row and a reserve row rebuilt from a prefab,
 * both refreshed from PetManager by UpdateList on PreShow and on each battle-list event. Each item
 * stores its pet id, position and row, which a later click reuses as the source of a move.
 * Clicking works as a two-step selection held in selectUiPetItem: the first click marks a pet,
 * shows its delete button if it is in battle and dims all other occupied items, and a second click
 * on a different pet sends a move request between the two positions. While the battle list is
 * below BattleNum, clicking a reserve pet adds it to battle straight away instead.
 */
using UnityEngine;
using System.Collections.Generic;
using Util;
using Util.Resources;
using Util.SingleInstance;
using Game;
using ProtoMessage;
using UnityEngine.UI;

namespace UI
{
    public class UIPetLineupPanel : UIFrameWork.UIBase
    {
        public HorizontalLayoutGroup horizontalLayout, horizontalLayout2;
        public UIPetLineupPanelItem layout2Prefab;

        /// <summary>
        /// Battle-list size at which a reserve pet can no longer be added directly and clicks
        /// switch to select-and-move.
        /// </summary>
        const int BattleNum = 4;

        /// <summary>
        /// The first pet of a pending two-click move, or null when none is selected; PreShow and
        /// every completed or cancelled move reset it.
        /// </summary>
        UIPetLineupPanelItem selectUiPetItem;

        public override void OnLoaded()
        {
            base.OnLoaded();
            SingleInstance<Game.GameEventManager>.Instance.AddEvent(Game.GameEventEnum.Pet_BattleList, UpdateList);
        }

        public override void PreShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            selectUiPetItem = null;
            UpdateList();
        }

        private void UpdateList()
        {
            List<PetInfo> battleList = PetManager.Instance.GetPetList(PetManager.Instance.GetPetBattleList());
            List<PetInfo> prepareList = PetManager.Instance.GetPetList(PetManager.Instance.GetPetPrepareList());
            // The battle row keeps its existing items; pets fill them in order and the remaining
            // items become empty slots.
            UIPetLineupPanelItem[] uiPetItems = horizontalLayout.GetComponentsInChildren<UIPetLineupPanelItem>();
            for (int i = 0; i < uiPetItems.Length; i++)
            {
                if (i < battleList.Count)
                {
                    UpdateUIItem(i, battleList[i], true, uiPetItems[i]);
                }
                else
                {
                    UpdateUIItem(i, null, true, uiPetItems[i]);
                }
            }

            // The reserve row is cleared and one new item is made per reserve pet, so its length
            // always follows the prepare list.
            UIPetLineupPanelItem[] uis = horizontalLayout2.GetComponentsInChildren<UIPetLineupPanelItem>();
            foreach (var ui in uis)
            {
                Destroy(ui.gameObject);
            }
            for (int i = 0; i < prepareList.Count; i++)
            {
                PetInfo petInfo = prepareList[i];
                UIPetLineupPanelItem uiPetItem = Instantiate(layout2Prefab);
                Helper.AddChild(horizontalLayout2.transform, uiPetItem.transform);
                uiPetItem.gameObject.SetActive(true);
                UpdateUIItem(i, petInfo, false, uiPetItem);
            }
        }

        /// <summary>
        /// Stores index and row on the item so OnClickPet can build the move's source from the
        /// selected item later.
        /// </summary>
        public void UpdateUIItem(int index, PetInfo petInfo, bool isBattle, UIPetLineupPanelItem uiPetItem)
        {
            uiPetItem.index = index;
            uiPetItem.isBattle = isBattle;
            uiPetItem.imageMask.gameObject.SetActive(false);
            uiPetItem.buttonDel.gameObject.SetActive(false);

            // Battle items are reused across refreshes, so old click handlers must be removed
            // before new ones are attached.
            uiPetItem.buttonDel.GetComponent<Button>().onClick.RemoveAllListeners();
            uiPetItem.imageQuality.GetComponent<Button>().onClick.RemoveAllListeners();
            if (petInfo != null)
            {
                uiPetItem.petId = petInfo.petId;

                PetDef pet = SingleInstance<PetDefManager>.Instance.GetDataByID(petInfo.modelId);
                uiPetItem.imageIcon.gameObject.SetActive(true);
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(pet.m_iconName, _sprite => { uiPetItem.imageIcon.sprite = _sprite; }, true);
                if (isBattle)
                {
                    // Battle labels show a 1-based position, e.g. index 0 is shown as 1.
                    uiPetItem.text.text = string.Format(Helper.GetLanguage(50010078), index + 1);
                    uiPetItem.buttonDel.onClick.AddListener(() =>
                    {
                        selectUiPetItem = null;
                        PetManager.Instance.RequestPetBattleRemove(petInfo.petId);
                    });
                    uiPetItem.imageQuality.GetComponent<Button>().onClick.AddListener(() => { OnClickPet(index, petInfo, isBattle, uiPetItem); });
                }
                else
                {
                    uiPetItem.text.text = petInfo.level.ToString() + Helper.GetLanguage(50020002);
                    uiPetItem.imageQuality.GetComponent<Button>().onClick.AddListener(() => { OnClickPet(index, petInfo, isBattle, uiPetItem); });
                }
            }
            else
            {
                // A pet id of 0 marks an empty slot; it gets no click handler and ToggleOtherMask
                // never dims it.
                uiPetItem.petId = 0;
                uiPetItem.imageIcon.gameObject.SetActive(false);
                uiPetItem.text.text = Helper.GetLanguage(60000082);
            }
        }

        private void OnClickPet(int index, PetInfo petInfo, bool isBattle, UIPetLineupPanelItem uiPetItem)
        {
            // Capacity is read from PetManager's battle list, not from the number of filled UI
            // items.
            int count = PetManager.Instance.GetPetBattleList().Count;
            if (count >= BattleNum)
            {
                if (selectUiPetItem == null)
                {
                    if (isBattle)
                    {
                        uiPetItem.buttonDel.gameObject.SetActive(true);
                    }
                    ToggleOtherMask(petInfo.petId, true);
                    selectUiPetItem = uiPetItem;
                }
                else
                {
                    // A second click on the already selected pet only cancels the selection
                    // without sending a request.
                    if (selectUiPetItem.petId != petInfo.petId)
                    {
                        BattleMove from = new BattleMove();
                        from.petId = selectUiPetItem.petId;
                        from.pos = selectUiPetItem.index;
                        // Row codes in the move request are 1 for a battle slot and 2 for a
                        // reserve slot.
                        from.type = selectUiPetItem.isBattle ? 1 : 2;
                        BattleMove to = new BattleMove();
                        to.petId = petInfo.petId;
                        to.pos = index;
                        to.type = isBattle ? 1 : 2;
                        PetManager.Instance.RequestPetBattleMove(from, to);
                    }
                    uiPetItem.buttonDel.gameObject.SetActive(false);
                    ToggleOtherMask(petInfo.petId, false);
                    selectUiPetItem = null;
                }
            }
            else
            {
                // Below capacity a reserve pet is added directly, while a battle pet still goes
                // through select-and-move.
                if (!isBattle)
                {
                    PetManager.Instance.RequestPetBattleAdd(petInfo.petId);
                    selectUiPetItem = null;
                }
                else
                {
                    if (selectUiPetItem == null)
                    {
                        uiPetItem.buttonDel.gameObject.SetActive(true);
                        ToggleOtherMask(petInfo.petId, true);
                        selectUiPetItem = uiPetItem;
                    }
                    else
                    {
                        if (selectUiPetItem.petId != petInfo.petId)
                        {
                            BattleMove from = new BattleMove();
                            from.petId = selectUiPetItem.petId;
                            from.pos = selectUiPetItem.index;
                            from.type = selectUiPetItem.isBattle ? 1 : 2;
                            BattleMove to = new BattleMove();
                            to.petId = petInfo.petId;
                            to.pos = index;
                            to.type = isBattle ? 1 : 2;
                            PetManager.Instance.RequestPetBattleMove(from, to);
                        }
                        uiPetItem.buttonDel.gameObject.SetActive(false);
                        ToggleOtherMask(petInfo.petId, false);
                        selectUiPetItem = null;
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides the dark mask on every occupied item in both rows except the one holding
        /// petId, so the selected pet stays undimmed.
        /// </summary>
        private void ToggleOtherMask(long petId, bool isShowMask)
        {
            UIPetLineupPanelItem[] ops1 = horizontalLayout.GetComponentsInChildren<UIPetLineupPanelItem>();
            // 黑幕
            foreach (var op in ops1)
            {
                if (op.petId != 0 && op.petId != petId)
                {
                    op.imageMask.gameObject.SetActive(isShowMask);
                }
            }
            UIPetLineupPanelItem[] ops2 = horizontalLayout2.GetComponentsInChildren<UIPetLineupPanelItem>();
            // 黑幕
            foreach (var op in ops2)
            {
                if (op.petId != 0 && op.petId != petId)
                {
                    op.imageMask.gameObject.SetActive(isShowMask);
                }
            }
        }
    }
}
