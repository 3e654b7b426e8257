/*
 * Quick-buy panel for a single shop item. OnShow takes an item id, looks up its definition and
 * asks the server for the purchase limit. The Shop_Num_List reply sets maxCount and calls Show,
 * which fills in the name, price, currency icon and owned amount and wires the quantity buttons.
 * Buy sends the current count to the server, and the BuyItem reply updates the limit and redraws
 * the panel. BuyCount keeps the input field and the total cost text in step with the count.
 */
using System;
using System.Collections.Generic;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;
using Util.Network;
using Util.Resources;
using Util.SingleInstance;

public class UIQuickBuyPanel : UIBase
{
	/// <summary>
	/// Item set by OnShow; its m_shop_goods_id is matched against limit replies from the server.
	/// </summary>
	private GoodsDef itemDef;

	private GameObject close;

	private Text name;

	private GameObject sub;

	private GameObject add;

	private GameObject max;

	private InputField input;

	private Text costNum;

	private Text haveNum;

	private Image costIcon;

	private Image haveIcon;

	private GameObject buy;

	/// <summary>
	/// Item last drawn by Show; the buy request uses its shop goods id.
	/// </summary>
	private GoodsDef currentGoods;

	private long buyCount;

	/// <summary>
	/// Purchases the shop still allows (limitNum − buyNum, never below 0). It is also 0 when no
	/// entry is found, and Max then caps the count by the stack size instead.
	/// </summary>
	private long maxCount;

	/// <summary>
	/// Cost currency item id and unit price, parsed in Show.
	/// </summary>
	private UIQuickBuyPanel.CurrencyData curCurrency;

	/// <summary>
	/// Negative values become 0. Setting writes the count into the input field and count × price
	/// into costNum; for example, 3 at price 20 shows "3" and "60". Writing input.text triggers
	/// OnValueChanged, which parses the same count back.
	/// </summary>
	public long BuyCount
	{
		get
		{
			return this.buyCount;
		}
		set
		{
			if (value < 0L)
			{
				value = 0L;
			}
			if (this.input != null)
			{
				this.input.text = value.ToString();
			}
			if (this.costNum != null)
			{
				this.costNum.text = (value * this.curCurrency.price).ToString();
			}
			this.buyCount = value;
		}
	}

	/// <summary>
	/// Finds the child widgets by name once on load; the close button hides the panel.
	/// </summary>
	public override void OnLoaded()
	{
		base.OnLoaded();
		this.close = UITools.RecursionSearch(base.transform, "Close").gameObject;
		this.sub = UITools.RecursionSearch(base.transform, "BtnSub").gameObject;
		this.add = UITools.RecursionSearch(base.transform, "BtnAdd").gameObject;
		this.max = UITools.RecursionSearch(base.transform, "BtnMax").gameObject;
		this.buy = UITools.RecursionSearch(base.transform, "ButtonBuy").gameObject;
		this.name = UITools.RecursionSearch(base.transform, "Name").GetComponent<Text>();
		this.costNum = UITools.RecursionSearch(base.transform, "CostNum").GetComponent<Text>();
		this.haveNum = UITools.RecursionSearch(base.transform, "HaveNum").GetComponent<Text>();
		this.input = UITools.RecursionSearch(base.transform, "InputField").GetComponent<InputField>();
		this.costIcon = UITools.RecursionSearch(base.transform, "CostIcon").GetComponent<Image>();
		this.haveIcon = UITools.RecursionSearch(base.transform, "HaveIcon").GetComponent<Image>();
		UIEventListener.Get(this.close).OnClick = delegate(GameObject go)
		{
			this.HideSelf();
		};
	}

	private void OnEnable()
	{
		SingleInstance<GameEventManager>.Instance.AddEvent<ResBuyGoodsMessage>(GameEventEnum.BuyItem, new Action<ResBuyGoodsMessage>(this.UpdateShow));
		SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Currency_Changed, new Action(this.OnCurrencyChanged));
		SingleInstance<GameEventManager>.Instance.AddEvent<List<ShopGoodsInfo>>(GameEventEnum.Shop_Num_List, new Action<List<ShopGoodsInfo>>(this.OnUpdate));
	}

	/// <summary>
	/// Also removes the input listener added in OnShow, so each show has one listener, and resets
	/// the limit.
	/// </summary>
	private void OnDisable()
	{
		SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.Currency_Changed, new Action(this.OnCurrencyChanged));
		SingleInstance<GameEventManager>.Instance.RemoveEvent<ResBuyGoodsMessage>(GameEventEnum.BuyItem, new Action<ResBuyGoodsMessage>(this.UpdateShow));
		SingleInstance<GameEventManager>.Instance.RemoveEvent<List<ShopGoodsInfo>>(GameEventEnum.Shop_Num_List, new Action<List<ShopGoodsInfo>>(this.OnUpdate));
		if (this.input != null)
		{
			this.input.onValueChanged.RemoveListener(new UnityAction<string>(this.OnValueChanged));
		}
		this.maxCount = 0L;
	}

	/// <summary>
	/// Handles the limit reply: stores what remains for itemDef, or 0 if it has no entry, and then
	/// redraws.
	/// </summary>
	private void OnUpdate(List<ShopGoodsInfo> obj)
	{
		this.maxCount = 0L;
		foreach (ShopGoodsInfo shopGoodsInfo in obj)
		{
			if (shopGoodsInfo.goodID == this.itemDef.m_shop_goods_id)
			{
				this.maxCount = Math.Max(0, shopGoodsInfo.limitNum - shopGoodsInfo.buyNum);
				break;
			}
		}
		this.Show(this.itemDef);
	}

	/// <summary>
	/// Items of type 2 are read as currency and anything else as a bag item count; Show and
	/// GetMaxRealBuyCount use the same rule.
	/// </summary>
	private void OnCurrencyChanged()
	{
		GoodsDef dataByID = SingleInstance<GoodsDefManager>.Instance.GetDataByID(this.curCurrency.itemID);
		long num;
		if (dataByID.m_type == 2)
		{
			num = BaseManager<CurrencyManager>.Instance.GetCurrencyByType(this.curCurrency.itemID);
		}
		else
		{
			num = BaseManager<ItemBagPack>.instance.GetItemNumber(this.curCurrency.itemID, Bag_Type.Bag);
		}
		this.haveNum.text = num.ToString();
	}

	/// <summary>
	/// Text that does not parse, such as empty text, letters or too large a number, sets the count
	/// to 0.
	/// </summary>
	private void OnValueChanged(string arg0)
	{
		long curCount = 0L;
		if (long.TryParse(arg0, out curCount))
		{
			this.BuyCount = curCount;
		}
		else
		{
			this.BuyCount = 0L;
		}
	}

	/// <summary>
	/// Updates the limit only when the reply concerns this item, then redraws, which also resets
	/// the count to 1.
	/// </summary>
	private void UpdateShow(ResBuyGoodsMessage obj)
	{
		ShopGoodsInfo goodsInfo = obj.goodsInfo;
		if (goodsInfo.goodID == this.itemDef.m_shop_goods_id)
		{
			this.maxCount = Math.Max(0, goodsInfo.limitNum - goodsInfo.buyNum);
		}
		this.Show(this.currentGoods);
	}

	/// <summary>
	/// The input listener is added before the argument check. An empty argument array hides the
	/// panel. A first argument that is not a non-zero int leaves the panel open without sending a
	/// request.
	/// </summary>
	public override void OnShow(UIBase _pre_ui, params object[] _args)
	{
		this.input.onValueChanged.AddListener(new UnityAction<string>(this.OnValueChanged));
		base.OnShow(_pre_ui, _args);
		if (_args.Length == 0)
		{
			this.HideSelf();
			return;
		}
		int num;
		if (int.TryParse(_args[0].ToString(), out num) && num != 0)
		{
			this.itemDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(num);
			if (this.itemDef != null)
			{
				this.GetLimitTime(this.itemDef.m_shop_goods_id);
			}
		}
	}

	/// <summary>
	/// Requests purchase counts for one shop goods id; the reply arrives as the Shop_Num_List
	/// event.
	/// </summary>
	private void GetLimitTime(int id)
	{
		ReqShopNumListMessage reqShopNumListMessage = new ReqShopNumListMessage();
		reqShopNumListMessage.modelId.Add(id);
		SingleInstance<TCPConnection>.Instance.Send(MID.ReqShopNumList, reqShopNumListMessage);
	}

	/// <summary>
	/// The count is reset to 1 before the price is parsed, so the cost text written by BuyCount
	/// uses the previous currency until costNum is rewritten below. Items without a shop score
	/// entry close the panel. Click handlers are assigned rather than added, so repeated calls do
	/// not stack.
	/// </summary>
	private void Show(GoodsDef itemDef)
	{
		this.currentGoods = itemDef;
		this.name.text = itemDef.m_name;
		this.BuyCount = 1L;
		Shop_scoreDef dataByID = SingleInstance<Shop_scoreDefManager>.instance.GetDataByID(itemDef.m_shop_goods_id);
		if (dataByID != null)
		{
			// The cost item id and current price are joined as "id,price" and parsed back by
			// StringToCurrency.
			string price = string.Format("{0},{1}", dataByID.m_cost_itemID.ToString(), dataByID.m_goods_price_current.ToString());
			this.curCurrency = this.StringToCurrency(price);
		}
		else
		{
			Debug.Log(string.Format("配置表改动，将对应商品Id配到item表里, itemId = {0}", itemDef.m_id));
			this.HideSelf();
			return;
		}
		this.costNum.text = this.curCurrency.price.ToString();
		GoodsDef dataByID2 = SingleInstance<GoodsDefManager>.instance.GetDataByID(this.curCurrency.itemID);
		// When the currency item is missing, the buttons are not wired during this draw.
		if (dataByID2 == null)
		{
			Debug.Log(this.curCurrency.itemID + "Item表不存在,ID:" + itemDef.m_id);
			return;
		}
		SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(dataByID2.m_icon, delegate(Sprite s)
		{
			this.costIcon.sprite = s;
			this.haveIcon.sprite = s;
		}, true);
		GoodsDef dataByID3 = SingleInstance<GoodsDefManager>.Instance.GetDataByID(this.curCurrency.itemID);
		long num;
		if (dataByID3.m_type == 2)
		{
			num = BaseManager<CurrencyManager>.Instance.GetCurrencyByType(this.curCurrency.itemID);
		}
		else
		{
			num = BaseManager<ItemBagPack>.instance.GetItemNumber(this.curCurrency.itemID, Bag_Type.Bag);
		}
		this.haveNum.text = num.ToString();
		UIEventListener.Get(this.sub).OnClick = new Action<GameObject>(this.OnClickSub);
		UIEventListener.Get(this.add).OnClick = new Action<GameObject>(this.OnClickAdd);
		UIEventListener.Get(this.max).OnClick = new Action<GameObject>(this.OnClickMax);
		UIEventListener.Get(this.buy).OnClick = new Action<GameObject>(this.OnClickBuy);
	}

	private void OnClickBuy(GameObject obj)
	{
		ReqBuyGoodsMessage reqBuyGoodsMessage = new ReqBuyGoodsMessage();
		reqBuyGoodsMessage.goodID = this.currentGoods.m_shop_goods_id;
		// The count is cast to int for the request.
		reqBuyGoodsMessage.num = (int)this.BuyCount;
		SingleInstance<TCPConnection>.Instance.Send(MID.ReqBuyGoods, reqBuyGoodsMessage);
	}

	private void OnClickMax(GameObject obj)
	{
		this.ChangeBuyCount(UIQuickBuyPanel.OptionType.Max);
	}

	private void OnClickAdd(GameObject obj)
	{
		this.ChangeBuyCount(UIQuickBuyPanel.OptionType.Add);
	}

	private void OnClickSub(GameObject obj)
	{
		this.ChangeBuyCount(UIQuickBuyPanel.OptionType.Sub);
	}

	/// <summary>
	/// Sub lowers the count by one, with a floor of 0, and Add raises it by one with no cap. Max
	/// takes as many as the owned currency pays for, capped by the shop limit if one is set,
	/// otherwise by the stack size m_overlayNumber. For example, 250 owned at price 20 gives 12,
	/// and a limit of 5 gives 5.
	/// </summary>
	private void ChangeBuyCount(UIQuickBuyPanel.OptionType type)
	{
		switch (type)
		{
		case UIQuickBuyPanel.OptionType.Sub:
		{
			long buyCount;
			this.BuyCount = (buyCount = this.BuyCount - 1L);
			long a = buyCount;
			long b = 0L;
			this.BuyCount = Math.Max(b, a);
			break;
		}
		case UIQuickBuyPanel.OptionType.Add:
			this.BuyCount += 1L;
			break;
		case UIQuickBuyPanel.OptionType.Max:
		{
			long b2 = this.GetMaxRealBuyCount();
			if (this.maxCount == 0L)
			{
				this.BuyCount = ((b2 < this.currentGoods.m_overlayNumber) ? b2 : this.currentGoods.m_overlayNumber);
			}
			else
			{
				this.BuyCount = ((b2 < this.maxCount) ? b2 : this.maxCount);
			}
			break;
		}
		}
	}

	/// <summary>
	/// Owned amount of the cost currency divided by the unit price using integer division; for
	/// example, 99 / 10 = 9.
	/// </summary>
	private long GetMaxRealBuyCount()
	{
		GoodsDef dataByID = SingleInstance<GoodsDefManager>.Instance.GetDataByID(this.curCurrency.itemID);
		long num;
		if (dataByID.m_type == 2)
		{
			num = BaseManager<CurrencyManager>.Instance.GetCurrencyByType(this.curCurrency.itemID);
		}
		else
		{
			num = BaseManager<ItemBagPack>.instance.GetItemNumber(this.curCurrency.itemID, Bag_Type.Bag);
		}
		return num / this.curCurrency.price;
	}

	/// <summary>
	/// Expects "itemID,price". Fewer than two fields give a default with itemID 0 and price 0, and
	/// int.Parse throws on non-numeric fields.
	/// </summary>
	private UIQuickBuyPanel.CurrencyData StringToCurrency(string price)
	{
		string[] array = price.Split(new char[]
		{
			','
		});
		if (array.Length >= 2)
		{
			return new UIQuickBuyPanel.CurrencyData
			{
				itemID = int.Parse(array[0]),
				price = int.Parse(array[1])
			};
		}
		return default(UIQuickBuyPanel.CurrencyData);
	}

	public enum OptionType
	{
		Sub,
		Add,
		Max
	}

	/// <summary>
	/// Unit price, and the item id of the currency that pays it.
	/// </summary>
	public struct CurrencyData
	{
		public long price;

		public int itemID;
	}
}
