/*
 * Renders one ranking award row: a title built from the rank index, and a grid of goods items
 * parsed from an award string.
 */
using System;
using UI;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace UI
{
	public class UIRankingAwardPanelItem : MonoBehaviour
	{
		public Text textTitle;

		public GridLayoutGroup gridLayout;

		public GoodsInfoItem goodsInfoItem;

		/// <summary>
		/// awardStr holds ';'-separated entries, and each entry is split on ','. Field 1 is parsed
		/// as an int and passed with field 2 to GoodsInfoItem.UpdateUI, while field 0 is not read;
		/// for example "x,5,y" gives UpdateUI(5, "y"). Existing items are destroyed first so that
		/// repeated calls do not pile up.
		/// </summary>
		public void OnUpdateUI(int index, string awardStr)
		{
			this.textTitle.text = string.Format(Helper.GetLanguage(50010099), index.ToString());
			string[] array = awardStr.Split(new char[]
			{
				';'
			});
			foreach (GoodsInfoItem goodsInfoItem in this.gridLayout.GetComponentsInChildren<GoodsInfoItem>())
			{
				UnityEngine.Object.Destroy(goodsInfoItem.gameObject);
			}
			for (int j = 0; j < array.Length; j++)
			{
				string[] array2 = array[j].Split(new char[]
				{
					','
				});
				int num;
				// A failed parse leaves num at 0.
				int.TryParse(array2[1], out num);
				GoodsInfoItem goodsInfoItem2 = UnityEngine.Object.Instantiate<GoodsInfoItem>(this.goodsInfoItem);
				Helper.AddChild(this.gridLayout.transform, goodsInfoItem2.transform);
				goodsInfoItem2.UpdateUI(num, array2[2]);
				goodsInfoItem2.gameObject.SetActive(true);
			}
		}
	}
}
