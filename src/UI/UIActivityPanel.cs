/*
 * Runs the activity panel. OnLoaded caches the widgets and wires the tabs, and PreShow selects a
 * tab from a string argument or falls back to the first tab. Selecting tab 0 or 1 sends a list
 * request for type index + 1; the reply comes back as ActivityList_Update, and ShowList reads the
 * items from ActivityData and fills reused UIActivityItem rows, hiding spare ones.
 * ActivityList_Filter passes in a ready list to OnFilterItem, which fills rows the same way and
 * raises the guide event one fixed update later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;

namespace UI
{
    public class UIActivityPanel : UIFrameWork.UIBase
    {
        public override void OnLoaded()
        {
            // Runs before PreShow; ToggleSetting here already selects the first tab, which sends
            // the type 1 list request.
            base.OnLoaded();
            this._toggleGroup = UITools.RecursionSearch(base.transform, "Toggle_Group").GetComponent<ToggleGroup>();
            this.weekToggle = UITools.RecursionSearch(base.transform, "Toggle_Week").GetComponent<Toggle>();
            this.listView = UITools.RecursionSearch(base.transform, "List_View").GetComponent<ScrollRect>();
            this.close = UITools.RecursionSearch(base.transform, "Close").gameObject;
            this.empty = UITools.RecursionSearch(base.transform, "Empty").gameObject;
            this.activityTips = UITools.RecursionSearch(base.transform, "ActivityTips").gameObject;
            scrollViewContent = base.transform.Find("List_View/Viewport/Content").GetComponent<RectTransform>();
            // currentToggle is cleared before ToggleSetting so OnClickToggle does not skip the
            // first tab as already selected.
            this.currentToggle = null;
            this.ToggleSetting();
            UIEventListener.Get(close).OnClick = (GameObject go) =>
            {
                HideSelf();
            };
        }

        public override void PreShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
        {
            // With no arguments, currentToggle is reset so OnClickToggle sends the request again
            // even if tab 0 was already current.
            base.PreShow(_pre_ui, _args);

            this.weekToggle.onValueChanged.AddListener(this.OnClickWeek);
            if (_args.Length > 0)
            {
                string index = _args[0] as string;
                // TryParse writes toggleIndex even when no tab is selected: a failed parse leaves
                // 0, and an out-of-range number such as 5 leaves 5, which makes ShowList ignore
                // updates. "1" with three tabs selects the second tab and requests list type 2.
                if (int.TryParse(index, out toggleIndex) && (toggleIndex < _toggleGroup.transform.childCount))
                {
                    _toggleGroup.transform.GetChild(toggleIndex).GetComponent<Toggle>().isOn = true;
                    OnClickToggle(_toggleGroup.transform.GetChild(toggleIndex).gameObject);
                }
                
            }
            else
            {
                this.currentToggle = null;
                Toggle togle = _toggleGroup.transform.GetChild(0).GetComponent<Toggle>();
                togle.isOn = true;
                OnClickToggle(togle.gameObject);
            }

            // Scrolls the list back to the top every time the panel is shown.
            scrollViewContent.anchoredPosition = Vector2.zero;
        }

        private void OnClickWeek(bool arg0)
        {
             // The Normal child is visible while the week toggle is off.
             weekToggle.transform.Find("Normal").gameObject.SetActive(!arg0);
        }

        public override void OnHide(UIFrameWork.UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            // Closes the shared tips popup along with the panel.
            this.activityTips.SetActive(false);
        }

        void OnEnable()
        {
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent<int>(Game.GameEventEnum.ActivityList_Update, ShowList);
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent<int,List<ProtoMessage.ActivityItem>>(Game.GameEventEnum.ActivityList_Filter, this.OnFilterItem);
        }

        void OnDestroy()
        {
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent<int>(Game.GameEventEnum.ActivityList_Update, ShowList);
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent<int,List<ProtoMessage.ActivityItem>>(Game.GameEventEnum.ActivityList_Filter, this.OnFilterItem);
        }

        /// <summary>
        /// Fills rows from the list it is given: InstantiateChild supplies the child at index
        /// count, each row is shown with the list type, and later children are deactivated, e.g. 3
        /// items with 5 existing children hides children 3 and 4. A null or empty list shows the
        /// Empty marker.
        /// </summary>
        private void OnFilterItem(int type,List<ProtoMessage.ActivityItem> list)
        {
            int count = 0;
            this.empty.SetActive(list == null || list.Count == 0);
            if (list != null)
            {
                foreach (ProtoMessage.ActivityItem item in list)
                {
                    Transform t = UITools.InstantiateChild(count, listView.content);
                    t.gameObject.SetActive(true);
                    t.GetComponent<UIActivityItem>().Show(item, type);

                    ++count;
                }
            }

            for (int i = count; i < listView.content.childCount; ++i)
            {
                listView.content.GetChild(i).gameObject.SetActive(false);
            }

            UITools.SetScrollViewArea(listView, count);

            // Waits one fixed update so the guide event fires after the rows above have been
            // shown.
            StartCoroutine(IEGuide());
        }
        /// <summary>
        /// 广播新手引导. 引导系统之前订阅了此事件.
        /// </summary>
        /// <returns></returns>
        private IEnumerator IEGuide()
        {
            yield return new WaitForFixedUpdate();
            Debug.Log("呼唤新手引导");
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.OnEvent(Game.GameEventEnum.GuideEvent);
        }

        void ShowList(int type)
        {
            // Only tabs 0 and 1 request lists, so updates are ignored while a higher tab is
            // selected.
            if (this.toggleIndex > 1)
            {
                return;
            }
            // Reads the stored list for this type from ActivityData and fills rows the same way
            // OnFilterItem does, but without the guide event.
            var list = Util.BaseManager<ActivityData>.Instance.GetActivityItems(type);
            int count = 0;
            this.empty.SetActive(list == null || list.Count == 0);
            if (list != null)
            {
                foreach (ProtoMessage.ActivityItem item in list)
                {
                    Transform t = UITools.InstantiateChild(count, listView.content);
                    t.gameObject.SetActive(true);
                    t.GetComponent<UIActivityItem>().Show(item, type);
                    ++count;
                }
            }

            for (int i = count; i < listView.content.childCount; ++i)
            {
                listView.content.GetChild(i).gameObject.SetActive(false);
            }

            UITools.SetScrollViewArea(listView, count);
        }

        /// <summary>
        /// Type 1 puts recommended items first; type 2 orders by time and then puts recommended
        /// items first; any other type returns null.
        /// </summary>
        List<ProtoMessage.ActivityItem> Sort(List<ProtoMessage.ActivityItem> list, int type)
        {
            List<ProtoMessage.ActivityItem> items = null;
            switch (type)
            {
                case 1:
                    items = RecommendSort(list);
                    break;
                case 2:
                    items = TimeSort(list);
                    items = RecommendSort(items);
                    break;
            }
            return items;
        }

        /// <summary>
        /// Exchange sort in place on the first limit window: the earlier start comes first, and
        /// equal starts put the earlier end first. Pairs with a missing definition are not swapped,
        /// and the same list instance is returned.
        /// </summary>
        List<ProtoMessage.ActivityItem> TimeSort(List<ProtoMessage.ActivityItem> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                for (int j = i + 1; j < list.Count; j++)
                {

                    ActivityDef A = Util.SingleInstance.SingleInstance<ActivityDefManager>.Instance.GetDataByID(list[i].itemModelId);
                    ActivityDef B = Util.SingleInstance.SingleInstance<ActivityDefManager>.Instance.GetDataByID(list[j].itemModelId);
                    ActivityData.LimitTimeData limitA = Util.BaseManager<ActivityData>.Instance.GetLimitTime(A);
                    if (A != null && B != null)
                    {
                        ActivityData.LimitTimeData limitB = Util.BaseManager<ActivityData>.Instance.GetLimitTime(B);
                        if (limitA.limitTimes[0].startTime.TotalSeconds > limitB.limitTimes[0].startTime.TotalSeconds)
                        {
                            ProtoMessage.ActivityItem item = list[j];
                            list[j] = list[i];
                            list[i] = item;
                        }
                        else if (limitA.limitTimes[0].startTime.TotalSeconds == limitB.limitTimes[0].startTime.TotalSeconds)
                        {
                            if (limitA.limitTimes[0].endTime.TotalSeconds > limitB.limitTimes[0].endTime.TotalSeconds)
                            {
                                ProtoMessage.ActivityItem item = list[j];
                                list[j] = list[i];
                                list[i] = item;
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Items with tag 4 and a known definition move to the front in their original order,
        /// followed by the rest, e.g. tags [1,4,2,4] become [4,4,1,2]. When nothing is recommended
        /// the input list itself is returned; otherwise a new list is built.
        /// </summary>
        List<ProtoMessage.ActivityItem> RecommendSort(List<ProtoMessage.ActivityItem> list)
        {
            List<ProtoMessage.ActivityItem> items = null;
            List<ProtoMessage.ActivityItem> recommends = new List<ProtoMessage.ActivityItem>();
            List<ProtoMessage.ActivityItem> normals = new List<ProtoMessage.ActivityItem>();
            foreach (ProtoMessage.ActivityItem item in list)
            {
                ActivityDef def = Util.SingleInstance.SingleInstance<ActivityDefManager>.Instance.GetDataByID(item.itemModelId);
                if (def != null && item.tag == 4)
                {
                    recommends.Add(item);

                }
                else
                {
                    normals.Add(item);
                }
            }
            if (recommends.Count > 0)
            {
                items = new List<ProtoMessage.ActivityItem>();
                foreach (ProtoMessage.ActivityItem item in recommends.Concat(normals))
                {
                    items.Add(item);
                }
            }
            else
            {
                items = list;
            }

            return items;
        }

        /// <summary>
        /// Sets the click handler on every tab, turns the first tab on and the others off, and
        /// fires the first tab's value change and click so its list is requested.
        /// </summary>
        void ToggleSetting()
        {
            int count = 0;
            foreach (Transform child in _toggleGroup.transform)
            {
                UIEventListener.Get(child.gameObject).OnClick = this.OnClickToggle;
                if (count == 0)
                {
                    child.GetComponent<Toggle>().isOn = true;
                    child.GetComponent<Toggle>().onValueChanged.Invoke(true);
                    OnClickToggle(child.gameObject);
                }
                else
                {
                    child.GetComponent<Toggle>().isOn = false;
                }

                ++count;
            }
        }

        void OnClickToggle(GameObject obj)
        {
            // Selecting the tab that is already current does nothing, so the same request is not
            // sent twice.
            if (this.currentToggle == obj)
            {
                return;
            }

            this.currentToggle = obj;
            int index = obj.transform.GetSiblingIndex();
            toggleIndex = index;
            // Tabs at index 2 and above hide the week toggle's Normal child and send no list
            // request; tabs 0 and 1 show it and request list type index + 1.
            if (index > 1)
            {
                weekToggle.transform.Find("Normal").gameObject.SetActive(false);
            }
            else
            {
                weekToggle.transform.Find("Normal").gameObject.SetActive(true);
            }
            if (index < 2)
            {
                Util.BaseManager<ActivityData>.Instance.SendActivityListREQ(index + 1);
            }
        }

        ScrollRect listView;
        ToggleGroup _toggleGroup;
        GameObject currentToggle;
        GameObject close;
        GameObject empty;
        GameObject activityTips;
        Toggle weekToggle;
        RectTransform scrollViewContent;


        /// <summary>
        /// Index of the selected tab, set by OnClickToggle and by the parse in PreShow.
        /// </summary>
        private int toggleIndex;
    }
}


/// <summary>
/// Pairs an activity definition with a click callback for the tips view.
/// </summary>
public class UIActivityTipsData
{
    public ActivityDef def;
    public System.Action<GameObject> onClick;
}
