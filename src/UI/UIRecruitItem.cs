/*
 * Shows a recruit cost item: its icon, a quantity, an optional second amount, and how many of the
 * item the bag holds.
 */
using System;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
	public class UIRecruitItem : MonoBehaviour
	{
		public Image imageIcon;

		public Text textNum;

		public Text textNumYuanbao;

		public Text textHave;

		/// <summary>
		/// Bag count from the last UpdateHave call.
		/// </summary>
		[NonSerialized]
		public long num;

		private GoodsDef goodsDefRecruit;

		/// <summary>
		/// str holds one or two '_'-separated parts, each of the form "id,amount". Part 0 gives the
		/// item id and the shown quantity. With a second part, its amount goes to textNumYuanbao
		/// and a language string is appended to the quantity. For example, "101,1_2,50" shows "×1"
		/// followed by that text, and "50".
		/// </summary>
		public void UpdateUI(string str)
		{
			string[] array = str.Split(new char[]
			{
				'_'
			});
			string[] array2 = array[0].Split(new char[]
			{
				','
			});
			int num;
			// A failed parse leaves num at 0 before the lookup.
			int.TryParse(array2[0], out num);
			this.goodsDefRecruit = SingleInstance<GoodsDefManager>.Instance.GetDataByID(num);
			SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(this.goodsDefRecruit.m_icon, delegate(Sprite _sprite)
			{
				this.imageIcon.sprite = _sprite;
			}, true);
			if (array.Length == 1)
			{
				this.textNum.text = "×" + array2[1];
				if (this.textNumYuanbao != null)
				{
					this.textNumYuanbao.gameObject.SetActive(false);
				}
			}
			else
			{
				this.textNum.text = "×" + array2[1] + Helper.GetLanguage(50010419);
				string[] array3 = array[1].Split(new char[]
				{
					','
				});
				if (this.textNumYuanbao != null)
				{
					this.textNumYuanbao.text = array3[1];
					this.textNumYuanbao.gameObject.SetActive(true);
				}
			}
			this.UpdateHave();
		}

		/// <summary>
		/// Reads the count from the normal bag and shows a count of zero in red; it needs
		/// goodsDefRecruit, which UpdateUI sets.
		/// </summary>
		public void UpdateHave()
		{
			int itemNumber = BaseManager<ItemBagPack>.Instance.GetItemNumber(this.goodsDefRecruit.m_id, Bag_Type.Bag);
			if (itemNumber == 0)
			{
				this.textHave.text = string.Format("{0}:{1}<color=#f00>×{2}</color>", Helper.GetLanguage(10020406), this.goodsDefRecruit.m_name, itemNumber);
			}
			else
			{
				this.textHave.text = string.Format("{0}:{1}×{2}", Helper.GetLanguage(10020406), this.goodsDefRecruit.m_name, itemNumber);
			}
			this.num = itemNumber;
		}
	}
}
