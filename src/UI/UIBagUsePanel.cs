/*
 * Asks how many of an item to use or to sell (titled "分解") and sends the matching request over
 * TCPConnection. PreShow expects args[0] to be the Item and args[1] the UseType. It sets the
 * starting count to 1 for use or to the whole stack for sell, and submits at once when the stack
 * has at most one item or the item is flagged m_useOne for use. The add, remove and max buttons
 * and the input field all change num, which UseItem and SellItem check before sending.
 */
using System;
using System.Text;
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
	public class UIBagUsePanel : UIBase
	{
		public Text textTitle;
		public GoodsInfoItem goodsInfoItem;
		public InputField inputField;
		public Button buttoAdd;
		public Button buttoDel;

		private Item item;
		private UseType useType;
		private int num; 
		public enum UseType
		{
			Use,
			Sell,
		}

		public override void OnLoaded()
		{
			base.OnLoaded();

			buttoAdd.onClick.AddListener(OnClickAdd);
			buttoAdd.GetComponent<LongPressEventTrigger>().onLongPress.AddListener(OnClickAdd);

			buttoDel.onClick.AddListener(OnClickDel);
			buttoDel.GetComponent<LongPressEventTrigger>().onLongPress.AddListener(OnClickDel);

			// Text that does not parse also leaves num at 0, because TryParse outputs 0 on
			// failure.
			inputField.onEndEdit.AddListener((x) =>
			{
				if (string.IsNullOrEmpty(x))
				{
					num = 0;
				}
				else
				{
					int.TryParse(x, out num);
				}
			});
		}

		public override void PreShow(UIBase _pre_ui,params object[] _args)
		{
			base.PreShow(_pre_ui,_args);

			item = (Item) _args[0];
			useType = (UseType) _args[1];

			switch (useType)
			{
				case UseType.Use:
					textTitle.text = "使用";
					num = 1;
					break;
				case UseType.Sell:
					textTitle.text = "分解";
					num = item.number;
					break;
			}

			goodsInfoItem.UpdateUI(item.configID, "1");
			inputField.text = num.ToString();

			// A stack of one (or less) skips the dialog and submits straight away.
			if (item.number <= 1)
			{
				switch (useType)
				{
					case UseType.Use:
						UseItem();
						break;
					case UseType.Sell:
						SellItem();
						break;
				}
			}
			else if (item.m_defInfo.m_useOne == 1 && useType == UseType.Use)
			{
				UseItem();
			}
		}

		public void OnClickSell()
		{
			switch (useType)
			{
				case UseType.Use:
					UseItem();
					break;
				case UseType.Sell:
					SellItem();
					break;
			}
		}
		
		private void UseItem()
		{
			// Counts outside 1 to item.number show a tip and keep the panel open.
			if (num <= 0)
			{
				SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001260));
				return;
			}

			if (num > item.number)
			{
				SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, string.Format(Helper.GetLanguage(50010573), item.number));
				return;
			}

			HideSelf();

			BackPackUseRequest param = new BackPackUseRequest();
			param.itemModelId = item.ID;
			param.amount = num;
			SingleInstance<TCPConnection>.Instance.Send(206008, param);
		}

		private bool tipSkip_quality;
		private void SellItem()
		{
			if(num <= 0)
			{
				SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips,Helper.GetLanguage(50010310));
				return;
			}

			if(num > item.number)
			{
				SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips,Helper.GetLanguage(50010311) + item.number);
				return;
			}

			HideSelf();

			// Sell takes its count again from the input text after hiding, capping it at
			// item.number and replacing a negative value with 1.
			int.TryParse(inputField.text, out num);
			if(num > item.number)
			{
					num = item.number;
			}
			if(num < 0)
			{
					num = 1;
			}

			// A confirmation is shown until the user chooses to skip it; that choice is kept in
			// tipSkip_quality for this panel instance.
			if (!tipSkip_quality)
			{
				// Only the first ';' segment is used. Its field 1 is the goods ID and field 2 is
				// the amount per unit: fields [_, 1001, 5] with num 3 show 15 followed by goods
				// 1001's name.
				var array = item.m_defInfo.m_sellprice.Split(';');
				var array2 = array[0].Split(',');

				var sb = new StringBuilder();
				if (array2.Length > 1)
				{
					int typeId;
					int.TryParse(array2[1], out typeId);

					sb.Append("\n" + Helper.GetLanguage(841));
					sb.Append(int.Parse(array2[2]) * num);
					var goodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(typeId);
					if (goodsDef.m_type == (int)Item_MainType.Currency)
					{
						sb.Append(Helper.GetLanguage(50020030) + goodsDef.m_name);
					}
					else if (goodsDef.m_type == (int)Item_MainType.Equip)
					{
						sb.Append(Helper.GetLanguage(50010574) + goodsDef.m_name);
					}
					else
					{
						sb.Append(Helper.GetLanguage(50020030) + goodsDef.m_name);
					}
				}

				var tipString = $"{Helper.GetLanguage(50010571)}{sb.ToString()}";
				UITipsPanel.DoSimple(tipString,true, (nextTipEnable) =>
				{
					tipSkip_quality = nextTipEnable;

					BackPackSellRequest param = new BackPackSellRequest();
					AmountChanged countChanged = new AmountChanged();
					countChanged.GoodID = item.ID;
					countChanged.Amount = num;
					param.countChangeList.Add(countChanged);
					SingleInstance<TCPConnection>.Instance.Send(206006, param);
				});
			}
			else
			{
				BackPackSellRequest param = new BackPackSellRequest();
				AmountChanged countChanged = new AmountChanged();
				countChanged.GoodID = item.ID;
				countChanged.Amount = num;
				param.countChangeList.Add(countChanged);
				SingleInstance<TCPConnection>.Instance.Send(206006, param);
			}
		
		}

		public void OnClickAdd()
		{
			// Increments and then caps at the stack size, so 5 of 5 stays 5.
			num = Math.Min(num += 1, item.number);
			inputField.text = num.ToString();
		}

		public void OnClickDel()
		{
			// Decrements but never goes below 0.
			num = Math.Max(0, num -= 1);
			inputField.text = num.ToString();
		}

		public void OnClickMax()
		{
			num = item.number;
			inputField.text = num.ToString();
		}
	}
}
