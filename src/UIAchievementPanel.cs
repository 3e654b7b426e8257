/*
 * Achievement window that wires together the category filter, the summary panel, the reward box
 * preview and the result scroll view. On enable it requests the achievement list and, once the
 * AchievementList event fires, has the filter build its entries. The filter then calls back into
 * TotalPreview or AchievementView to fill the scroll view. Disabling clears the manager's
 * currentMain, which lets the filter rebuild from scratch on the next opening.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;

public class UIAchievementPanel : UIBase
{
    private AchievementFilter filterView;
    public ScrollRect view;
    public GameObject empty;
    public AchievementInfomation infomation;
    GameObject close;
    Achievement_BoxPreview boxPreview;

    AutoRedPointCheck autoRed;

    private void Awake()
    {
        autoRed = GetComponent<AutoRedPointCheck>();
        view = UITools.RecursionSearch(transform, "Scroll View").GetComponent<ScrollRect>();
        close = UITools.RecursionSearch(transform, "Close").gameObject;
        filterView = UITools.AddMissComponent < AchievementFilter>(UITools.RecursionSearch(transform, "FilterView").gameObject);
        // The filter reads this red-point checker when it builds entries, so the two share one
        // instance.
        filterView.autoRed = autoRed;
        infomation = UITools.AddMissComponent<AchievementInfomation>(UITools.RecursionSearch(transform, "Infomation").gameObject);
        empty = UITools.RecursionSearch(transform, "Empty").gameObject;
        boxPreview = UITools.RecursionSearch(transform, "BoxView").GetComponent<Achievement_BoxPreview>();
        infomation.gameObject.SetActive(false);
    }

    private void Start()
    {
        UIEventListener.Get(close).OnClick = go => HideSelf();
    }
    private void OnEnable()
    {
       
        Util.BaseManager<AchievementManager>.Instance.SendAchievementListRequest();
        boxPreview.gameObject.SetActive(false);
        Game.GameEventManager.Instance.AddEvent(Game.GameEventEnum.AchievementList, Begining);
        Util.BaseManager<AchievementManager>.Instance.ShowBoxViewEvent += ShowBoxPreview;
    }

    private void OnDisable()
    {
        // An empty currentMain is the condition AchievementFilter.UpdateShow checks before
        // rebuilding the list.
        Util.BaseManager<AchievementManager>.Instance.currentMain = string.Empty;
        Game.GameEventManager.Instance.RemoveEvent(Game.GameEventEnum.AchievementList, Begining);
        Util.BaseManager<AchievementManager>.Instance.ShowBoxViewEvent -= ShowBoxPreview;
    }

    private void ShowBoxPreview(AchievementDef obj)
    {
        boxPreview.Show(obj);
    }

    /// <summary>
    /// Shows the summary panel only when no main category is selected, or when the selected one is
    /// the fixed summary entry.
    /// </summary>
    void Begining()
    {
        filterView.UpdateShow();
        if (string.IsNullOrEmpty(Util.BaseManager<AchievementManager>.Instance.currentMain) || Util.BaseManager<AchievementManager>.Instance.currentMain == Util.Helper.GetLanguage(50010148))
        {
            infomation.Show();
        }
    }

    /// <summary>
    /// Fills the result view from the latest achievements and reuses content children by index.
    /// Extra children are hidden, and the empty marker appears when the list has no items. Briefly
    /// deactivating and reactivating the view before setting verticalNormalizedPosition to 1 leaves
    /// it scrolled to the top. The summary panel is shown in both cases.
    /// </summary>
    public void TotalPreview()
    {
       var list = Util.BaseManager<AchievementManager>.Instance.GetLatestAchievement();
        empty.SetActive(list.Count == 0);
        if (!empty.activeSelf)
        {
            int index = 0;
            foreach (var item in list)
            {
                var child = UITools.InstantiateChild(index,view.content);
                UITools.AddChild(child.gameObject,view.content);
                UITools.AddMissComponent<UIAchievementItem>(child.gameObject).Show(item, null);
                index++;
            }
            for (int i = index; i < view.content.childCount; i++)
            {
                view.content.GetChild(i).gameObject.SetActive(false);
            }
            UITools.SetScrollViewArea(view, index);
            view.gameObject.SetActive(false);
            view.gameObject.SetActive(true);
            view.verticalNormalizedPosition = 1;
        }
        else
        {
            for (int i = 0; i < view.content.childCount; i++)
            {
                view.content.GetChild(i).gameObject.SetActive(false);
            }
        }
        infomation.Show();
    }

    /// <summary>
    /// Fills the view with each achievement's data and definition, reusing and hiding children in
    /// the same way as TotalPreview. It leaves the empty marker alone, which the filter hides
    /// before calling here for a child selection.
    /// </summary>
    public void AchievementView(List<AchievementManager.AchievementData> list)
    {
        int index = 0;
        foreach (var data in list)
        {
            var child = UITools.InstantiateChild(index, view.content);
            UITools.AddChild(child.gameObject, view.content);
            UITools.AddMissComponent<UIAchievementItem>(child.gameObject).Show(data.data, data.def);
            index++;
        }
        for (int i = index; i < view.content.childCount; i++)
        {
            view.content.GetChild(i).gameObject.SetActive(false);
        }

        UITools.SetScrollViewArea(view, index);
        view.gameObject.SetActive(false);
        view.gameObject.SetActive(true);
        view.verticalNormalizedPosition = 1;
    }
}
