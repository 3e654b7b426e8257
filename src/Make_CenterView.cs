/*
 * Drives the middle panel of a crafting screen, showing one selected recipe's target item, its
 * ingredient rows with owned-versus-needed counts, a currency cost and, for the LQ type, an extra
 * consumed material. Awake caches child widgets by name and subscribes Show to FuseSelectUpdate,
 * so any sender of that event repaints the panel. Show stores def and type, which UpdateMaterail
 * and the Fuse button then read. While the panel is enabled, bag updates re-run UpdateMaterail so
 * the counts stay current.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using Util;
using Util.SingleInstance;
using Util.Resources;
using Game;
using ProtoMessage;
using UIFrameWork;

public class Make_CenterView : MonoBehaviour {

	private Image targetQuality;
	private Image targetIcon;
	private Text targetName;
	private Transform materailGrid;

	private SecondaryManager.Type type;
	private LifeskillsrefinerDef def;

	private GameObject core;
	private GameObject empty;

	private Text needLevel;
	private GameObject fuse;

	private Text consume;
	private Image consumeIcon;
	private Text consumeDesc;
	private Transform consumeMat;

	Toggle toggle;
	RectTransform frame;
	GameObject consumeView;
	Text count;
	GetWay add;
	private void Awake() {
		frame = UITools.RecursionSearch(transform, "Frame") as RectTransform;
		toggle = UITools.RecursionSearch(transform, "Toggle").GetComponent<Toggle>();
		consumeMat = UITools.RecursionSearch(transform, "HighMaterail");
		consumeIcon = UITools.RecursionSearch(transform, "ConsumeIcon").GetComponent<Image>();
		consumeDesc = UITools.RecursionSearch(transform, "ConsumeDesc").GetComponent<Text>();
		fuse = UITools.RecursionSearch(transform, "Fuse").gameObject;
		targetQuality = UITools.RecursionSearch(transform, "TargetQuality").GetComponent<Image>();
		targetIcon = UITools.RecursionSearch(transform, "TargetIcon").GetComponent<Image>();
		targetName = UITools.RecursionSearch(transform, "TargetName").GetComponent<Text>();
		materailGrid = UITools.RecursionSearch(transform, "MaterailGrid").transform;
		// Removed only in OnDestroy, so Show still receives selections while the panel is hidden.
		SingleInstance<GameEventManager>.Instance.AddEvent<LifeskillsrefinerDef,SecondaryManager.Type>(GameEventEnum.FuseSelectUpdate, Show);

		empty = UITools.RecursionSearch(transform, "Empty").gameObject;
		// Consume is searched under consumeDesc, so consumeDesc must already be cached.
		consume = UITools.RecursionSearch(consumeDesc.transform, "Consume").GetComponent<Text>();

		core = UITools.RecursionSearch(transform, "Core").gameObject;
		consumeView = UITools.RecursionSearch(transform, "ConsumeView").gameObject;
		needLevel = UITools.RecursionSearch(transform, "NeedLevel").GetComponent<Text>();
		count = UITools.RecursionSearch(transform, "Count").GetComponent<Text>();
		add = UITools.RecursionSearch(transform, "ImageAdd").GetComponent<GetWay>();
	}

	void Start () {
		UIEventListener.Get(fuse).OnClick = (g) => {

			// With no recipe stored, the click only posts a prompt chosen by type, and a type
			// outside the switch shows nothing.
			if(def == null){
				switch(type){
					case SecondaryManager.Type.LQ:
						SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010426));
					break;
					case SecondaryManager.Type.LY:
						SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010427));
					break;
					case SecondaryManager.Type.LJ:
						SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010428));
					break;
				}
				return;
			}

			// The toggle state is sent with the request, and OnToggle keeps the button label
			// matching it.
			BaseManager<SecondaryManager>.instance.SendFuse(def.m_id, toggle.isOn);
		};

		UIEventListener.ToggleListener(toggle.gameObject,OnToggle);
	}

	private void OnToggle(GameObject go, bool isOn) {
		fuse.GetComponentInChildren<Text>().text = isOn ? Helper.GetLanguage(50010429) : Helper.GetLanguage(50010430);
	}

	void OnEnable(){
		// This depends only on the manager's _select and not on def, so re-enabling with a
		// selection shows core even before Show runs again.
		core.SetActive(BaseManager<SecondaryManager>.Instance._select != null);
		empty.SetActive(!core.activeSelf);
		SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateMaterail);
	}



	void OnDisable(){
		SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateMaterail);
	}

	void OnDestroy(){
		SingleInstance<GameEventManager>.Instance.RemoveEvent<LifeskillsrefinerDef,SecondaryManager.Type>(GameEventEnum.FuseSelectUpdate, Show);
	}

	private void Show(LifeskillsrefinerDef def, SecondaryManager.Type type) {
		// consumeView and core need a recipe, a manager selection and a filterDic entry for the
		// type, and empty is always the inverse of core.
		consumeView.SetActive(def != null && BaseManager<SecondaryManager>.Instance._select != null && BaseManager<SecondaryManager>.Instance.filterDic.ContainsKey(type));
		core.SetActive(def != null && BaseManager<SecondaryManager>.Instance._select != null && BaseManager<SecondaryManager>.Instance.filterDic.ContainsKey(type));
		empty.SetActive(!core.activeSelf);
		// Stored before the null return, so the Fuse button and UpdateMaterail also see a cleared
		// selection.
		this.def = def;
		this.type = type;
		if(def == null){
			return;
		}
		// m_consume is read as "itemId,amount": the id names both the currency and the goods entry
		// for the icon, and the amount is shown as written, so "3,500" shows currency 3 and 500.
		string[] split = def.m_consume.Split(',');
		// The inner Format bakes the language text into a pattern ending in "{0}:", and the outer
		// Format puts the currency name there.
		consumeDesc.text = string.Format(string.Format("{0}{1}:",Helper.GetLanguage(840),"{0}"), GameDefine.GetCurrencyName(int.Parse(split[0])));
		consume.text = split[1];
		GoodsDef cItem = SingleInstance<GoodsDefManager>.Instance.GetDataByID(int.Parse(split[0]));
		SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(cItem.m_icon, (s) => { consumeIcon.sprite = s; }); //消耗道具icon

		GoodsDef targetItem = SingleInstance<GoodsDefManager>.Instance.GetDataByID(def.m_targetID);
		SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(targetItem.m_quality), (s) => { targetQuality.sprite = s; });
		SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(targetItem.m_icon, (s) => { targetIcon.sprite = s; });
		targetName.text = targetItem.m_name;
		UpdateMaterail();
		// OnClick is assigned rather than added, so each Show replaces the previous target's
		// handler.
		UIEventListener.Get(targetIcon.gameObject).OnClick = (g)=>{UIItemSimpleTips.Show(targetItem.m_id);};

		//顶部等级文本
		Lifeskills data = BaseManager<SecondaryManager>.Instance.GetExpData((int)type);
		// The requirement line shows only when the recipe level exceeds the player's level for
		// this skill type.
		needLevel.gameObject.SetActive(def.m_level > data.level);
		// LQ shows the extra material row in a 360x228 frame, while LY and LJ hide it, shrink the
		// frame to 360x190 and move consumeDesc down to y=10.
		switch(type){
			case SecondaryManager.Type.LQ:
				consumeMat.gameObject.SetActive(true);
				frame.sizeDelta = new Vector2(360, 228);
			fuse.GetComponentInChildren<Text>().text = toggle.isOn ? Helper.GetLanguage(50010429) : Helper.GetLanguage(50010430);
			needLevel.text = string.Format(Helper.GetLanguage(50010431), def.m_level);
			consumeDesc.rectTransform.anchoredPosition = new Vector2(-213, 82);
			break;
			case SecondaryManager.Type.LY:
				consumeDesc.rectTransform.anchoredPosition = new Vector2(-213, 10);
				consumeMat.gameObject.SetActive(false);
				frame.sizeDelta = new Vector2(360, 190);
				fuse.transform.GetChild(0).GetComponent<Text>().text = Helper.GetLanguage(50010432);
				needLevel.text = string.Format(Helper.GetLanguage(50010433), def.m_level);
			break;
			case SecondaryManager.Type.LJ:
				consumeDesc.rectTransform.anchoredPosition = new Vector2(-213, 10);
				consumeMat.gameObject.SetActive(false);
				frame.sizeDelta = new Vector2(360, 190);
				fuse.transform.GetChild(0).GetComponent<Text>().text = Helper.GetLanguage(50010434);
				needLevel.text = string.Format(Helper.GetLanguage(50010435), def.m_level);
			break;
		}

		// Non-LQ types show the count row only when m_base_reward has a third comma field, so
		// "a,b,5" shows 5 and "a,b" hides the row.
		count.transform.parent.gameObject.SetActive(type != SecondaryManager.Type.LQ);
		if(type != SecondaryManager.Type.LQ){
			string[] split2 = def.m_base_reward.Split(',');
			if(split2.Length > 2){
				count.text = split2[2];
			}else{
				count.transform.parent.gameObject.SetActive(false);
			}
		}
	}
	private void UpdateMaterail()
	{
		if(def == null){
			return;
		}
		//配方列表
		string[] materailList = def.m_materail.Split(';');
		int index = 0;
		for (index = 0; index < materailList.Length; index++)
		{
			Transform child = UITools.InstantiateChild(index, materailGrid);
			Image qua = child.Find("Quality").GetComponent<Image>();
			Image icon = child.Find("Icon").GetComponent<Image>();
			Text itemName = child.Find("Name").GetComponent<Text>();
			Text itemCount = child.Find("Consume").GetComponent<Text>();
			string[] split = materailList[index].Split(',');

			GoodsDef item = SingleInstance<GoodsDefManager>.Instance.GetDataByID(int.Parse(split[0]));
			SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(item.m_quality), (s) => { qua.sprite = s; });//物品品质
			SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(item.m_icon, (s) => { icon.sprite = s; });//物品icon
			itemName.text = item.m_name;
			// The owned bag count is colored by whether it is below the required amount and
			// followed by "/required", so owning 3 of 5 takes the first color.
			itemCount.text = string.Format("<color=#{2}>{0}</color>/{1}",BaseManager<ItemBagPack>.Instance.GetItemNumber(item.m_id, Bag_Type.Bag), split[1],BaseManager<ItemBagPack>.Instance.GetItemNumber(item.m_id, Bag_Type.Bag) < int.Parse(split[1]) ? "eb0606" : "08EB06");
			child.gameObject.SetActive(true);
			UIEventListener.Get(icon.gameObject).OnClick = (g)=>{UIItemSimpleTips.Show(item.m_id);};
		}

		// Rows past this recipe's entry count are hidden, so switching to a shorter recipe leaves
		// no stale rows.
		for (int i = index; i < materailGrid.childCount; i++)
		{
			materailGrid.GetChild(i).gameObject.SetActive(false);
		}

		GridLayoutGroup gLayout = materailGrid.GetComponent<GridLayoutGroup>();
		// Turning the layout group off and on makes it lay out the newly shown or hidden rows
		// again.
		gLayout.enabled = false;
		gLayout.enabled = true;

		// Only LQ has the extra consumed material row.
		if(type != SecondaryManager.Type.LQ){
			return;
		}


		string[] materialCost = def.m_consume_materail.Split(',');
		int itemDefID = int.Parse(materialCost[0]);
		GoodsDef itemDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(itemDefID);
		SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(itemDef.m_icon, (s) => { consumeMat.Find("Icon").GetComponent<Image>().sprite = s; });//物品icon
		SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(itemDef.m_quality), (s) => { consumeMat.Find("Quality").GetComponent<Image>().sprite = s; });
		bool enough = BaseManager<ItemBagPack>.instance.GetItemNumber(itemDef.m_id, Bag_Type.Bag) >= int.Parse(materialCost[1]);
		consumeMat.Find("Consume").GetComponent<Text>().text = string.Format("<color=#{2}>{0}</color>/{1}",BaseManager<ItemBagPack>.instance.GetItemNumber(itemDef.m_id, Bag_Type.Bag), materialCost[1],enough ? "08EB06" : "eb0606");

		UIEventListener.Get(consumeMat.Find("Icon").gameObject).OnClick = (g)=>{UIItemSimpleTips.Show(itemDef.m_id);};
		// The add button appears only when short and is pointed at the missing item, and otherwise
		// its itemID is left unchanged.
		add.gameObject.SetActive(!enough);
		if(!enough){
			add.itemID = itemDef.m_id;
		}
	}
}
