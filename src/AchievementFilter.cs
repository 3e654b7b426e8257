/*
 * Builds and maintains the achievement category list in a scroll view. The list holds one
 * top-level entry for a fixed language string, one per key of the manager's FilterDatas, and
 * second-level entries inserted under whichever top-level entry is selected. Selection events from
 * the manager reach OnFilter, which either asks the parent panel for its summary or expands child
 * entries and passes a filtered achievement list to the panel. Entries are reused through a
 * per-type pool: RecoverAllItem parks them inactive under the viewport, and GetItemObject draws
 * from that pool before cloning the MainItem or ChildItem template. The manager's currentMain and
 * the local currentTag together decide what UpdateList refreshes when the achievement list event
 * fires.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class AchievementFilter : MonoBehaviour
{
    private ScrollRect view;
    AchievementFilterItem main;
    AchievementFilterItem child;
    UIAchievementPanel panel;
    Text titleName;

    /// <summary>
    /// Tag of the last selected child entry. It is cleared on disable, and while it is empty
    /// UpdateList does nothing.
    /// </summary>
    string currentTag;
    /// <summary>
    /// Inactive entries grouped by entry type. Each list is created on the first recovery of that
    /// type.
    /// </summary>
    Dictionary<AchievementFilterItem.Type, List<GameObject>> pooling = new Dictionary<AchievementFilterItem.Type, List<GameObject>>();

    public AutoRedPointCheck autoRed;

    /// <summary>
    /// Expects to sit directly under the UIAchievementPanel and finds its templates by child name.
    /// The manager events are subscribed here and removed only in OnDestroy, so the handlers keep
    /// running while this object is disabled.
    /// </summary>
    private void Awake()
    {
        panel = transform.parent.GetComponent<UIAchievementPanel>();
        view = GetComponent<ScrollRect>();
        main = UITools.AddMissComponent<AchievementFilterItem>(UITools.RecursionSearch(transform, "MainItem").gameObject);
        child = UITools.AddMissComponent<AchievementFilterItem>(UITools.RecursionSearch(transform, "ChildItem").gameObject);
        titleName = UITools.RecursionSearch(transform, "TitleName").GetComponent<Text>();
        Util.BaseManager<AchievementManager>.Instance.FilterEvent += OnFilter;
        Util.BaseManager<AchievementManager>.Instance.RecoverEvent += OnRecover;
        Game.GameEventManager.Instance.AddEvent(Game.GameEventEnum.AchievementList, UpdateList);
    }

 

    private void OnDisable()
    {
        currentTag = string.Empty;
    }
    private void OnDestroy()
    {
        Util.BaseManager<AchievementManager>.Instance.FilterEvent -= OnFilter;
        Util.BaseManager<AchievementManager>.Instance.RecoverEvent -= OnRecover;
        Game.GameEventManager.Instance.RemoveEvent(Game.GameEventEnum.AchievementList, UpdateList);
    }

    /// <summary>
    /// Handler for the achievement list event. It needs both a current main category and a child
    /// tag. It then re-shows either the panel summary, when the main category equals the fixed
    /// language entry, or the achievement list for that main and child pair.
    /// </summary>
    void UpdateList()
    {
        if (string.IsNullOrEmpty(Util.BaseManager<AchievementManager>.Instance.currentMain) || string.IsNullOrEmpty(currentTag))
        {
            return;
        }
        if (Util.BaseManager<AchievementManager>.Instance.currentMain == Util.Helper.GetLanguage(50010148))
        {
            panel.TotalPreview();
        }
        else
        {
            var list = Util.BaseManager<AchievementManager>.Instance.Filter(AchievementFilterItem.Type.Child, Util.BaseManager<AchievementManager>.Instance.currentMain, currentTag);
            panel.AchievementView(list);
        }
    }

    /// <summary>
    /// Rebuilds the entries only when no main category is selected, which is the state the panel
    /// leaves on disable. Every entry goes back to the pool first. If the filter data is not loaded
    /// yet, Show is passed as the load callback instead of being called directly. The first entry
    /// in content is then selected by turning its toggle on.
    /// </summary>
    public void UpdateShow()
    {
        if (string.IsNullOrEmpty(Util.BaseManager<AchievementManager>.Instance.currentMain))
        {
            RecoverAllItem(AchievementFilterItem.Type.All);
            if (Util.BaseManager<AchievementManager>.Instance.FilterDatas.Count == 0)
            {
                Util.BaseManager<AchievementManager>.Instance.InitFilterItemData(Show);  
            }
            else
            {
                Show();
            }
            view.content.GetChild(0).GetComponent<Toggle>().isOn = true;
        }
    
    }

    /// <summary>
    /// Adds the fixed summary entry first, with its red marker hidden. It then adds one main entry
    /// per FilterDatas key and registers each entry's red marker under the key plus "MAIN_ACHIEVE",
    /// so key "Battle" becomes "BattleMAIN_ACHIEVE". Dynamic reds are cleared beforehand so that
    /// pooled entries do not keep earlier registrations.
    /// </summary>
    void Show()
    {
        var item = GetItemObject(AchievementFilterItem.Type.Main).GetComponent<AchievementFilterItem>();
        UITools.AddChild(item.gameObject, view.content);
        item.Show(AchievementFilterItem.Type.Main, Util.Helper.GetLanguage(50010148));
        item.red.SetActive(false);
        autoRed.ClearAllDynamicRed();
        var datas = Util.BaseManager<AchievementManager>.Instance.FilterDatas;
        foreach (var data in datas)
        {
            item = GetItemObject(AchievementFilterItem.Type.Main).GetComponent<AchievementFilterItem>();
            UITools.AddChild(item.gameObject, view.content);
            item.Show(AchievementFilterItem.Type.Main, data.Key);
            autoRed.AddDynamicRed(item.red, data.Key + "MAIN_ACHIEVE");
         
        }
        autoRed.OnCheck(autoRed.type);
        UITools.SetScrollViewArea(view, -1);
        
        // Unity cannot start a coroutine on an inactive GameObject, so the guide event is raised
        // only while active.
        if (gameObject.activeSelf)
        {
            StartCoroutine(OnCenter());
        }
    }

    IEnumerator OnCenter()
    {
        // Waiting until the end of the frame lets the guide event run after the rebuilt list has
        // been laid out.
        yield return new WaitForEndOfFrame();
        Game.GameEventManager.Instance.OnEvent(Game.GameEventEnum.GuideEvent);
    }


    /// <summary>
    /// selectIndex is the clicked entry's sibling index plus one, so new children land directly
    /// beneath it. For a non-summary main tag, each achievement's localized filter string is split
    /// on '|', and its second part becomes a child tag, added once per distinct value. For example,
    /// selectIndex 3 with three distinct tags gives sibling indexes 3, 4 and 5. currentMain is
    /// updated only on this path, not for the summary entry.
    /// </summary>
    void OnFilter(AchievementFilterItem.Type type,string tag,int selectIndex)
    {
        titleName.text = tag;
        // Records which child tags already have an entry, so that achievements sharing a tag
        // produce a single entry.
        Dictionary<string, AchievementManager.AchievementData> vs = new Dictionary<string, AchievementManager.AchievementData>();
        switch (type)
        {
            case AchievementFilterItem.Type.Main:
                if (tag == Util.Helper.GetLanguage(50010148))
                {
                    // The summary shows the result view at a height of 295, while a child
                    // selection uses 528.
                    panel.view.GetComponent<RectTransform>().sizeDelta = new Vector2(708.5f,295);
                    panel.TotalPreview();
                }
                else
                {
                    int index = 0;
                    var list = Util.BaseManager<AchievementManager>.Instance.Filter(type, tag);
                    // Removes the previous set of child red registrations before the new children
                    // register theirs.
                    autoRed.ClearContainsKeyRed("CHILD_ACHIEVE");
                    foreach (var data in list)
                    {
                        // Assumes every filter string contains at least one '|', because index 1
                        // is read directly.
                        string[] split = Util.Helper.GetLanguage(data.def.m_filter).Split('|');
                        if (!vs.ContainsKey(split[1]))
                        {
                            var item = GetItemObject(AchievementFilterItem.Type.Child).GetComponent<AchievementFilterItem>();
                            UITools.AddChild(item.gameObject, view.content);
                            item.transform.SetSiblingIndex(selectIndex + index);

                            item.Show(AchievementFilterItem.Type.Child, split[1]);
                            vs.Add(split[1], data);
                            autoRed.AddDynamicRed(item.red, split[1] + "CHILD_ACHIEVE");
                            index++;
                        }
                    }
                    autoRed.OnCheck(autoRed.type);
                    UITools.SetScrollViewArea(view, -1);
                    Util.BaseManager<AchievementManager>.Instance.currentMain = tag;
                }

                break;
            case AchievementFilterItem.Type.Child:
                // Stored so that a later achievement list event can refresh this same child
                // selection.
                currentTag = tag;
                panel.empty.SetActive(false);
                panel.infomation.Close();
                panel.view.GetComponent<RectTransform>().sizeDelta = new Vector2(708.5f, 528);
                var data_list = Util.BaseManager<AchievementManager>.Instance.Filter(type, Util.BaseManager<AchievementManager>.Instance.currentMain, tag);
                panel.AchievementView(data_list);
                break;
        }

        // Every selection, whether main or child, re-raises the guide event after the next fixed
        // update.
        StartCoroutine(IEGuide());
    }
    IEnumerator IEGuide()
    {
        yield return new WaitForFixedUpdate();
        Debug.Log("呼唤新手引导");
        Game.GameEventManager.Instance.OnEvent(Game.GameEventEnum.GuideEvent);
    }

    /// <summary>
    /// When a main entry's toggle turns off, all child entries return to the pool and its sub-list
    /// collapses. Deselecting a child changes nothing here.
    /// </summary>
    void OnRecover(AchievementFilterItem.Type type)
    {
        switch (type)
        {
            case AchievementFilterItem.Type.Main:
                RecoverAllItem(AchievementFilterItem.Type.Child);
                break;
        }
    }

    /// <summary>
    /// Collects the matches first and moves them afterwards, because reparenting while enumerating
    /// view.content would change the collection being walked. Type.All recovers every entry. Each
    /// child of content must carry an AchievementFilterItem.
    /// </summary>
    void RecoverAllItem(AchievementFilterItem.Type type)
    {
        List<AchievementFilterItem> recovers = new List<AchievementFilterItem>();
        foreach (Transform item in view.content)
        {
            var com = item.GetComponent<AchievementFilterItem>();
            if (com.type == type || type==AchievementFilterItem.Type.All)
            {
                recovers.Add(com);
            }
        }
        foreach (var item in recovers)
        {
            if (!pooling.ContainsKey(item.type))
            {
                pooling.Add(item.type, new List<GameObject>());
            }
            var list = pooling[item.type];
            // Moving the entry to the viewport takes it out of content, so later content scans and
            // index lookups no longer see it.
            item.transform.SetParent(view.viewport);
            list.Add(item.gameObject);
            item.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the first pooled object of the type, or a new clone when the pool is missing or
    /// empty. A pooled object comes back inactive, and the item's Show reactivates it. For Type.All
    /// the result is null.
    /// </summary>
    GameObject GetItemObject(AchievementFilterItem.Type type)
    {
        GameObject obj = null;
        if (pooling.ContainsKey(type))
        {
            var list = pooling[type];
            if (list.Count > 0)
            {
                obj = list[0];
                list.Remove(obj);
            }
            else
            {
                obj = InstantiateFilterItem(type);
            }
        }
        else
        {
            obj = InstantiateFilterItem(type);
        }
        return obj;
    }

    /// <summary>
    /// Clones the template matching the type. Type.All and any other value give null.
    /// </summary>
    GameObject InstantiateFilterItem(AchievementFilterItem.Type type)
    {
        GameObject obj = null;
        switch (type)
        {
            case AchievementFilterItem.Type.Main:
                obj = Instantiate(main.gameObject);
                break;
            case AchievementFilterItem.Type.Child:
                obj = Instantiate(child.gameObject);
                break;
            default:
                break;
        }
        return obj;
    }
}
