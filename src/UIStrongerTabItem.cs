/*
 * Tab button for one type key. Clicking its toggle dispatches the stored key through
 * StrongerManager. Disabling the tab turns its toggle off, so a re-enabled panel starts with no
 * tab selected.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;

public class UIStrongerTabItem : MonoBehaviour
{
    string tabName;

    void Awake()
    {
        UIEventListener.ToggleListener(this.gameObject, OnClickTab);
    }

    void OnDisable()
    {
        GetComponent<Toggle>().isOn = false;
    }

    public void OnClickTab(GameObject arg1, bool r)
    {
        StrongerManager.Instance.DispatchTab(tabName);
    }
    /// <summary>
    /// Sets the object name and every child Text, inactive ones included, to the key.
    /// </summary>
    public void Show(string tabName)
    {
        this.name = tabName;
        this.tabName = tabName;
        gameObject.SetActive(true);
        Text[] names = this.GetComponentsInChildren<Text>(true);
        foreach (var item in names)
        {
            item.text = tabName;
        }
    }
}
