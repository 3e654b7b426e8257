/*
 * Displays one lifeskills shop entry and lets the player buy it. Show stores the server item,
 * looks up its shop definition and goods definition, then fills the icon, quality frame, name,
 * currency icon, stock count and price, loading the sprites asynchronously. The shop definition's
 * consume string supplies both the currency and the price. OnClickBuy reads that string again for
 * the confirmation text, so Show must have run before Buy is clicked.
 */
using Game;
using ProtoMessage;
using UI;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

public class DealShopItem : MonoBehaviour
{
	private Image quality;
	private Image icon;
	private Text name;
	private Image cosumeIcon;
	private Text count;
	private Text price;
	private GameObject buy;
	private LifeskillsShopItem data;
	private LifeskillsshopDef shopDef;
	private GameObject showBg;

	void Awake()
	{
		quality = UITools.RecursionSearch(transform, "Quality").GetComponent<Image>();
		icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
		name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
		cosumeIcon = UITools.RecursionSearch(transform, "ConsumeIcon").GetComponent<Image>();
		count = UITools.RecursionSearch(transform, "Count").GetComponent<Text>();
		price = UITools.RecursionSearch(transform, "Price").GetComponent<Text>();
		buy = UITools.RecursionSearch(transform, "Buy").gameObject;
		showBg = UITools.RecursionSearch(transform, "ShowBg").gameObject;
	}

	void Start()
	{
		UIEventListener.Get(buy).OnClick = OnClickBuy;
	}

	void OnClickBuy(GameObject obj)
	{
		// m_consume is read as currency ID then price, separated by a comma: for "3,50", tips[0]
		// parses to currency 3 and tips[1] is the price text "50"; Show splits it the same way.
		string[] tips = shopDef.m_consume.Split(',');
		UITipsPanel.DoSimple(string.Format(Helper.GetLanguage(50010425), tips[1], GameDefine.GetCurrencyName(int.Parse(tips[0])), name.text),
			true, delegate(bool b)
			{
				// Runs from the confirmation callback; each request buys exactly one unit,
				// identified by the server item's onlyID rather than its config ID.
				var msg = new LifeskillsShopPurcRequest();
				msg.count = 1;
				msg.onlyID = data.onlyID;
				Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.Instance.Send(MID.LifeskillsShopPurcReq, msg);
			}, delegate() { return;}, false, Helper.GetLanguage(60000065), Helper.GetLanguage(60000080));
	}

	public void Show(LifeskillsShopItem data)
	{
		this.data = data;
		shopDef = Util.SingleInstance.SingleInstance<LifeskillsshopDefManager>.Instance.GetDataByID(data.shopConfigID);
		var goodDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.Instance.GetDataByID(shopDef.m_itemID);

		// When the goods ID is not found the method stops here, so the icon, texts and quality
		// click handler keep whatever they showed before.
		if (goodDef == null)
		{
			Debug.Log("在lifeskillsshop.xlsx里配置的物品ID找不到:"+ shopDef.m_itemID);
			return;
		}
		
		SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(goodDef.m_icon, s => { icon.sprite = s;},
               true);
		SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goodDef.m_quality), s => { quality.sprite = s;},
			true);
		name.text = goodDef.m_name;

		string[] tips = shopDef.m_consume.Split(',');
		SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCurrencyIcon(int.Parse(tips[0])), s => { cosumeIcon.sprite = s;},true);
		count.text = data.count.ToString();
		price.text = tips[1];
		// The background shows on every fourth sibling: indexes 0, 4, 8 and so on.
		showBg.SetActive(transform.GetSiblingIndex()%4==0);
		UIEventListener.Get(quality.gameObject).OnClick = OnClickTips;
	}

	void OnClickTips(GameObject obj)
	{
		UIItemSimpleTips.Show(shopDef.m_itemID);
	}
}
