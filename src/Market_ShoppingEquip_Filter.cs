/*
 * Holds the job and level filter drop-downs for the market shopping list. Show fills each scroll
 * view with one row per option. A click stores the choice in MarketData, runs FilterMsg with the
 * current job, min level and max level, and hands the result to Market_Shopping.OnFilterList with
 * 1. Each click also closes its drop-down toggle and copies the choice into the toggle's label.
 */
using System;
using System.Collections.Generic;
using Game;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using UnityEngine;
using UnityEngine.UI;

public class Market_ShoppingEquip_Filter : MonoBehaviour
{
    private Toggle jobFilter, levelFilter;
    private ScrollRect jobView, levelView;
    private Market_ShoppingFilter filterView;
    private Market_Shopping shopping;

    private void Awake()
    {
        shopping = UITools.RecursionSearch(transform.parent,"Shopping").GetComponent<Market_Shopping>();
        jobView          = UITools.RecursionSearch(transform, "JobView").GetComponent<ScrollRect>();
        levelView        = UITools.RecursionSearch(transform, "LevelView").GetComponent<ScrollRect>();
        jobFilter        = UITools.RecursionSearch(transform, "JobFilter").GetComponent<Toggle>();
        levelFilter      = UITools.RecursionSearch(transform, "LevelFilter").GetComponent<Toggle>();
        // The panel starts hidden right after it wakes.
        gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        levelFilter.transform.Find("Name").GetComponent<Text>().text = Util.Helper.GetLanguage(60001219);
        jobFilter.transform.Find("Name").GetComponent<Text>().text = Util.Helper.GetLanguage(60001220);
    }

    public void Show()
    {
        int index = 0;
        
        for (int i = 0; i < SingleInstance<StringMananger>.instance.s_career_filter_name.Length; i++)
        {
            // Each career row is named by its index, which OnClickFilterJob parses back to an int,
            // so row names must stay numeric.
            Transform g = UITools.InstantiateChild(index, jobView.content, true);
            g.name = i.ToString();
            // The listener sits on the row's Bg child, which is why the handlers read
            // obj.transform.parent.name.
            UIEventListener.Get(g.Find("Bg").gameObject).OnClick = OnClickFilterJob;
            g.Find("Name").GetComponent<Text>().text = SingleInstance<StringMananger>.instance.s_career_filter_name[i];
            index++;
        }
        SetViewport(jobView,index);
        UITools.SetScrollViewArea(jobView,index);
        // Level ranges come from global def 133 as '|'-separated entries in "min-max" form, for
        // example "10-20", and each row is named by its entry.
        string[] _level = SingleInstance<GlobalDefManager>.Instance.GetDataByID(133).m_value.Split('|');

        index = 0;
        foreach (var level in _level)
        {
            Transform g = UITools.InstantiateChild(index, levelView.content, true);
            g.name = level;
            UIEventListener.Get(g.Find("Bg").gameObject).OnClick = OnClickFilterLevel;
            g.Find("Name").GetComponent<Text>().text = level;
            index++;
        }
        SetViewport(levelView,index);
        UITools.SetScrollViewArea(levelView,index);
        
    }

    public void Filter()
    {
        // A job of 0 is passed as -1, with the stored min and max levels.
        List<StallItemAttribute> filterList = BaseManager<MarketData>.Instance.FilterMsg(
            BaseManager<MarketData>.Instance.currentJob == 0 ? -1 : BaseManager<MarketData>.Instance.currentJob,
            BaseManager<MarketData>.Instance.currentMinLevel,
            BaseManager<MarketData>.Instance.currentMaxLevel);
        shopping.OnFilterList(filterList,1);
    }

    void OnClickFilterLevel(GameObject obj)
    {
        // A row named "10-20" gives min 10 and max 20.
        string[] levelStr = obj.transform.parent.name.Split('-');
        BaseManager<MarketData>.Instance.currentMinLevel = int.Parse(levelStr[0]);
        BaseManager<MarketData>.Instance.currentMaxLevel = int.Parse(levelStr[1]);
        List<StallItemAttribute> filterList = BaseManager<MarketData>.Instance.FilterMsg(
            BaseManager<MarketData>.Instance.currentJob == 0 ? -1 :BaseManager<MarketData>.Instance.currentJob,
            BaseManager<MarketData>.Instance.currentMinLevel,
            BaseManager<MarketData>.Instance.currentMaxLevel);
        shopping.OnFilterList(filterList,1);
        levelFilter.isOn = false;
        // Invoking onValueChanged directly runs its listeners even if isOn was already false,
        // since setting the same value raises no event.
        levelFilter.onValueChanged.Invoke(false);
        levelFilter.transform.Find("Name").GetComponent<Text>().text = obj.transform.parent.name;
    }
    void OnClickFilterJob(GameObject obj)
    {
        BaseManager<MarketData>.Instance.currentJob = int.Parse(obj.transform.parent.name);
        List<StallItemAttribute> filterList = BaseManager<MarketData>.Instance.FilterMsg(
            BaseManager<MarketData>.Instance.currentJob == 0 ? -1 : BaseManager<MarketData>.Instance.currentJob,
            BaseManager<MarketData>.Instance.currentMinLevel,
            BaseManager<MarketData>.Instance.currentMaxLevel);
        shopping.OnFilterList(filterList,1);
        
        jobFilter.isOn = false;
        jobFilter.onValueChanged.Invoke(false);
        // currentJob indexes s_career_filter_name, matching the row order built in Show.
        jobFilter.transform.Find("Name").GetComponent<Text>().text = SingleInstance<StringMananger>.instance.s_career_filter_name[BaseManager<MarketData>.Instance.currentJob];
        
    }
    private void SetViewport(ScrollRect view, int idx)//限制滚动区域的最大高度
    {
        GridLayoutGroup grid = view.content.GetComponent<GridLayoutGroup>();
        RectTransform rtf = view.GetComponent<RectTransform>();
        Vector2 sizeDela = rtf.sizeDelta;

        // Adds one cell plus spacing per row beyond the first, capped at 490. For example, 5 rows
        // with cell 60 and spacing 10 add 280, while 10 rows would add 630 and are capped. The
        // amount is added to the view's current height.
        float h = (idx - 1) * (grid.cellSize.y + grid.spacing.y);
        sizeDela.y += (h > 490) ? 490 : h;
        rtf.sizeDelta = sizeDela;
    }

    /// <summary>
    /// Closes both drop-downs and fires their change listeners.
    /// </summary>
    public void ResetView()
    {
        jobFilter.isOn = false;
        jobFilter.onValueChanged.Invoke(false);
        
        levelFilter.isOn = false;
        levelFilter.onValueChanged.Invoke(false);
    }
}
