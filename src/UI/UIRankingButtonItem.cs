/*
 * A collapsible ranking category button. UpdateUI creates one hidden child button under childGroup
 * for each RankingDef, and SwitchView expands or collapses those children, swaps the arrow images
 * and resizes the row. Picking a child stores its sub type and passes its RankingDef to the
 * callback, so reopening the category reselects that child.
 */
using System;
using System.Collections.Generic;
using UI;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace UI
{
	public class UIRankingButtonItem : MonoBehaviour
	{
		public Toggle toggleMain;

		public Text text;

		public GameObject imageJTDown;

		public GameObject imageJTUp;

		public VerticalLayoutGroup childGroup;

		public UIRankingChildButtonItem childItem;

		/// <summary>
		/// Whether the child list is currently expanded.
		/// </summary>
		[HideInInspector]
		public bool _isShow;

		/// <summary>
		/// Category type, taken from the last RankingDef passed to UpdateUI.
		/// </summary>
		[HideInInspector]
		public int m_type;

		/// <summary>
		/// Sub type of the last child picked; 0 means nothing has been picked yet, and SwitchView
		/// then picks the first child.
		/// </summary>
		private int selectSubType;

		private List<UIRankingChildButtonItem> listChildItems;

		public void UpdateUI(List<RankingDef> list, Action<RankingDef> action)
		{
			this._isShow = false;
			if (this.listChildItems == null)
			{
				this.listChildItems = new List<UIRankingChildButtonItem>();
			}
			else
			{
				// Clearing drops the references from earlier calls, so the list tracks only the
				// children created in this call.
				this.listChildItems.Clear();
			}
			this.imageJTDown.gameObject.SetActive(false);
			this.imageJTUp.gameObject.SetActive(true);
			foreach (RankingDef defItem in list)
			{
				UIRankingChildButtonItem uirankingChildButtonItem = UnityEngine.Object.Instantiate<UIRankingChildButtonItem>(this.childItem);
				Helper.AddChild(this.childGroup.transform, uirankingChildButtonItem.transform);
				uirankingChildButtonItem.gameObject.SetActive(false);
				uirankingChildButtonItem.UpdateUI(defItem);
				// The title and m_type are overwritten on each pass, so both end up taken from the
				// last entry.
				this.text.text = defItem.m_type_name;
				this.m_type = defItem.m_type;
				this.listChildItems.Add(uirankingChildButtonItem);
				// defItem is the foreach variable, so each listener captures its own entry.
				uirankingChildButtonItem.GetComponent<Toggle>().onValueChanged.AddListener(delegate(bool value)
				{
					if (value)
					{
						this.selectSubType = defItem.m_sub_type;
						action(defItem);
					}
				});
			}
		}

		/// <summary>
		/// Expanding switches on the remembered child, or the first child when nothing is
		/// remembered, and invokes its handler so the callback fires; then all children are shown.
		/// </summary>
		public void SwitchView(bool isShow)
		{
			this._isShow = isShow;
			RectTransform component = base.GetComponent<RectTransform>();
			Vector2 sizeDelta = component.sizeDelta;
			if (this._isShow)
			{
				this.imageJTDown.gameObject.SetActive(true);
				this.imageJTUp.gameObject.SetActive(false);
				for (int i = 0; i < this.listChildItems.Count; i++)
				{
					UIRankingChildButtonItem uirankingChildButtonItem = this.listChildItems[i];
					if (this.selectSubType == 0)
					{
						if (i == 0)
						{
							uirankingChildButtonItem.toggle.isOn = true;
							uirankingChildButtonItem.toggle.onValueChanged.Invoke(true);
						}
					}
					else if (uirankingChildButtonItem.m_sub_type == this.selectSubType)
					{
						uirankingChildButtonItem.toggle.isOn = true;
						uirankingChildButtonItem.toggle.onValueChanged.Invoke(true);
					}
					uirankingChildButtonItem.gameObject.SetActive(true);
				}
				// Height is 62 for the header plus 65 per child; for example, 3 children give 62 +
				// 195 = 257.
				sizeDelta.y = 62f + 65f * this.listChildItems.Count;
				component.sizeDelta = sizeDelta;
			}
			else
			{
				this.imageJTDown.gameObject.SetActive(false);
				this.imageJTUp.gameObject.SetActive(true);
				foreach (UIRankingChildButtonItem uirankingChildButtonItem2 in this.listChildItems)
				{
					uirankingChildButtonItem2.gameObject.SetActive(false);
				}
				sizeDelta.y = 62f;
				component.sizeDelta = sizeDelta;
			}
		}
	}
}
