/*
 * One toggle entry in the achievement category list. Turning it on reports its type, its tag and
 * the position just below it to the manager, and turning it off asks the manager to recover
 * entries of its type. Show relabels a pooled or freshly cloned instance before it is displayed.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementFilterItem : MonoBehaviour
{
    public enum Type
    {
        /// <summary>
        /// All serves only as a wildcard when recovering entries and is never shown.
        /// </summary>
        All,
        Main,
        Child
    }
    public GameObject red;
    public Type type;
    string filterTag;


    private void Awake()
    {
        red = UITools.RecursionSearch(transform, "Red").gameObject;
    }

    /// <summary>
    /// The listener is attached on every enable and stripped on disable, so a pooled entry never
    /// stacks duplicate listeners.
    /// </summary>
    private void OnEnable()
    {
        UIEventListener.ToggleListener(this.gameObject, OnClickTab);
    }

    private void OnDisable()
    {
        GetComponent<Toggle>().onValueChanged.RemoveAllListeners();
        // Resetting the toggle means a recovered entry comes back unselected.
        GetComponent<Toggle>().isOn = false;
    }

    public void OnClickTab(GameObject arg1, bool arg2)
    {
        if (arg2)
        {
            // Passing the index plus one lets the filter insert child entries immediately below
            // this entry.
            Util.BaseManager<AchievementManager>.Instance.DispatchFilterEvent(type, filterTag, transform.GetSiblingIndex() + 1);
        }
        else
        {
            Util.BaseManager<AchievementManager>.Instance.DispatchRecoverEvent(type);
        }
    }
    
    /// <summary>
    /// The GameObject is renamed to the tag. A Main entry writes the tag into every Text beneath
    /// it, including inactive ones, while a Child entry writes it only to the child named "Name".
    /// </summary>
    public void Show(Type type, string filterTag)
    {
        name = new string(filterTag.ToCharArray());
        gameObject.SetActive(true);
        GetComponent<Toggle>().isOn = false;
        this.type = type;
        this.filterTag = filterTag;
        switch (type)
        {
            case Type.Main:
                Text[] texts = GetComponentsInChildren<Text>(true);
                foreach (var item in texts)
                {
                    item.text = filterTag;
                }
                break;
            case Type.Child:
                transform.Find("Name").GetComponent<Text>().text = filterTag;
                break;
            default:
                break;
        }
    }
}
