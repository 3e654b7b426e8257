/*
 * Shows a timed preview panel for an upcoming function when the main character reaches a
 * configured level or finishes a configured task. It hides the panel again after a countdown or a
 * click. OnEnable subscribes to the level-up and task-completion events, and each handler asks
 * AnnounceInAdvanceData for a matching definition and passes it to Show. Show makes the
 * CanvasGroup visible, fills the icon and texts, and raises Show_Function_Preview true. Update
 * counts down only while alpha is exactly 1, and Close hides the group, stops it catching clicks
 * and raises Show_Function_Preview false.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;
using UIFrameWork;
using Util;
using Util.Resources;
using Util.SingleInstance;

public class AnnounceInAdvance : MonoBehaviour
{
    private CanvasGroup cg;
    private GameObject close;

    private Image icon;
    private Text name_level;
    private Text desc;
    private Text info;

    private Text textClose;

    /// <summary>
    /// Seconds left before the panel closes itself; Show resets it to 3 for each announcement.
    /// </summary>
    private float remainTime = 5;

    void Awake()
    {
        cg = GetComponent<CanvasGroup>();
        close = UITools.RecursionSearch(transform, "Close").gameObject;
        textClose = close.GetComponentInChildren<Text>();
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        name_level = UITools.RecursionSearch(transform, "Name_Level").GetComponent<Text>();
        desc = UITools.RecursionSearch(transform, "Desc").GetComponent<Text>();
        info = UITools.RecursionSearch(transform, "Info").GetComponent<Text>();
    }

    void Start()
    {
        UIEventListener.Get(close).OnClick = (v) =>
        {
            Close();
        };
    }

    void Update()
    {
        // Visibility is tracked through the CanvasGroup alpha rather than the active state, so the
        // object stays active and keeps its event subscriptions while hidden.
        if (cg.alpha == 1)
        {
            remainTime -= Time.deltaTime;
            // The displayed seconds are rounded up: with 2.4 left, (int)2.4 + 1 shows 3, and the
            // label reads 1 until remainTime reaches 0.
            textClose.text = string.Format(Helper.GetLanguage(50020036) + "({0})", (int)remainTime + 1);
            if (remainTime <= 0)
            {
                Close();
            }
        }
    }

    void OnEnable()
    {
        GameEventManager.Instance.AddEvent(GameEventEnum.MainCharacterLevelUp, _LevelUp);
        GameEventManager.instance.AddEvent<int>(GameEventEnum.Task_Over, _TaskComplete);
    }

    void OnDisable()
    {
        GameEventManager.Instance.RemoveEvent(GameEventEnum.MainCharacterLevelUp, _LevelUp);
        GameEventManager.instance.RemoveEvent<int>(GameEventEnum.Task_Over, _TaskComplete);
    }

    void Close()
    {
        cg.alpha = 0;
        cg.blocksRaycasts = false;
        GameEventManager.instance.OnEvent<bool>(GameEventEnum.Show_Function_Preview, false);
    }

    void _TaskComplete(int taskID)
    {
        AnnounceInAdvanceDef def;
        // Type 2 matches definitions keyed by task ID; level-ups look up type 1 keyed by character
        // level.
        if (AnnounceInAdvanceData.Instance.Check(2, taskID, out def))
        {
            Show(def);
        }
    }

    void _LevelUp()
    {
        int level = MainCharacterBase.instance.mInfo.Level;
        AnnounceInAdvanceDef def;
        if (AnnounceInAdvanceData.Instance.Check(1, level, out def))
        {
            Show(def);
        }
    }

    void Show(AnnounceInAdvanceDef def)
    {
        // The panel becomes visible before the function lookup, so when the linked definition is
        // missing the method logs and returns with the icon and texts still holding their earlier
        // values and Show_Function_Preview true not raised.
        remainTime = 3;
        cg.alpha = 1;
        cg.blocksRaycasts = true;
        OpenFunctionDef data = OpenFunctionDefManager.Instance.GetDataByID(def.m_link_openfuntion_id);
        if (data == null)
        {
            Debug.Log(string.Format("Not found openfunctionID:{0} in AnnounceInAdvance.xlsx's [link_openfuntion_id]", def.m_link_openfuntion_id));
            return;
        }
        // The icon is set in a callback, so it may appear after the texts below are already
        // filled.
        ResourceManager.Instance.LoadSpriteAsset(data.m_iconName, (s) =>
        {
            icon.sprite = s;
        }, true);
        name_level.text = Helper.GetLanguage(def.m_nameDesc);
        desc.text = Helper.GetLanguage(def.m_descID);
        info.text = Helper.GetLanguage(def.m_infoID);
        GameEventManager.instance.OnEvent<bool>(GameEventEnum.Show_Function_Preview, true);
    }
}
