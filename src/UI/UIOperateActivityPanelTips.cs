/*
 * Popup for one operate activity detail. PreShow receives the detail and its small type, and
 * remembers the detail's model id. UpdateUI then fills the title, the claim button state and the
 * reward grid. A click anywhere on the panel hides it, and the button requests the package for the
 * shown model id. While the panel is shown, update events for the same small type replace the
 * detail with the entry that has the same model id, and the panel is redrawn.
 */
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Game;
using UI;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using ProtoMessage;

namespace UI
{
	public class UIOperateActivityPanelTips :UIBase
	{
		public Text textTitle;
		public GridLayoutGroup gridLayoutGroup;
		public GoodsChildItem goodsChildItem;
		public Button button;

		/// <summary>
		/// Read by the button at click time and replaced by update events.
		/// </summary>
		private OperateActivityDetail operateActivityDetail;

		private int currentSmallType;
		/// <summary>
		/// Fixed at PreShow so that update events can find the same entry after
		/// operateActivityDetail has been replaced.
		/// </summary>
		private int currentModelID;

		private System.Action<OperateActivity> onListUpdateOne;

		public override void OnLoaded()
		{
			base.OnLoaded();

			UIBase.AddEventTrigger(this.gameObject, UnityEngine.EventSystems.EventTriggerType.PointerClick, (arg0) => {
				HideSelf();
			});

			button.onClick.AddListener(delegate { BaseManager<VipManager>.Instance.ReqOperateActivityPackage(operateActivityDetail.modelID); });
			// Kept in onListUpdateOne so that OnDestroy removes it.
			SingleInstance<GameEventManager>.Instance.AddEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, onListUpdateOne = (operateActivity) =>
			{
				// Only updates for the same small type and model id replace the shown detail, and only
				// while shown: a hidden panel's button text is not found, and PreShow fills it anew.
				if(IsShow && operateActivity.smallType == currentSmallType)
				{
					foreach (OperateActivityDetail detail in operateActivity.activityList)
					{
						if (detail.modelID == currentModelID)
						{
							operateActivityDetail = detail;
							UpdateUI();
						}
					}
				}
			});
		}

		private void OnDestroy()
		{
			SingleInstance<GameEventManager>.Instance.RemoveEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, onListUpdateOne);
		}

		private void UpdateUI()
		{
			OperateActivityDetail def = operateActivityDetail;

			// The other field must have at least two comma-separated parts; the second part (index
			// 1) fills the title format.
			textTitle.text = string.Format(Helper.GetLanguage(50010594),def.other.Split(',')[1]);
			// Statuses 1 and 3 disable the button and 2 enables it. Any other value leaves the
			// text and interactable state from the previous call.
			switch (operateActivityDetail.status)
			{
				case 1:
					button.GetComponentInChildren<Text>().text = Helper.GetLanguage(50010595);
					button.interactable = false;
					break;
				case 2:
					button.GetComponentInChildren<Text>().text = Helper.GetLanguage(50010071);
					button.interactable = true;
					break;
				case 3:
					button.GetComponentInChildren<Text>().text = Helper.GetLanguage(50010069);
					button.interactable = false;
					break;
				default:
					break;
			}

			// Reward entries are separated by ';'. Each entry is comma-separated, with index 1 the
			// model id and index 2 the count text. For example, "x,101,5;x,202,1" gives two items:
			// 101 with "5" and 202 with "1".
			string[] goodsIdCounts = def.reward.Split(';');

			//礼物
			foreach (GoodsChildItem child in gridLayoutGroup.GetComponentsInChildren<GoodsChildItem>())
			{
				GameObject.Destroy(child.gameObject);
			}

			for (int i = 0; i < goodsIdCounts.Length; i++)
			{
				GoodsChildItem item = GameObject.Instantiate(goodsChildItem);
				item.transform.SetParent(gridLayoutGroup.transform);
				item.transform.localScale = Vector3.one;
				item.gameObject.SetActive(true);
				string[] idCounts = goodsIdCounts[i].Split(',');
				int modelId;
				// If the id does not parse, modelId stays 0 and is still looked up and passed on.
				int.TryParse(idCounts[1], out modelId);
				GoodsDef d = SingleInstance<GoodsDefManager>.Instance.GetDataByID(modelId);
				item.GetComponent<GoodsChildItem>().UpdateUI(d, idCounts[2]);
				// modelId is declared inside the loop, so each click handler keeps its own item's
				// id.
				item.GetComponent<Button>().onClick.AddListener(() =>
				{
					UIItemSimpleTips.Show(modelId);
				});
			}
		}

		public override void PreShow(UIBase _pre_ui, params object[] _args)
		{
			base.PreShow(_pre_ui, _args);

			// _args[0] must be an OperateActivityDetail, and _args[1] must be a boxed int, because
			// the unboxing cast accepts nothing else.
			operateActivityDetail = _args[0] as OperateActivityDetail;
			currentSmallType = (int)_args[1];
			currentModelID = operateActivityDetail.modelID;

			UpdateUI();
		}
	}
}
