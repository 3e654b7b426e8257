/*
 * Shows an equipment tooltip and, depending on the caller code in the first argument, a second
 * tooltip for the item already equipped in the same slot. PreShow stores the caller code, the item
 * and an optional flag for hiding the extra button, then UpdatePanel chooses each tooltip's
 * display mode and position. The comparison tooltip is cloned from the main one the first time it
 * is needed, then reused and only toggled on or off. Any press on the panel closes it, and hiding
 * it also hides the player equipment list panel, whose sorting order is kept in step through an
 * event.
 */
using Game;
using ProtoMessage;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.EventSystems;
using Util.SingleInstance;

namespace UI
{
    public class UIEquipTips2Panel : UIBase
    {
        public UIEquipTipsItem mainEquipTipsItem;
        /// <summary>
        /// Comparison tooltip; it stays null until UpdatePanel first clones it.
        /// </summary>
        private UIEquipTipsItem otherEquipTipsItem;
        private Item curItem;
        /// <summary>
        /// Caller code from PreShow; UpdatePanel branches on the values 0 to 4.
        /// </summary>
        private int where = 0;

        private bool isHideMoreButton = false;

        public override void OnLoaded()
        {
            base.OnLoaded();

            // Any press closes the panel. For codes 1, 3 and 4 the press is also passed on: a new
            // raycast is made, and a click is sent to whichever of the first two hits is not the
            // object the press landed on, so the control under the tooltip still responds.
            UIBase.AddEventTrigger(this.gameObject, EventTriggerType.PointerDown, args =>
            {
                HideSelf();
                if (where == 1 || where == 3 || where == 4)
                {
                    PointerEventData eventD = args as PointerEventData;
                    List<RaycastResult> raycastResults = new List<RaycastResult>();
                    UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventD, raycastResults);
                    GameObject obj = eventD.pointerCurrentRaycast.gameObject;
                    for (int i = 0; i < raycastResults.Count && i < 2; ++i)
                    {
                        if (obj != raycastResults[i].gameObject)
                        {
                            ExecuteEvents.Execute(raycastResults[i].gameObject, eventD, ExecuteEvents.pointerClickHandler);
                        }
                    }
                }
            });
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            // The equipment list panel is tied to this tooltip and closes with it.
            UIManager.Instance.HideUI("ui_player_equip_list_panel");
        }

        /// <summary>
        /// 0 其他界面  1背包  2角色 3物品信息
        /// </summary>
        /// <param name="_pre_ui"></param>
        /// <param name="_args"></param>
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            where = (int)_args[0];
            curItem = _args[1] as Item;
			// The third argument is optional; without it the flag is reset to false, so a value
			// from an earlier opening does not carry over.
			if (_args.Length > 2)
			{
                isHideMoreButton = (bool)_args[2];
            }
            else
			{
                isHideMoreButton = false;
            }
            UpdatePanel();
        }

        public override void OnSortingOrderChange(int _newOrder)
        {
            base.OnSortingOrderChange(_newOrder);
            int newOrder = _newOrder;
            // Passes the new order on with the equipment list panel's name, so that panel can sort
            // itself relative to this one.
            GameEventManager.Instance.OnEvent(GameEventEnum.SortingOrderChange, newOrder, "ui_player_equip_list_panel");
        }

        private void UpdatePanel()
        {
            // The item equipped in the slot matching curItem's sub type, or null when that slot is
            // empty.
            Item checkItem = EquipSlotManager.Instance.GetEquip(curItem.m_defInfo.m_subType);

            // The main tooltip's position is reset here because codes 3 and 4 move it.
            mainEquipTipsItem.GetComponent<RectTransform>().anchoredPosition = new Vector2(-104, -110);

            if (where == 0)
            {
                if (checkItem != null)
                {
                    // The clone goes directly left of the main tooltip: with the main tooltip at x
                    // 0 and width 400, it sits at x -400.
                    if (otherEquipTipsItem == null)
                    {
                        Vector3 lastMainPos = mainEquipTipsItem.transform.localPosition;
                        Vector2 lastMainSize = mainEquipTipsItem.GetComponent<RectTransform>().sizeDelta;

                        otherEquipTipsItem = GameObject.Instantiate(mainEquipTipsItem);
                        otherEquipTipsItem.transform.SetParent(mainEquipTipsItem.transform.parent);
                        otherEquipTipsItem.transform.localScale = Vector3.one;
                        otherEquipTipsItem.transform.localPosition = new Vector3(lastMainPos.x - lastMainSize.x, lastMainPos.y, lastMainPos.z);
                        otherEquipTipsItem.name = "otherEquipTipsItem";
                    }

                    // Mode 1 is used when the new item's fight score is higher than the equipped
                    // item's; equal or lower scores use mode 2.
                    if (ItemBagPack.CalculateFightByItem(checkItem) < ItemBagPack.CalculateFightByItem(curItem))
                    {
                        mainEquipTipsItem.UpdateUI(curItem, 1, isHideMoreButton);
                    }
                    else
                    {
                        mainEquipTipsItem.UpdateUI(curItem, 2, isHideMoreButton);
                    }
                    mainEquipTipsItem.SetFunctionButtonEnable(true);

                    otherEquipTipsItem.UpdateUI(checkItem, 0, isHideMoreButton);
                    otherEquipTipsItem.gameObject.SetActive(true);
                }
                else
                {
                    mainEquipTipsItem.UpdateUI(curItem, 2, isHideMoreButton);
                    mainEquipTipsItem.SetFunctionButtonEnable(true);

                    if (otherEquipTipsItem != null)
                    {
                        otherEquipTipsItem.gameObject.SetActive(false);
                    }
                }
            }
            else if (where == 1)
            {
                mainEquipTipsItem.SetFunctionButtonEnable(true);
                if (otherEquipTipsItem != null)
                {
                    otherEquipTipsItem.gameObject.SetActive(false);
                }

                // Code 1 shows the item alone, in mode 0.
                mainEquipTipsItem.UpdateUI(curItem, 0, isHideMoreButton);
            }
            else if (where == 2)
            {
                if (checkItem != null)
                {
                    if (otherEquipTipsItem == null)
                    {
                        Vector3 lastMainPos = mainEquipTipsItem.transform.localPosition;
                        Vector2 lastMainSize = mainEquipTipsItem.GetComponent<RectTransform>().sizeDelta;

                        otherEquipTipsItem = GameObject.Instantiate(mainEquipTipsItem);
                        otherEquipTipsItem.transform.SetParent(mainEquipTipsItem.transform.parent);
                        otherEquipTipsItem.transform.localScale = Vector3.one;
                        otherEquipTipsItem.transform.localPosition = new Vector3(lastMainPos.x - lastMainSize.x, lastMainPos.y, lastMainPos.z);
                        otherEquipTipsItem.name = "otherEquipTipsItem";
                    }

                    otherEquipTipsItem.UpdateUI(checkItem, 0, isHideMoreButton);
                    otherEquipTipsItem.gameObject.SetActive(true);

                    // With a comparison shown, code 2 disables the main tooltip's function
                    // buttons; only its empty-slot branch enables them.
                    mainEquipTipsItem.SetFunctionButtonEnable(false);
                    if (ItemBagPack.CalculateFightByItem(checkItem) < ItemBagPack.CalculateFightByItem(curItem))
                    {
                        mainEquipTipsItem.UpdateUI(curItem, 1, isHideMoreButton);
                    }
                    else
                    {
                        mainEquipTipsItem.UpdateUI(curItem, 3, isHideMoreButton);
                    }
                }
                else
                {
                    mainEquipTipsItem.UpdateUI(curItem, 3, isHideMoreButton);
                    mainEquipTipsItem.SetFunctionButtonEnable(true);

                    if (otherEquipTipsItem != null)
                    {
                        otherEquipTipsItem.gameObject.SetActive(false);
                    }
                }
            }
            else if (where == 3)
            {
                // Codes 3 and 4 show the item alone, in modes 4 and 5, placed 200 units right or
                // left of centre.
                mainEquipTipsItem.UpdateUI(curItem, 4, isHideMoreButton);
                mainEquipTipsItem.GetComponent<RectTransform>().anchoredPosition = new Vector2(200, -110);
                mainEquipTipsItem.SetFunctionButtonEnable(true);
                // The return skips only the hiding of a clone that was never created.
                if (otherEquipTipsItem == null)
                    return;
                otherEquipTipsItem.gameObject.SetActive(false);
            }
            else if (where == 4)
            {
                mainEquipTipsItem.UpdateUI(curItem, 5, isHideMoreButton);
                mainEquipTipsItem.GetComponent<RectTransform>().anchoredPosition = new Vector2(-200, -110);
                mainEquipTipsItem.SetFunctionButtonEnable(true);
                if (otherEquipTipsItem == null)
                    return;
                otherEquipTipsItem.gameObject.SetActive(false);
            }
        }
    }
}
