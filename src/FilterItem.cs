/*
 * One row in the filter list. Show records the tab, filter kind and refiner definition and labels
 * the row with the level or job name; a click applies that filter through SecondaryManager, clears
 * the current child tab and hides View.
 */
using Game;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

public class FilterItem : MonoBehaviour
{
	private GameObject go;
	private Text name;
	public GameObject View;
	private FilterView.Type filterType;
	private LifeskillsrefinerDef def;
	private SecondaryManager.Type tabType;

	void Awake()
	{
		go = UITools.RecursionSearch(transform, "Button").gameObject;
		name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
	}

	void Start()
	{
		UIEventListener.Get(go).OnClick = OnClick;
	}

	void OnClick(GameObject obj)
	{
		if (filterType == FilterView.Type.Level)
		{
			// Level filters pass -1 as the job, and job filters reuse the current main item's
			// level; with no main item, a job click applies no filter.
			BaseManager<SecondaryManager>.Instance.OnFilter(tabType, def.m_level, -1);
		}
		else
		{
			if(BaseManager<SecondaryManager>.Instance.currentMainItem!= null)
				BaseManager<SecondaryManager>.Instance.OnFilter(tabType, BaseManager<SecondaryManager>.Instance.currentMainItem.def.m_level, def.m_job);
		}
		BaseManager<SecondaryManager>.Instance.SetCurrentChildTab(null);
		View.SetActive(false);
	}

	public void Show(SecondaryManager.Type tabType, FilterView.Type filterType, LifeskillsrefinerDef def)
	{
		// Awake is called by hand when Show arrives before Unity has run it.
		if (name == null)
		{
			Awake();
		}
		this.tabType = tabType;
		this.filterType = filterType;
		this.def = def;
		if (filterType == FilterView.Type.Level)
		{
			name.text = def.m_level+Helper.GetLanguage(50020002);
		}
		else
		{
			name.text = SingleInstance<StringMananger>.instance.s_career_name[def.m_job];
		}
	}
}
