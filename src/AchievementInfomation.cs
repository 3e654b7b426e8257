/*
 * Summary panel of achievement progress. Each time it is enabled it recomputes overall completion
 * and fills one progress row per category in FilterDatas, reusing grid children by index and
 * hiding any extra rows.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementInfomation : MonoBehaviour
{
    Slider total;
    Transform grid;
    private void Awake()
    {
        total = UITools.RecursionSearch(transform, "Total").GetComponent<Slider>();
        grid = UITools.RecursionSearch(transform, "Grid");
        grid.gameObject.SetActive(true);
    }

    /// <summary>
    /// Overall progress is the completed count divided by the number of achievement definitions, so
    /// 30 of 120 gives a slider value of 0.25 and the label "30/120". Because this runs only on
    /// enable, calling Show while the panel is already active does not refresh it.
    /// </summary>
    private void OnEnable()
    {
        int value = Util.BaseManager<AchievementManager>.Instance.GetTotalValue();
        int max = Util.SingleInstance.SingleInstance<AchievementDefManager>.Instance.data.Count;
        total.value = value / (float)max;
        total.transform.Find("Value").GetComponent<Text>().text = string.Format("{0}/{1}", value, max);
        int i = 0;
        var cs = Util.BaseManager<AchievementManager>.Instance.FilterDatas;
        foreach (var item in cs)
        {
            var child = UITools.InstantiateChild(i, grid);
            UITools.AddChild(child.gameObject, grid);
            child.gameObject.SetActive(true);
            child.Find("Name").GetComponent<Text>().text = item.Key;
            // Each row's slider uses the category's target value over the number of achievements
            // in that category.
            child.GetComponent<Slider>().value = Util.BaseManager<AchievementManager>.Instance.GetTargetValue(item.Value) / item.Value.Count;
            child.Find("Value").GetComponent<Text>().text = string.Format("{0}/{1}", Util.BaseManager<AchievementManager>.Instance.GetTargetValue(item.Value), item.Value.Count);
            i++;
        }
        // Rows left over from a previous fill with more categories are hidden rather than
        // destroyed.
        for (int j = i; j < grid.childCount; j++)
        {
            grid.GetChild(j).gameObject.SetActive(false);
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }
    public void Close()
    {
        gameObject.SetActive(false);
    }
}
