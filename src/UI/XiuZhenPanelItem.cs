/*
 * Renders one XiuZhen row from its server entry and XiuzhenDef: icon, level, attribute bonus,
 * experience progress and currency cost, and wires the upgrade button. Whether the button upgrades
 * or only shows a shortage tip is decided from the currency amount at render time.
 */
using System;
using UIFrameWork;
using Game;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;
using ProtoMessage;

namespace UI
{
	public class XiuZhenPanelItem : MonoBehaviour
	{
		public Image imageIcon;
		public Text textLevel;
		public Text textAttr;
		public Text textAttrValue;
		public Image imageProgress;
		public Text textProgress;
		public Text textTools;
		public Button button2;
		public Image redPoint;
		public LongPressEventTrigger longPressEventTrigger;

		public void UpdateUI(ProtoMessage.XiuZhen xiuZhen)
		{
			XiuzhenDef def = SingleInstance<XiuzhenDefManager>.Instance.GetDataByID(xiuZhen.modelId);
			SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(def.m_icon_name, (sprite) => { imageIcon.sprite = sprite; });

			textLevel.text = "LV." + def.m_level;
			var attrs = def.m_attr.Split('_');
			int.TryParse(attrs[0], out int attrId);
			// An attribute id_value maps to a text id by adding 10010000, so 5_120 shows text
			// 10010005 and +120.
			var textId = 10010000 + attrId;
			textAttr.text = Helper.GetLanguage(textId);
			textAttrValue.text = "+" + attrs[1];

			// Multiplying by 1.0f makes the division fractional, so 30 exp out of 100 fills 0.3.
			imageProgress.fillAmount = xiuZhen.exp * 1.0f / def.m_exp;
			textProgress.text = xiuZhen.exp + "/" + def.m_exp;

			string[] costs = def.m_currency_cost.Split(',');
			int.TryParse(costs[0], out int currencyType);
			int.TryParse(costs[1], out int currencyCost);
			long currencyCount = BaseManager<CurrencyManager>.Instance.GetCurrencyByType(currencyType);

			// The currency type is also used as a goods id to get the currency's display name.
			GoodsDef goodsDef = SingleInstance<GoodsDefManager>.instance.GetDataByID(currencyType);

			// 清楚监听器，避免长按 & 单击重复监听
			button2.onClick.RemoveAllListeners();
			longPressEventTrigger.onLongPress.RemoveAllListeners();

			// When the player has too little currency, a click cancels any long press and shows a
			// tip, and no long-press listener is added.
			if (currencyCount < currencyCost)
			{
				textTools.text = $"{Helper.GetLanguage(840)}{goodsDef.m_name}:<color=#F00>{currencyCount}</color>/{currencyCost}";

				button2.onClick.AddListener(() =>
				{
					longPressEventTrigger.StopPress();
					SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, $"{goodsDef.m_name}" + Helper.GetLanguage(50020012));
				});
			}
			else
			{
				textTools.text = $"{Helper.GetLanguage(840)}{goodsDef.m_name}:{currencyCount}/{currencyCost}";

				button2.onClick.AddListener(() =>
				{
					OnClickButton(xiuZhen.modelId, 1);
				});

				// A long press runs the same click handler, which sends the same upgrade request.
				longPressEventTrigger.onLongPress.AddListener(() =>
				{
					button2.onClick.Invoke();
				});
			}
		}

		void OnClickButton(int modelId, int type)
		{
			PlayerManager.Instance.ReqXiuZhen(modelId, type);
		}
	}

}
