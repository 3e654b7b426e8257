/*
 * Drives a row of filter tabs for the activity list. When a tab is clicked, it reads which
 * category toggle is on in the sibling "Toggle_Group" (1 for a name containing "Daily", 2 for
 * "LimitTime"). It takes the tab's sibling index as the subtype and asks ActivityData for the
 * matching items. The category and filtered list are then broadcast as ActivityList_Filter. Each
 * time the object is enabled, the first tab is selected again.
 */
using Game;
using ProtoMessage;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ActivityFilter : MonoBehaviour
{
    ToggleGroup _toggleGroup;
    void Awake()
    {
        _toggleGroup = UITools.RecursionSearch(transform.parent, "Toggle_Group").GetComponent<ToggleGroup>();
    }
    void Start()
    {
        foreach (Transform item in transform)
        {
            UIEventListener.Get(item.gameObject).OnClick = OnClickTab;
        }
    }

    void OnEnable()
    {
        int index = 0;
        foreach (Transform item in transform)
        {
            Toggle toggle = item.GetComponent<Toggle>();
            // Only the first child (index 0) is switched on; the others are switched off.
            toggle.isOn = index == 0;
            // Raises the change event explicitly, so listeners run even when isOn already held the
            // new value and Unity would not fire it.
            toggle.onValueChanged.Invoke(index == 0);
            index++;
        }
    }

    void OnClickTab(GameObject go)
    {
        int type = GetCurrentType();
        // -1 means no recognised category toggle is on, so nothing is filtered or broadcast.
        if (type == -1)
        {
            return;
        }
        // The subtype is the tab's position among its siblings, e.g. clicking the third tab gives
        // subType 2.
        int subType = go.transform.GetSiblingIndex();
        List<ActivityItem> activityList = Util.BaseManager<ActivityData>.Instance.Filter(type, subType);
        Util.SingleInstance.SingleInstance<GameEventManager>.Instance.OnEvent<int, List<ActivityItem>>(GameEventEnum.ActivityList_Filter, type, activityList);
    }


    /// <summary>
    /// 获取当前的状态
    /// 1:日常 2:限时
    /// </summary>
    /// <returns></returns>
    int GetCurrentType()
    {
        foreach (Transform item in _toggleGroup.transform)
        {
            // Children are checked in hierarchy order, and the first toggle that is on with a
            // recognised name decides the result.
            if (item.GetComponent<Toggle>().isOn && item.name.Contains("Daily"))
            {
                return 1;
            }
            else if (item.GetComponent<Toggle>().isOn && item.name.Contains("LimitTime"))
            {
                return 2;
            }
        }
        return -1;
    }

}
