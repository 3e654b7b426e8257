/*
 * Popup for the activity whose small type is passed to PreShow. It lists that activity's child
 * details in one vertical group and its winning records in another. PreShow draws both from
 * VipManager's cached data and then requests a fresh copy of the activity. An update event redraws
 * the child list when its small type matches the child's small type, which OnResponseChild stores.
 * It redraws the records when the update's small type matches the parent's small type.
 */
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
	public class UIOperateActivityPanelTips2 : UIBase
	{
		public VerticalLayoutGroup verticalLayoutGroup;

		public ItemInfoType4TipsItem verticalItem;

		public VerticalLayoutGroup verticalLayoutGroup2;

		public GameObject verticalItem2;

		/// <summary>
		/// Small type of the child activity, learned in OnResponseChild; it stays 0 until the first
		/// PreShow.
		/// </summary>
		private int currentSmallType;

		private int smallType;

		private System.Action<OperateActivity> onListUpdateOne;

		public override void OnLoaded()
		{
			base.OnLoaded();


			// Kept in onListUpdateOne so that OnDestroy removes it.
			SingleInstance<GameEventManager>.Instance.AddEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, onListUpdateOne = (operateActivity) =>
			{
				// The child match is tested first, so when both small types are equal only the
				// child list is redrawn.
				if (operateActivity.smallType == currentSmallType)
				{
					OnResponseChild();
				}else if(operateActivity.smallType == smallType)
				{
					OnResponseWinningRecord();
				}
			});
		}

		private void OnDestroy()
		{
			SingleInstance<GameEventManager>.Instance.RemoveEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, onListUpdateOne);
		}

		private void OnResponseChild()
		{
			// Looks up the child by the parent's small type with a second argument of 1, and
			// stores the child's own small type to match later events.
			OperateActivity dataAll = BaseManager<VipManager>.Instance.GetChildOperateActivityByType(smallType,1);

			currentSmallType = dataAll.smallType;

			List<OperateActivityDetail> defList = dataAll.activityList;

			// Rows are cleared and then rebuilt from the current detail list on every call.
			foreach (ItemInfoType4TipsItem child in verticalLayoutGroup.GetComponentsInChildren<ItemInfoType4TipsItem>())
			{
				GameObject.Destroy(child.gameObject);
			}

			foreach (OperateActivityDetail def in defList)
			{
				ItemInfoType4TipsItem item = GameObject.Instantiate(verticalItem);
				item.transform.SetParent(verticalLayoutGroup.transform);
				item.transform.localScale = Vector3.one;
				item.gameObject.SetActive(true);
				item.UpdateUI(def);
			}
		}

		private void OnResponseWinningRecord()
		{
			OperateActivity operateActivity = BaseManager<VipManager>.Instance.GetOperateActivityByType(smallType);


			// Old record rows are found by their Image component, so each record prefab needs one.
			foreach (Image child in verticalLayoutGroup2.GetComponentsInChildren<Image>())
			{
				GameObject.Destroy(child.gameObject);
			}

			foreach (WinningRecord def in operateActivity.winningRecordList)
			{
				GameObject item = GameObject.Instantiate(verticalItem2);
				item.transform.SetParent(verticalLayoutGroup2.transform);
				item.transform.localScale = Vector3.one;
				item.gameObject.SetActive(true);

				Text itemText = item.transform.Find("Text").GetComponent<Text>();
				GoodsDef template = SingleInstance<GoodsDefManager>.Instance.GetDataByID(def.modelId);
				string qualityColor = Game.ItemBagPack.GetItemQualityColorStr(template.m_quality);
				// The language text is formatted with the record holder's name and the item name.
				// The item name is wrapped in a rich-text color tag, with '#' placed before the
				// quality color string.
				itemText.text = string.Format(Helper.GetLanguage(50010076), def.name, string.Format("<color=#{0}>", qualityColor) + template.m_name + "</color>");
			}
		}

		public override void PreShow(UIBase _pre_ui, params object[] _args)
		{
			// _args[0] must be a boxed int small type.
			smallType = (int)_args[0];
			OnResponseChild();
			OnResponseWinningRecord();
			//发起协议  请求
			BaseManager<VipManager>.Instance.ReqOperateActivityOne(smallType);
		}
	}
}
