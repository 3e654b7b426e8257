/*
 * Drives the make panel's tab strip and its scrolling list of main and child rows. Awake finds the
 * child objects and seeds both row pools with the template rows. Start wires the tab clicks, runs
 * Init and registers the panel with SecondaryManager. A tab click sets currentMakeType, pools the
 * old rows and builds one main row per distinct level. FilterEvent, raised by
 * SecondaryManager.OnFilter, returns the old child rows to the pool and inserts new ones right
 * after the selected main row. Rows are told apart by the names "Main" and "Child", which
 * GetItemObject assigns.
 */
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using System.Collections.Generic;
using Game;
using System.Linq;
using UIFrameWork;
using Util.SingleInstance;
using Util.Network;
using ProtoMessage;
using UnityEngine.UI;
using AI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using Util;

public class Secondary_MakePanel : MonoBehaviour
{
    Transform tabs;
    ScrollRect leftView;
    GameObject currentTab;
    /// <summary>
    /// Unity calls OnEnable before the first Start, so OnEnable reruns Init only after Start has
    /// done it once.
    /// </summary>
    bool isInit;
    Transform jobFilter;
    FilterView jobView;

    GameObject mainItem;
    GameObject childItem;

    /// <summary>
    /// Pools of reusable rows; the templates are seeded in Awake, so the first rows handed out are
    /// the templates themselves.
    /// </summary>
    List<GameObject> mainItemList = new List<GameObject>();
    List<GameObject> childItemList = new List<GameObject>();

    GameObject help;
    Transform helpView;

    AutoRedPointCheck autoRed;

    void Awake()
    {
        help = UITools.RecursionSearch(transform, "Help").gameObject;
        helpView = UITools.RecursionSearch(transform, "HelpView");

        tabs = UITools.RecursionSearch(transform, "Tabs");
        leftView = UITools.RecursionSearch(transform, "Left_View").GetComponent<ScrollRect>();
        jobFilter = UITools.RecursionSearch(transform, "JobFilter");
        jobView = UITools.RecursionSearch(transform, "JobView").GetComponent<FilterView>();
        autoRed = transform.parent.GetComponent<AutoRedPointCheck>();
        mainItem = UITools.RecursionSearch(transform, "Item_Main").gameObject;
        childItem = UITools.RecursionSearch(transform, "Item_Child").gameObject;
        mainItemList.Add(mainItem);
        childItemList.Add(childItem);
    }
    void Start()
    {
        foreach (Transform child in tabs)
        {
            UIEventListener.Get(child.gameObject).OnClick = OnClickTab;
        }
        Init();
        isInit = true;
        UIEventListener.Get(jobFilter.gameObject).OnClick = OnClickFilter;
        UIEventListener.Get(help).OnClick = (obj) => {
            var message = Helper.GetLanguage(817007);
            UIManager.Instance.ShowUI("ui_explain_panel", message);
        };
        BaseManager<SecondaryManager>.Instance.MakePanel = this;
    }

    void OnClickFilter(GameObject obj)
    {
        // The tab object's name must be a member name of SecondaryManager.Type, or Enum.Parse
        // throws.
        SecondaryManager.Type type = (SecondaryManager.Type)System.Enum.Parse(typeof(SecondaryManager.Type), currentTab.name);
        if (obj.name.Contains("Job"))
        {
            // The arrow scale is chosen from the job view's state before Show is called.
            UITools.RecursionSearch(obj.transform, "Image (1)").localScale = jobView.gameObject.activeSelf ? new Vector3(1, -1, 1) * 0.7f : Vector3.one * 0.7f;
            jobView.Show(type, FilterView.Type.Job);
        }
    }

    void OnEnable()
    {
        // Subscribed on each enable and removed in OnDisable, so the handler never stacks up.
        BaseManager<SecondaryManager>.Instance.FilterEvent += OnFilter;
        if (isInit)
        {
            Init();
        }
        // Setting the toggle and invoking onValueChanged by hand makes listeners run even if the
        // toggle was already on.
        tabs.GetChild(0).GetComponent<Toggle>().isOn = true;
        tabs.GetChild(0).GetComponent<Toggle>().onValueChanged.Invoke(true);

        foreach (Transform child in tabs)
        {
            UIEventListener.Get(child.gameObject).OnClick = OnClickTab;
        }
    }

    void OnDisable()
    {
        RecoverAllItem();
        BaseManager<SecondaryManager>.Instance.FilterEvent -= OnFilter;
        // Clearing filters here means the next open starts unfiltered.
        BaseManager<SecondaryManager>.Instance.filterDic.Clear();
    }

    void OnFilter(SecondaryManager.FilterData filter, List<LifeskillsrefinerDef> list)
    {
        // Only child rows go back to the pool; a null list from DispatchEmptyFilterEvent stops
        // here.
        RecoverAllItem(1);
        if (list == null) return;

        BaseManager<SecondaryManager>.Instance.CurrentChildList = list;

        if (BaseManager<SecondaryManager>.Instance.currentMainItem == null) return;
        // Children go right after the selected main row, e.g. main at sibling 2 puts children at
        // 3, 4 and so on.
        int index = BaseManager<SecondaryManager>.Instance.currentMainItem.transform.GetSiblingIndex() + 1;
        int siblingIndex = 0;
        SecondaryManager.Type type = (SecondaryManager.Type)System.Enum.Parse(typeof(SecondaryManager.Type), currentTab.name);
        // Old child red keys are dropped before the new ones are registered; the keys match those
        // built in CheckRedData.
        autoRed.ClearContainsKeyRed("MAKECHILD");
        foreach (LifeskillsrefinerDef makeDef in list)
        {
            GameObject go = GetItemObject(1);
            go.SetActive(true);
            UITools.AddChild(go, leftView.content, true);
            go.transform.SetSiblingIndex(index + siblingIndex);
            Make_LeftChildItem item = UITools.AddMissComponent<Make_LeftChildItem>(go);

            item.Show(autoRed, makeDef, type);
            siblingIndex++;
            autoRed.AddDynamicRed(item.red, makeDef.m_level.ToString() + "MAKECHILD" + makeDef.m_type + makeDef.m_id);
        }
        autoRed.OnCheck(autoRed.type);

        UITools.SetScrollViewArea(leftView, -1);

        if (filter.job != -1)
            jobFilter.Find("Name").GetComponent<Text>().text = SingleInstance<StringMananger>.instance.s_career_name[filter.job];
    }

    /// <summary>
    /// currentTab is nulled so that OnClickTab does not skip the first tab as a repeat click.
    /// </summary>
    void Init()
    {
        if (currentTab != null) currentTab.GetComponent<Toggle>().isOn = false;
        currentTab = null;
        OnClickTab(tabs.GetChild(0).gameObject);
    }

    void OnClickTab(GameObject obj)
    {
        // A click on the tab that is already current does nothing.
        if (currentTab != null && currentTab == obj)
            return;
        if (BaseManager<SecondaryManager>.Instance.currentMainItem != null)
        {
            BaseManager<SecondaryManager>.Instance.currentMainItem.Select(false);
        }
        BaseManager<SecondaryManager>.Instance.filterDic.Clear();
        BaseManager<SecondaryManager>.Instance.SetCurrentChildTab(null);

        currentTab = obj;

        BaseManager<SecondaryManager>.Instance.currentMakeType = (SecondaryManager.Type)System.Enum.Parse(typeof(SecondaryManager.Type), obj.name);
        RecoverAllItem();
        UpdateFilterText(BaseManager<SecondaryManager>.Instance.currentMakeType);
        jobView.gameObject.SetActive(false);
        CheckFilter(BaseManager<SecondaryManager>.Instance.currentMakeType);
    }

    /// <summary>
    /// type 0 recovers both kinds of row, 1 only child rows, 2 only main rows. Child rows are moved
    /// under the viewport, while main rows stay under the content, inactive. Main rows are pooled
    /// only if absent from the pool; child rows are added without that check.
    /// </summary>
    void RecoverAllItem(int type = 0)
    {
        List<Transform> allList = new List<Transform>();
        foreach (Transform t in leftView.content)
        {
            if (t.name == "Main" && (type == 0 || type == 2))
                allList.Add(t);
            if (t.name == "Child" && (type == 0 || type == 1))
                allList.Add(t);
        }

        foreach (var t in allList)
        {
            if (t.name == "Main" && (type == 0 || type == 2) && !mainItemList.Contains(t.gameObject))
                mainItemList.Add(t.gameObject);
            if (t.name == "Child" && (type == 0 || type == 1))
            {
                childItemList.Add(t.gameObject);
                t.SetParent(leftView.viewport);
            }

            t.gameObject.SetActive(false);
        }
    }

    void CheckFilter(SecondaryManager.Type type)
    {
        foreach (Transform child in leftView.content)
        {
            child.gameObject.SetActive(false);
        }

        SingleInstance<GameEventManager>.Instance.OnEvent<LifeskillsrefinerDef, SecondaryManager.Type>(GameEventEnum.FuseSelectUpdate, null, type);

        List<LifeskillsDef> list = BaseManager<SecondaryManager>.Instance.GetMaxLevel((int)type);

        autoRed.ClearContainsKeyRed("MAKEMAIN");

        // One main row per distinct level from GetMaxLevel, in list order, which FindLeftIndex
        // relies on.
        for (int i = 0; i < list.Count; i++)
        {
            GameObject go = GetItemObject(0);
            UITools.AddChild(go, leftView.content, true);
            Make_LeftMainItem item = UITools.AddMissComponent<Make_LeftMainItem>(go);
            item.Show(autoRed, type, list[i]);
            autoRed.AddDynamicRed(item.red, list[i].m_level.ToString() + "MAKEMAIN" + list[i].m_type);
        }
        autoRed.OnCheck(TrackPointType.ExpertJob);

        UITools.SetScrollViewArea(leftView, -1);
    }

    /// <summary>
    /// itemType 0 gives a main row and any other value a child row, popped from the pool or cloned
    /// from the template, then renamed so RecoverAllItem can find it.
    /// </summary>
    GameObject GetItemObject(int itemType)
    {
        GameObject gameObject = null;

        if (itemType == 0)
        {
            if (mainItemList.Count > 0)
            {
                gameObject = mainItemList[0];
                mainItemList.Remove(gameObject);
            }
            else
            {
                gameObject = GameObject.Instantiate(mainItem);
            }

            gameObject.name = "Main";
            return gameObject;
        }

        if (childItemList.Count > 0)
        {
            gameObject = childItemList[0];
            childItemList.Remove(gameObject);
        }
        else
        {
            gameObject = GameObject.Instantiate(childItem);
        }

        gameObject.name = "Child";
        return gameObject;
    }

    void UpdateFilterText(SecondaryManager.Type type)
    {
        jobFilter.Find("Name").GetComponent<Text>().text = Helper.GetLanguage(60001220);

        // The job filter is shown only on the LQ tab.
        jobFilter.gameObject.SetActive(type == SecondaryManager.Type.LQ);
    }

    #region frominterface

    public void ShowTab(SecondaryManager.Type type)
    {
        // Tab index is the type value minus 5, so LQ, LY and LJ map to children 0, 1 and 2; the
        // tab order must match.
        Toggle t = tabs.GetChild((int)type - 5).GetComponent<Toggle>();
        t.isOn = true;
        OnClickTab(t.gameObject);
    }

    /// <summary>
    /// Child rows sit right after their main row, so child k is at sibling Mainindex+k+1, e.g. main
    /// 1, child 2 gives sibling 4.
    /// </summary>
    public void ShowLeftTab(int Mainindex, int childIndex)
    {
        Transform transform = leftView.content.GetChild(Mainindex);
        transform.GetComponent<Make_LeftMainItem>().OnClickMain(transform.gameObject);

        transform = leftView.content.GetChild(Mainindex + childIndex + 1);
        transform.GetComponent<Make_LeftChildItem>().OnClickChild(transform.gameObject);
    }
    #endregion
}
