/*
 * Shows the temporary bag as a fixed grid of existing BagPackChildItem cells and refreshes them
 * whenever BackPackUI_UpdateItem is raised. The static CheckBagPackTemp can be called from
 * anywhere: it opens or hides this panel according to whether the temporary bag holds items, and
 * raises BackPackUI_BackTemp_Toggle with the same result. Closing happens through the close button
 * or a click on the panel itself.
 */
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Game;
using Util;
using Util.SingleInstance;

namespace UI
{
		public class UIBagTempPanel : UIBase
		{
				[Header("临时背包")]
				[SerializeField] private GridLayoutGroup gridLayout; 
				[SerializeField] private Button button_getAll;
				[SerializeField] private Text textTitleSize;
				[SerializeField] private Button button_close;
				private int curBackpackType;
				
				/// <summary>
				/// When items exist and isAutoOpen is false, the panel is not opened, but the
				/// toggle event still reports true.
				/// </summary>
				public static void CheckBagPackTemp(bool isAutoOpen)
				{
						//临时背包
						var itemList = ItemBagPack.Instance.GetItemIdList(ProtoMessage.Bag_Type.Bag_Temp, 0);
						if (itemList.Count > 0)
						{
								if (isAutoOpen) 
								{
										UIManager.Instance.ShowUI("ui_bag_temp_panel");
								}
								SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.BackPackUI_BackTemp_Toggle, true);
						}
						else
						{
								UIManager.Instance.HideUI("ui_bag_temp_panel", false);
								SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.BackPackUI_BackTemp_Toggle, false);
						}
				}

				public override void OnLoaded()
				{
						base.OnLoaded();
						button_close.onClick.AddListener(() => { HideSelf(); });
						button_getAll.onClick.AddListener(() =>
						{
								ItemBagPack.Instance.RequestMoveTempToBag();
						});
						// A click anywhere on the panel's own object closes it.
						AddEventTrigger(gameObject, EventTriggerType.PointerClick, (args) => { HideSelf(); });
						SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateGridItem);
				}

				public override void PreShow(UIBase _pre_ui, params object[] _args)
				{
						base.PreShow(_pre_ui,_args);

						UpdateGridItem();
				}

				private void UpdateGridItem()
				{
						List<long> itemIdList = ItemBagPack.Instance.GetItemIdList(ProtoMessage.Bag_Type.Bag_Temp, curBackpackType);
						// The number of cells comes from the grid's existing children; IDs beyond
						// that count are not shown.
						BagPackChildItem[] items = gridLayout.GetComponentsInChildren<BagPackChildItem>();
						for (int i = 0; i < items.Length; i++)
						{
								if (itemIdList.Count > i)
								{
										items[i].UpdateUI(itemIdList[i]);
								}
								else
								{
										// An ID of 0 is passed to clear cells that have no item.
										items[i].UpdateUI(0);
								}
						}

						textTitleSize.text = "（" + itemIdList.Count + "/12）";
				}
				
		}
}
