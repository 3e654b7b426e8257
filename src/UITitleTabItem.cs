/*
 * Left-column tab button that shows its localized tab name and, on any toggle change, clears the
 * selected title and sends its tab number through TitleManager.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;

/// <summary>
/// 左边侧面标签
/// </summary>
public class UITitleTabItem : MonoBehaviour
{
    private int tabName;
    public GameObject red;
    private void Awake()
    {
        red = UITools.RecursionSearch(transform, "Red").gameObject;
        UIEventListener.ToggleListener(gameObject, OnClickTab);
    }
    private void OnDisable()
    {
        GetComponent<Toggle>().isOn = false;
    }


    public void OnClickTab(GameObject arg1, bool r)
    {
        // Runs on both on and off changes because the bool is not read; the selection is cleared
        // before the list is rebuilt for this tab.
        BaseManager<TitleManager>.Instance.DispatchItem(null);
        BaseManager<TitleManager>.Instance.DispatchTab(tabName);
    }


    public void Show(int tabName)
    {
        this.tabName = tabName;
        gameObject.SetActive(true);
        Text[] nameText = GetComponentsInChildren<Text>(true);
        foreach (var item in nameText)
        {
            item.text = Helper.GetLanguage(tabName);
        }
    }
}
