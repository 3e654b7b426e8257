/*
 * Lists the player's XiuZhen entries as XiuZhenPanelItem rows and keeps their red points
 * registered. Enabling subscribes to list, currency and backpack changes, requests a fresh list
 * and draws the cached one at once. Each of those events redraws through OnUpdateList, so the rows
 * show the current cost state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Game;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

namespace UI
{
	public class XiuZhenPanel : MonoBehaviour
	{
		public VerticalLayoutGroup verticalLayoutGroup;
		public XiuZhenPanelItem itemPrefab;
		public AutoRedPointCheck autoRedPointCheck;

		private void OnEnable()
		{
			SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.XiuZhen_List, OnUpdateList);
			SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Currency_Changed, OnUpdateList);
			SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, OnUpdateList);
			PlayerManager.Instance.ReqXiuZhenList();
			OnUpdateList();
		}

		private void OnDisable()
		{
			SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.XiuZhen_List, OnUpdateList);
			SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.Currency_Changed, OnUpdateList);
			SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.BackPackUI_UpdateItem, OnUpdateList);
		}

		void OnUpdateList()
		{
			List<ProtoMessage.XiuZhen> list = PlayerManager.Instance.GetXiuZhenList();
			var itemArray = verticalLayoutGroup.GetComponentsInChildren<XiuZhenPanelItem>();
			// Old row keys are cleared before re-adding, so keys of entries no longer listed do
			// not linger.
			autoRedPointCheck.ClearContainsKeyRed("Xiuzhen_Item_");
			if (itemArray.Length > list.Count)
			{
				for (int i = list.Count; i < itemArray.Length; ++i)
				{
					itemArray[i].gameObject.SetActive(false);
				}
			}
			// Rows are matched to entries by position, reusing found rows and instantiating more
			// as needed. Each red point key joins the prefix and the modelId, so modelId 12 gives
			// Xiuzhen_Item_12.
			for (int i = 0; i < list.Count; ++i)
			{
				XiuZhenPanelItem item;
				var pbXiuZhen = list[i];
				if (i < itemArray.Length)
				{
					item = itemArray[i];
				}
				else
				{ 
					item = GameObject.Instantiate(itemPrefab);
					Helper.AddChild(verticalLayoutGroup.transform, item.transform);
				}
				item.UpdateUI(pbXiuZhen);
				item.gameObject.SetActive(true);
				autoRedPointCheck.AddDynamicRed(item.redPoint.gameObject, "Xiuzhen_Item_" + pbXiuZhen.modelId);
			}
			BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(ProtoMessage.TrackPointType.Xiuzhen);
		}
	}
}
