/*
 * Title panel that lays out the tab column and the title list. Opening it requests the title list;
 * the TitleList event rebuilds the tabs and selects the first one. A tab's toggle sends its tab
 * number through TitleManager.DispatchTab to OnMainTab, which fills the list. Red-point keys
 * registered here follow TitleManager.CheckRedData's "MAIN" and "Second" naming.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using Util;
using Util.SingleInstance;
using Game;

/// <summary>
/// 称号大板数据管理
/// </summary>
public class UITitlePanel : MonoBehaviour
{
    private ScrollRect leftView;
    private ScrollRect listView;
    private AutoRedPointCheck autoRed;


    private void Awake()
    {
        autoRed = GetComponent<AutoRedPointCheck>();
        leftView = UITools.RecursionSearch(transform, "LeftView").GetComponent<ScrollRect>();
        listView = UITools.RecursionSearch(transform, "Scroll View").GetComponent<ScrollRect>();
        UITools.AddMissComponent<TitleContentView>(UITools.RecursionSearch(transform, "ContentView").gameObject);

    }


    void OnEnable()
    {
        // Requests fresh data on every open; the tabs are drawn only when the TitleList event
        // arrives.
        BaseManager<TitleManager>.Instance.SendTitleListRequest();
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.TitleList, UpdateShow);
        BaseManager<TitleManager>.Instance.OnMainTab += OnMainTab;
    }

    private void OnDisable()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.TitleList, UpdateShow);
        BaseManager<TitleManager>.Instance.OnMainTab -= OnMainTab;
    }

    private void OnMainTab(int obj)
    {
        // Indexes the tab group directly, so the number must be a key that TitleManager.datas
        // already holds.
        List<TitleManager.Title> li = BaseManager<TitleManager>.Instance.datas[obj];
        int i = 0;
        // Drops the previous tab's row red points before registering keys for the rows being
        // shown.
        autoRed.ClearContainsKeyRed("Second");
        foreach (var item in li)
        {
            Transform t = UITools.InstantiateChild(i, listView.content, true);
            UITools.AddChild(t.gameObject, listView.content, true);
            UITitleItem slot = UITools.AddMissComponent<UITitleItem>(t.gameObject);
            slot.Show(item);
            autoRed.AddDynamicRed(slot.red, item.def.m_id + "Second");
            i++;
        }
        autoRed.OnCheck(autoRed.type);
        // Rows past the current count are hidden, so leftover rows from a longer earlier tab stay
        // out of view.
        for (int j = i; j < listView.content.childCount; j++)
        {
            listView.content.GetChild(j).gameObject.SetActive(false);
        }
        UITools.SetScrollViewArea(listView, i);
        listView.verticalNormalizedPosition = 1;
        // Deactivating the content runs each row's OnDisable, turning its toggle off and
        // unsubscribing, and reactivating subscribes again.
        listView.content.gameObject.SetActive(false);
        listView.content.gameObject.SetActive(true);
    }


    private void UpdateShow()
    {
        BaseManager<TitleManager>.Instance.GetTabList();
        List<int> li = BaseManager<TitleManager>.Instance.datas.Keys.ToList();
        int i = 0;
        autoRed.ClearContainsKeyRed("MAIN");
        foreach (var item in li)
        {
            Transform t = UITools.InstantiateChild(i, leftView.content, true);
            UITools.AddChild(t.gameObject, leftView.content, true);
            UITitleTabItem slot = UITools.AddMissComponent<UITitleTabItem>(t.gameObject);
            slot.Show(item);
            autoRed.AddDynamicRed(slot.red, item + "MAIN");
            i++;
        }
        autoRed.OnCheck(autoRed.type);
        for (int j = i; j < leftView.content.childCount; j++)
        {
            leftView.content.GetChild(j).gameObject.SetActive(false); 
        }
        UITools.SetScrollViewArea(leftView,i);
        leftView.verticalNormalizedPosition = 1;
		// Deactivating the column runs each tab's OnDisable, turning every toggle off, so the next
		// line starts from no selection.
		leftView.gameObject.SetActive (false);
		leftView.gameObject.SetActive (true);
        // Selecting the first tab runs its toggle handler, which dispatches its tab number and
        // fills the list.
        leftView.content.GetChild(0).GetComponent<Toggle>().isOn = true;
        // StartCoroutine needs an active object, so the guide event is only raised while the panel
        // is shown.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(OnCenter());
        }
    }

    IEnumerator OnCenter()
    {
        yield return new WaitForEndOfFrame();
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.GuideEvent);
    }

}
