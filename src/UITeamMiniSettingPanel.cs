/*
 * Edits the team's power and level settings and its IsAutoOpenApply flag. Controls are found by
 * child name in Awake, handlers are wired in Start, and OnShow copies the current team target
 * settings into the fields. Either save button, or a change to the toggle, sends all three values
 * together through TeamInfoManager.
 */
using Game;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;

/// <summary>
///     队伍简易设置配置面板
/// </summary>
public class UITeamMiniSettingPanel : UIBase
{
    private GameObject savePower;
    private GameObject saveLevel;
    private InputField power;
    private InputField level;
    private Toggle isAuto;
    private GameObject close;

    private void Awake()
    {
        // Each control is found by its child name, so the prefab must keep these names.
        savePower = UITools.RecursionSearch(transform, "SavePower").gameObject;
        saveLevel = UITools.RecursionSearch(transform, "SaveLevel").gameObject;
        power = UITools.RecursionSearch(transform, "InputField_Power").GetComponent<InputField>();
        level = UITools.RecursionSearch(transform, "InputField_Level").GetComponent<InputField>();
        isAuto = UITools.RecursionSearch(transform, "IsAuto").GetComponent<Toggle>();
        close = UITools.RecursionSearch(transform, "Close").gameObject;
    }

    // Use this for initialization
    private void Start()
    {
        UIEventListener.Get(savePower).OnClick = OnClickSave;
        UIEventListener.Get(saveLevel).OnClick = OnClickSave;
        UIEventListener.Get(close).OnClick = OnClickClose;
        // A toggle change saves immediately, reusing the save handler with the toggle's GameObject
        // as the sender.
        UIEventListener.ToggleListener(isAuto.gameObject, (GameObject g, bool r) =>
        {
            OnClickSave((isAuto.gameObject));
        });
    }

    public override void OnShow(UIBase _pre_ui, params object[] _args)
    {
        base.OnShow(_pre_ui, _args);
        // Fields are refilled from teamTarget on each show, discarding unsaved edits from a
        // previous visit.
        isAuto.isOn = TeamInfoManager.Instance.teamTarget.IsAutoOpenApply;
        power.text = TeamInfoManager.Instance.teamTarget.TeamPower.ToString();
        level.text = TeamInfoManager.Instance.teamTarget.TeamLevel.ToString();
    }

    private void OnClickSave(GameObject obj)
    {
        // Empty or non-numeric input is not saved. Level is passed before power.
        int lv, pw;
        if (!int.TryParse(level.text, out lv) || !int.TryParse(power.text, out pw)) return;
        TeamInfoManager.Instance.RequestUpdateTeamSetting(lv, pw, isAuto.isOn);
    }

    private void OnClickClose(GameObject obj)
    {
        HideSelf();
    }
}
