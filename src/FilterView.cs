/*
 * Toggleable panel listing the distinct levels or jobs found among one tab's refiner definitions,
 * with one FilterItem row each. Show sets the tab and filter kind and then activates the object,
 * so OnEnable rebuilds the rows only after those fields are set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Util;

public class FilterView : MonoBehaviour
{
	private Transform grid;
	private SecondaryManager.Type tabType;
	private Type filterType;
	private ScrollRect scroll;

	public enum Type
	{
		Level,
		Job
	}

	void Awake()
	{
		grid = UITools.RecursionSearch(transform, "Content");
		scroll = UITools.RecursionSearch(transform, "Scroll").GetComponent<ScrollRect>();
	}

	void OnEnable()
	{
		UpdateShow();
	}

	void UpdateShow()
	{
		List<LifeskillsrefinerDef> list = BaseManager<SecondaryManager>.Instance.GetFuseDataByType(tabType);
		int index = 0;
		if (filterType == Type.Level)
		{
			List<int> levels = new List<int>();
			// Rows follow first appearance: levels 10, 10, 20 give two rows, for 10 and 20, each
			// carrying the first definition with that level.
			foreach (var l in list)
			{
				if (!levels.Contains(l.m_level))
				{
					Transform item = UITools.InstantiateChild(index, grid, true);
					item.gameObject.SetActive(true);
					item.GetComponent<FilterItem>().Show(tabType, filterType, l);
					index++;
					levels.Add(l.m_level);
				}
			}
		}
		else
		{
			List<int> jobs = new List<int>();
			foreach (var j in list)
			{
				if (!jobs.Contains(j.m_job))
				{
					Transform item = UITools.InstantiateChild(index, grid, true);
					item.gameObject.SetActive(true);
					item.GetComponent<FilterItem>().Show(tabType, filterType, j);
					index++;
					jobs.Add(j.m_job);
				}
			}
		}
		// Rows are reused by position, so surplus children from a longer earlier list are hidden
		// rather than destroyed.
		for (int i = index; i < grid.childCount; i++)
		{
			grid.GetChild(i).gameObject.SetActive(false);
		}
		UITools.SetScrollViewArea(scroll, index);
	}

	public void Show(SecondaryManager.Type tabType, Type filterType)
	{
		// A second call while the panel is open closes it and leaves the stored tab and kind
		// unchanged.
		if (gameObject.activeSelf)
		{
			gameObject.SetActive(false);
			return;
		}
		this.tabType = tabType;
		this.filterType = filterType;
		gameObject.SetActive(true);
	}
}
