/*
 * Fills one row of the stronger list from a definition: name, localized description, icon, a row
 * of stars and a go button. Show uses the child controls that Awake finds by name. The go button's
 * state comes from level checks. Clicking it hands the definition's function string to
 * StrongerManager.SetFunction.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Util;
using Util.Resources;
using Game;
using Util.SingleInstance;

public class UIStrongerItem : MonoBehaviour
{
    Text name;
    Text desc;
    Transform grid;
    Image icon;
    GameObject go;
    StrongerDef def;
    void Awake()
    {
        grid = UITools.RecursionSearch(transform, "StarGrid");
        name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
        desc = UITools.RecursionSearch(transform, "Desc").GetComponent<Text>();
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        go = UITools.RecursionSearch(transform, "Go").gameObject;
    }
    void Start()
    {
        UIEventListener.Get(go).OnClick = OnClickGO;
    }

    void OnClickGO(GameObject obj)
    {
        StrongerManager.Instance.SetFunction(def.m_function);
    }

    public void Show(StrongerDef def)
    {
        gameObject.name = def.m_id.ToString();
        this.def = def;
        gameObject.SetActive(true);
        name.text = def.m_name;
        desc.text = Helper.GetLanguage(def.m_describe);
        ResourceManager.Instance.LoadSpriteAsset(def.m_icon, (s) =>
        {
            this.icon.sprite = s;
            this.icon.SetNativeSize();
        }, true);
        // Shows the first m_star stars, capped at the grid's child count, and hides the rest. With
        // m_star 3 and five children, children 0 to 2 show and 3 to 4 hide. If m_star is larger
        // than the child count, index ends at m_star and the hide loop does nothing.
        int index = 0;
        for (; index < def.m_star; index++)
        {
            if (index < grid.childCount)
            {
                grid.GetChild(index).gameObject.SetActive(true);
            }
        }
        for (int i = index; i < grid.childCount; i++)
        {
            grid.GetChild(i).gameObject.SetActive(false);
        }
        SetGoButton(def);
    }

    /// <summary>
    /// Chooses the lock rule. An open-function row of type 1 uses CheckFunctionOpen. Any other row
    /// compares the player level with its unlock level. With no row, the definition's activity
    /// level is used. A locked button turns black, ignores raycasts and, except in the type 1
    /// branch, shows a text formatted with the required level.
    /// </summary>
    void SetGoButton(StrongerDef def)
    {
        OpenFunctionDef openDef = OpenFunctionDefManager.Instance.GetDataByID(def.m_function_open_id);
        if (openDef != null)
        {
            if (openDef.m_functionType == 1)
            {
                bool isOpen = OpenFunctionDefManager.Instance.CheckFunctionOpen((GameDefine.FunctionOpen)openDef.m_id, MainCharacterBase.instance.mInfo.Level, false);

                go.GetComponent<Image>().raycastTarget = isOpen;
                go.GetComponent<Image>().color = isOpen ? Color.white : Color.black;
                go.GetComponentInChildren<Text>().text = Helper.GetLanguage(50010070);
            }
            else
            {
                bool isOk = MainCharacterBase.instance.mInfo.Level >= openDef.m_unLockLevel;
                go.GetComponent<Image>().raycastTarget = isOk;
                go.GetComponent<Image>().color = isOk ? Color.white : Color.black;
                go.GetComponentInChildren<Text>().text = isOk ? Helper.GetLanguage(50010070) : string.Format(Helper.GetLanguage(50010315), openDef.m_unLockLevel);
            }
        }
        else
        {
            ActivityDef activityDef = ActivityDefManager.Instance.GetDataByID(def.m_activity_id);
            bool isOpen = MainCharacterBase.instance.mInfo.Level >= activityDef.m_level;
            go.GetComponent<Image>().raycastTarget = isOpen;
            go.GetComponent<Image>().color = isOpen ? Color.white : Color.black;
            go.GetComponentInChildren<Text>().text = isOpen ? Helper.GetLanguage(50010070) : string.Format(Helper.GetLanguage(50010315), activityDef.m_level);
        }
    }

}
