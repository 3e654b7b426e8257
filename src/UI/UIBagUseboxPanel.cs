/*
 * Lets the player pick one reward from a choice box. OnShow takes the box Item from args[0] and
 * finds its BoxDef; if there is none, it hides and logs. UpdateShow rebuilds the cells from
 * m_reward, and clicking a cell records its goods ID and enables OK. OnClickUse then sends that
 * choice together with the box's item ID.
 */
using System;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Game;
using ProtoBuf;
using ProtoMessage;
using Util;
using Util.Network;
using Util.SingleInstance;

namespace UI
{
	public class UIBagUseboxPanel : UIBase
	{
		public RectTransform uiItemContainer;
		public GoodsChildItem uiItemPrefab;
		public Button buttonOk;

		private Item item; //箱子
		private int selectModelId;

		public override void OnShow(UIBase _pre_ui, params object[] _args)
		{
			base.PreShow(_pre_ui,_args);

			item = (Item) _args[0];

			// OK stays disabled until a cell is clicked, which means selectModelId is set.
			buttonOk.interactable = false;

			//箱子表
			var boxDef = SingleInstance<BoxDefManager>.instance.GetDataByID(item.m_defInfo.m_id);
			if (boxDef == null)
			{
				HideSelf();
				Debug.LogError("box表找不到 " + item.m_defInfo.m_id);
				return;
			}

			UpdateShow(boxDef);
		}

		private void UpdateShow(BoxDef boxDef)
		{
			selectModelId = 0;
			// Each ';' entry reads "career,goodsId,count".
			var dropGoodsArray = boxDef.m_reward.Split(';');

			var itemArray = uiItemContainer.GetComponentsInChildren<GoodsChildItem>();
			foreach (var cell in itemArray)
			{
				// Old cells are removed before the new list is built, so reopening does not
				// duplicate entries.
				Destroy(cell.gameObject);
			}

			for (int i = 0; i < dropGoodsArray.Length; i++)
			{
				var cellData = dropGoodsArray[i].Split(',');

				int career;
				int.TryParse(cellData[0],out career);
				// Career 0 is offered to everyone; other entries are shown only to that career.
				if (career != 0 && career != (int) MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career)
				{
					continue;
				}

				int modelId;
				int.TryParse(cellData[1],out modelId);
				var itemDef = SingleInstance<GoodsDefManager>.instance.GetDataByID(modelId);
				if (itemDef == null)
				{
					continue;
				}
				var cell = Instantiate(uiItemPrefab);
				Helper.AddChild(uiItemContainer.transform, cell.transform);
				cell.gameObject.SetActive(true);
				var toggle = cell.imageQuality.GetComponent<Toggle>();

				var itemQualityColor = ItemBagPack.GetItemQualityColorStr(itemDef.m_quality);
				cell.textName.text = $"<color=#{itemQualityColor}>{itemDef.m_name}</color>";
				// modelId is declared inside the loop, so each click callback keeps its own ID.
				cell.UpdateUI(itemDef, cellData[2], () =>
				{
					selectModelId = modelId;
					buttonOk.interactable = true;
					toggle.isOn = true;
					UIManager.Instance.ShowUI("ui_item_simple_tips_panel", SingleInstance<GoodsDefManager>.instance.GetDataByID(modelId));
				});
			}
		}

		public void OnClickUse()
		{
			BackPackOptionalRequest param = new BackPackOptionalRequest();
			param.optionalItemId = selectModelId;
			param.itemModelId = item.ID;
			SingleInstance<TCPConnection>.Instance.Send(206016, param);

			HideSelf();
		}
	}
}
