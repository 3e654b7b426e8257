/*
 * Shows a side list of toggles, one per operate activity of main type 2, and a content area with a
 * banner and one of several item panels. The toggles are sorted by each activity's smallest
 * nonzero detail priority. PreShow reads an optional small type to preselect, and UpdateToggles
 * then rebuilds the toggles. Selecting a toggle fills the banner, records smallType and calls
 * UpdateItemPanel. While the panel is shown, a whole-list event rebuilds the toggles. A
 * single-activity update re-sorts activityList and refreshes the banner and item panel only when
 * it matches the selected small type. activityList, smallType and toggleIndex are shared by the
 * event handlers and the toggle callbacks.
 */
using System;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Game;
using UI;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using Util.Resources;
using ProtoMessage;
using System.Collections.Generic;

namespace UI
{
	public class UIOperateActivityPanel : UIBase
	{
		public VerticalLayoutGroup verticalLayoutGroup;
		public Toggle toggleItem;

		/// <summary>
		/// Pairs a uiType with the GameObject that displays it. UpdateItemPanel activates and
		/// updates every entry whose uiType matches and hides every other entry.
		/// </summary>
		[Serializable]
		public class ItemInfo
		{
			public int uiType;
			public GameObject itemInfo;
		}

		public ItemInfo [] itemInfos;

		public Image bannerBG;
		public Text textBannerInfo;
		public Text textBannerMyInfo;
		public Button buttonBanner;

		/// <summary>
		/// Sorted list from VipManager. Toggle callbacks look entries up here when they are
		/// clicked, so replacing it in the update handler changes what later clicks show.
		/// </summary>
		private List<OperateActivity> activityList;

		/// <summary>
		/// Position in activityList of the toggle to turn on during a rebuild. PreShow resets it to
		/// 0, a click sets it to the clicked position, and the index matching openSmallType
		/// overrides it during UpdateToggles.
		/// </summary>
		private int toggleIndex;

		/// <summary>
		/// Small type of the selected toggle's activity, set by the toggle callback and compared by
		/// the update handler. It is 0 until a toggle has been selected.
		/// </summary>
		private int smallType;

		/// <summary>
		/// Small type the caller asked to open with. It is 0 when no argument is given, or when the
		/// argument does not parse, because TryParse writes 0 on failure.
		/// </summary>
		private int openSmallType;

		/// <summary>
		/// The update-one handler is added once at load; the list handler only while the panel is shown.
		/// </summary>
		public override void OnLoaded()
		{
			base.OnLoaded();
			SingleInstance<GameEventManager>.Instance.AddEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, (operateActivity) =>
			{
				// Updates with an empty detail list are ignored, since index 0 is read just below.
				if (operateActivity.activityList.Count > 0)
				{
					OperateActivityDetail def = operateActivity.activityList[0];
					if (def != null && operateActivity.mainType == 2)
					{
						// The list is refetched and re-sorted exactly as in UpdateToggles, but the
						// toggles themselves are not rebuilt. Their labels and order stay as
						// built, while their callbacks find the new entries by small type.
						activityList = BaseManager<VipManager>.Instance.GetOperateActivityList(2);
						// Each activity's sort key is the smallest nonzero priority among its
						// details, and zeros are skipped. For example, priorities {0, 5, 3} give
						// 3, while {0} gives int.MaxValue, so that activity sorts last.
						activityList.Sort((OperateActivity a, OperateActivity b) =>
						{
							int aPriority = int.MaxValue;
							int bPriority = int.MaxValue;
							foreach (OperateActivityDetail detail in a.activityList)
							{
								if (aPriority > detail.priority && detail.priority != 0)
								{
									aPriority = detail.priority;
								}
							}
							foreach (OperateActivityDetail detail in b.activityList)
							{
								if (bPriority > detail.priority && detail.priority != 0)
								{
									bPriority = detail.priority;
								}
							}
							// A negative result puts a first. For example, keys 3 and 7 give -4,
							// so a precedes b.
							return aPriority - bPriority;
						});

						// The banner follows only updates for the small type currently selected.
						if (smallType == operateActivity.smallType)
						{
							SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(def.banner_icon, (_sprite) => { bannerBG.sprite = _sprite; });
							// The configured text holds literal backslash-n pairs, and Replace
							// turns them into real line breaks.
							textBannerInfo.text = def.banner_info.Replace("\\n", "\n");

							// There are three banner modes. With no my-info text, both the text
							// row and the button are hidden. Small type 9 shows a button labelled
							// with that text, which opens another panel and hides this one. Any
							// other small type shows the text formatted with the activity's value.
							if (string.IsNullOrEmpty(def.banner_myinfo))
							{
								textBannerMyInfo.transform.parent.gameObject.SetActive(false);
								buttonBanner.gameObject.SetActive(false);
							}
							else if (operateActivity.smallType == 9)
							{
								buttonBanner.gameObject.SetActive(true);
								textBannerMyInfo.transform.parent.gameObject.SetActive(false);

								buttonBanner.GetComponentInChildren<Text>().text = def.banner_myinfo;
								// Clearing the listeners first stops each refresh from stacking
								// another click handler on the shared button.
								buttonBanner.onClick.RemoveAllListeners();
								buttonBanner.onClick.AddListener(() => {
									UIManager.Instance.ShowUI("ui_fashionculture_phantom_panel", 1);
									HideSelf();
								});
							}
							else
							{
								buttonBanner.gameObject.SetActive(false);
								textBannerMyInfo.transform.parent.gameObject.SetActive(true);
								// banner_myinfo is used as a format string, and {0} receives
								// operateActivity.value.
								textBannerMyInfo.text = string.Format(def.banner_myinfo, operateActivity.value);
							}

							ClearMyInfoText(operateActivity.smallType);
						}

						// The item panel also refreshes when base_type starts with the selected
						// small type followed by "_0". For example, smallType 4 matches a
						// base_type of "4_01".
						if (operateActivity.smallType == smallType || def.base_type.StartsWith(smallType + "_0"))
						{
							UpdateItemPanel(operateActivity);
						}

						BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(ProtoMessage.TrackPointType.C_Operator_Activity);
					}
				}
			});
		}

		public override void PreShow(UIBase _pre_ui, params object[] _args)
		{
			base.PreShow(_pre_ui, _args);

			// Resets the selection to the first toggle, so only openSmallType can choose a
			// different one in the rebuild below.
			toggleIndex = 0;

			if(_args.Length > 0)
			{
				// The argument goes through ToString, so both an int and a numeric string are
				// accepted.
				int.TryParse(_args[0].ToString(), out openSmallType);
			}
			else
			{
				openSmallType = 0;
			}

			// Builds the toggles immediately; OnShow then subscribes for later list changes.
			UpdateToggles();
		}

		public override void OnShow(UIBase _pre_ui, params object[] _args)
		{
			base.OnShow(_pre_ui, _args);
			// A show of the panel already shown adds the handler once.
			SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.OperateActivity_List, UpdateToggles);
			SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.OperateActivity_List, UpdateToggles);
		}

		public override void OnHide(UIBase _next_ui)
		{
			base.OnHide(_next_ui);
			// Removing the handler here means a hidden panel does not rebuild on list events.
			SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.OperateActivity_List, UpdateToggles);
		}

		/// <summary>
		/// The panel is chosen by the first detail's uiType. Types 2 and 5 share ItemInfoType2,
		/// types 6 and 7 share SingleRechargeAward, and type 3 is also given this panel. A matched
		/// uiType with no case is activated without an update; an unmatched uiType leaves every
		/// panel hidden.
		/// </summary>
		private void UpdateItemPanel(OperateActivity operateActivity)
		{
			OperateActivityDetail defAll = operateActivity.activityList[0];
			foreach(var itemInfo in itemInfos)
			{
				if (itemInfo.uiType == defAll.uiType)
				{
					itemInfo.itemInfo.gameObject.SetActive(true);
					switch (defAll.uiType)
					{
						case 1:
							itemInfo.itemInfo.GetComponent<ItemInfoType1>().UpdateUI(operateActivity);
							break;
						case 2:
							itemInfo.itemInfo.GetComponent<ItemInfoType2>().UpdateUI(operateActivity);
							break;
						case 3:
							itemInfo.itemInfo.GetComponent<ItemInfoType3>().UpdateUI(operateActivity, this);
							break;
						case 4:
							itemInfo.itemInfo.GetComponent<ItemInfoType4>().UpdateUI(operateActivity);
							break;
						case 5:
							itemInfo.itemInfo.GetComponent<ItemInfoType2>().UpdateUI(operateActivity);
							break;
						case 6:
							itemInfo.itemInfo.GetComponent<SingleRechargeAward>().UpdateUI(operateActivity);
							break;
						case 7:
							itemInfo.itemInfo.GetComponent<SingleRechargeAward>().UpdateUI(operateActivity);
							break;
						case 8:
							itemInfo.itemInfo.GetComponent<DayPlayWithPanel>().UpdateUI(operateActivity);
							break;
						case 9:
							itemInfo.itemInfo.GetComponent<TimelimitAwardPanel>().UpdateUI(operateActivity);
							break;
						case 10:
							itemInfo.itemInfo.GetComponent<DropOutPanel>().UpdateUI(operateActivity);
							break;
						default:
							break;
					}
				}
				else
				{
					itemInfo.itemInfo.gameObject.SetActive(false);
				}
			}
		}

		private void UpdateToggles()
		{
			activityList = BaseManager<VipManager>.Instance.GetOperateActivityList(2);
			activityList.Sort((OperateActivity a, OperateActivity b) =>
			{
				int aPriority = int.MaxValue;
				int bPriority = int.MaxValue;
				foreach (OperateActivityDetail detail in a.activityList)
				{
					if (aPriority > detail.priority && detail.priority != 0)
					{
						aPriority = detail.priority;
					}
				}
				foreach (OperateActivityDetail detail in b.activityList)
				{
					if (bPriority > detail.priority && detail.priority != 0)
					{
						bPriority = detail.priority;
					}
				}
				return aPriority - bPriority;
			});

            // Old toggles are removed before new ones are instantiated, so this search finds only
            // the previous set.
            foreach (Toggle child in verticalLayoutGroup.GetComponentsInChildren<Toggle>())
            {
                GameObject.Destroy(child.gameObject);
            }

			AutoRedPointCheck autoRedPointCheck = GetComponent<AutoRedPointCheck>();
			// Every red point with this key prefix is dropped and then re-added per toggle, keyed
			// by small type, so removed activities lose their red points.
			autoRedPointCheck.ClearContainsKeyRed("OperateActivity_Toggle_");

			for(int i = 0; i < activityList.Count; i++)
			{
				OperateActivity operateActivity = activityList[i];
				List<OperateActivityDetail> defList = operateActivity.activityList;
				OperateActivityDetail def = defList[0];

				Toggle myToggle = GameObject.Instantiate(toggleItem);
				myToggle.transform.SetParent(verticalLayoutGroup.transform);
				myToggle.transform.localScale = Vector3.one;
				myToggle.gameObject.SetActive(true);

				// Each toggle instance must have a direct child named "RedPoint".
				GameObject redPoint = myToggle.transform.Find("RedPoint").gameObject;
				autoRedPointCheck.AddDynamicRed(redPoint, "OperateActivity_Toggle_" + operateActivity.smallType);

				myToggle.GetComponentInChildren<Text>().text = def.name;
				myToggle.GetComponentInChildren<UIShopType>().type = operateActivity.smallType;


				Toggle toggle = myToggle.GetComponentInChildren<Toggle>();
				// A copy of the loop variable is made because a for loop's variable is shared by
				// all closures. Capturing i itself would give every toggle activityList.Count.
				int tempI = i;

				if(openSmallType == operateActivity.smallType)
				{
					toggleIndex = tempI;
				}

				toggle.onValueChanged.AddListener((value) =>
				{
					if (value)
					{
						// The current entry for this small type is looked up in activityList at call
						// time; the captured one is used only when it is no longer listed.
						int currentIndex = activityList.FindIndex(a => a.smallType == operateActivity.smallType);
						OperateActivity operateActivityTemp = currentIndex >= 0 ? activityList[currentIndex] : operateActivity;
						OperateActivityDetail defCurrent = operateActivityTemp.activityList[0];

						SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(defCurrent.banner_icon, (_sprite) => { bannerBG.sprite = _sprite; });
						textBannerInfo.text = defCurrent.banner_info.Replace("\\n", "\n");

						if (string.IsNullOrEmpty(defCurrent.banner_myinfo))
						{
							textBannerMyInfo.transform.parent.gameObject.SetActive(false);
							buttonBanner.gameObject.SetActive(false);
						}
						else if (operateActivity.smallType == 9)
						{
							buttonBanner.gameObject.SetActive(true);
							textBannerMyInfo.transform.parent.gameObject.SetActive(false);

							buttonBanner.GetComponentInChildren<Text>().text = defCurrent.banner_myinfo;
							buttonBanner.onClick.RemoveAllListeners();
							buttonBanner.onClick.AddListener(() => {
								UIManager.Instance.ShowUI("ui_fashionculture_phantom_panel", 1);
								HideSelf();
							});
						}
						else
						{
							buttonBanner.gameObject.SetActive(false);
							textBannerMyInfo.transform.parent.gameObject.SetActive(true);
							textBannerMyInfo.text = string.Format(defCurrent.banner_myinfo, operateActivityTemp.value);
						}

						ClearMyInfoText(operateActivity.smallType);

						// Records the selection so that later rebuilds and update events follow
						// this toggle.
						toggleIndex = tempI;
						smallType = operateActivityTemp.smallType;
						UpdateItemPanel(operateActivityTemp);
					}
				});

				// This is dispatched once per toggle, from inside the loop.
				BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(ProtoMessage.TrackPointType.C_Operator_Activity);

				// Invoke makes sure the banner and item panel are filled even when setting isOn
				// fires no change event; when isOn does change, the handler runs from both lines.
				if (i == toggleIndex)
				{
					toggle.isOn = true;
					toggle.onValueChanged.Invoke(true);
				}
			}
		}

		/// <summary>
		/// Hides the my-info row for the three listed small types and leaves it as it is for every
		/// other type.
		/// </summary>
		public void ClearMyInfoText(int type)
		{
			if(type == (int)SmallActivityType.TimeLimitBoss || type == (int)SmallActivityType.TimeLimitRecharge || type == (int)SmallActivityType.LeapRecharge)
			{
				textBannerMyInfo.transform.parent.gameObject.SetActive(false);
			}
		}
	}
}
