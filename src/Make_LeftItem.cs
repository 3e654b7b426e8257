/*
 * Builds the two levels of a recipe list: main items are level groups for a skill type, and child
 * items are single recipes. Clicking a main item closes the one SecondaryManager remembers as
 * current, toggles itself, and has the manager filter by type and level or dispatch an empty
 * filter. Clicking a child raises FuseSelectUpdate with its recipe and type, then reruns its
 * red-point check.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using Util;
using Util.SingleInstance;
using Game;
using Util.Resources;
using ProtoMessage;

public class Make_LeftChildItem : MonoBehaviour {
	private Text name;
	private LifeskillsrefinerDef def;
	private SecondaryManager.Type type;
	private GameObject _select;
	public GameObject red;

	private AutoRedPointCheck autoRed;

	private void Awake() {
		name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
		_select = UITools.RecursionSearch(transform, "Select").gameObject;
		red = UITools.RecursionSearch(transform, "Red").gameObject;
	}

	/// <summary>
	/// Clears the selection marker, and a missing goods entry is logged and leaves the name blank.
	/// </summary>
	public void Show(AutoRedPointCheck autoRed, LifeskillsrefinerDef data, SecondaryManager.Type type) {
		this.autoRed = autoRed;
		this.type = type;
		def = data;
		_select.SetActive(false);
		GoodsDef cDef = SingleInstance<GoodsDefManager>.instance.GetDataByID(data.m_targetID);
		if(cDef == null) {
			Debug.Log("物品表不存在的ID:" + data.m_targetID);
		}
		name.text = string.Format("{0}", cDef != null ? cDef.m_name : string.Empty);
		UIEventListener.Get(this.gameObject).OnClick = OnClickChild;
	}

	public void OnClickChild(GameObject obj) {
		// SetCurrentChildTab receives this item's Select object before the event fires.
		BaseManager<SecondaryManager>.Instance.SetCurrentChildTab(_select);
		SingleInstance<GameEventManager>.Instance.OnEvent<LifeskillsrefinerDef,SecondaryManager.Type>(GameEventEnum.FuseSelectUpdate,def,type);
		
		autoRed.OnCheck(autoRed.type);
	}
}

public class Make_LeftMainItem : MonoBehaviour {
	private GameObject normal;
	private GameObject select;
	private Text name;
	private SecondaryManager.Type type;
	public LifeskillsDef def;
	private bool isOpen;

	private AutoRedPointCheck autoRed;
	public GameObject red;

	private void Awake() {
		normal = UITools.RecursionSearch(transform, "Normal").gameObject;
		select = UITools.RecursionSearch(transform, "Select").gameObject;
		name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
		red = UITools.RecursionSearch(transform, "Red").gameObject;
	}
	void Start () {
		UIEventListener.Get(gameObject).OnClick = OnClickMain;
	}

	public void OnClickMain(GameObject obj) {
		// Instance ids compare the GameObjects, so clicking the current item again skips the close
		// and only toggles it.
		if (BaseManager<SecondaryManager>.Instance.currentMainItem != null && BaseManager<SecondaryManager>.Instance.currentMainItem.gameObject.GetInstanceID() != this.gameObject.GetInstanceID())
		{
			BaseManager<SecondaryManager>.Instance.currentMainItem.Select(false);
		}
		BaseManager<SecondaryManager>.Instance.currentMainItem = this;
		Select(!isOpen);
		UITools.SetScrollViewArea(transform.parent.parent.parent.GetComponent<ScrollRect>());
	}

	void OnEnable() {
		// Reapplying isOpen on enable reruns the filter or the empty-filter dispatch, because
		// Select always does one of the two.
		Select(isOpen);
		switch(type){
			case SecondaryManager.Type.LQ:
			name.text = string.Format(Helper.GetLanguage(50010436), def.m_level);
			break;
			case SecondaryManager.Type.LY:
			name.text = string.Format(Helper.GetLanguage(50010437), def.m_level);
			break;
			case SecondaryManager.Type.LJ:
			name.text = string.Format(Helper.GetLanguage(50010438), def.m_level);
			break;

		}
	}

	public void Select(bool result) {
		isOpen = result;
		normal.SetActive(!result);
		select.SetActive(result);
		name.color = normal.activeSelf ? new Color(41 / 255.0f, 67 / 255.0f, 102 / 255.0f) : new Color(96 / 255.0f, 69 / 255.0f, 46 / 255.0f);
		if(isOpen) {
			BaseManager<SecondaryManager>.Instance.OnFilter(type, def.m_level);
		} else {
			BaseManager<SecondaryManager>.Instance.DispatchEmptyFilterEvent();
		}
	}

	public void Show(AutoRedPointCheck autoRed,SecondaryManager.Type type, LifeskillsDef def) {
		this.autoRed = autoRed;
		this.def = def;
		this.type = type;
		// Deactivating and reactivating forces OnEnable to run, which applies the new type and def
		// to the label and selection.
		gameObject.SetActive(false);
		gameObject.SetActive(true);
	}
}
