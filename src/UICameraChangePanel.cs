/*
 * Lets the player choose between camera follow and camera lock with two toggles. The choice is
 * held in type and only written to the settings manager when OK is pressed. OnEnable reloads the
 * toggles and type from the saved setting each time the panel opens, so a choice closed with the X
 * button is dropped. After saving, OK raises an event so listeners can apply the new sight state,
 * then hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;
using UIFrameWork;
using Util;
using Util.SingleInstance;

public class UICameraChangePanel : UIBase {

    [SerializeField] Button mBtnX;
    [SerializeField] Toggle mToggle1;
    [SerializeField] Toggle mToggle2;
    [SerializeField] Button mBtnOK;

    int type = 0; // 0 = 视角跟随, 1 = 視角锁定

    public void InitUI()
    {
        mBtnX.onClick.AddListener(() =>
        {
            OnClickBtnX(mBtnX);
        });
        // 监听Toggle值变化事件
        mToggle1.onValueChanged.AddListener((bool a) =>
        {
            OnClickToggle1(mToggle1);
        });
        mToggle2.onValueChanged.AddListener((bool a) =>
        {
            OnClickToggle2(mToggle2);
        });
        mBtnOK.onClick.AddListener(() =>
        {
            OnClickBtnOK(mBtnOK);
        });
    }

    // Use this for initialization
    void Awake()
    {
        InitUI();
    }

    void OnEnable()
    {
        // Setting isOn here can fire the change handlers registered in Awake; type is then set
        // explicitly so it matches the saved setting whatever those handlers did.
        if (BaseManager<SettingManager>.Instance.IsLockSight)
        {
            // 設置視角鎖定
            mToggle2.isOn = true;
            mToggle1.isOn = false;
            type = 1;
        }
        else
        {
            // 設置視角跟隨
            mToggle2.isOn = false;
            mToggle1.isOn = true;
            type = 0;
        }
    }

    /// <summary>
    ///  Toggle1 視角跟隨 監視
    /// </summary>
    private void OnClickToggle1(Toggle go)
    {
        type = 0;
    }
    /// <summary>
    ///  Toggle2 視角鎖定 監視
    /// </summary>
    private void OnClickToggle2(Toggle go)
    {
        type = 1;
    }

    private void OnClickBtnX(Button go)
    {
        UIManager.Instance.HideUI(this);
    }

    private void OnClickBtnOK(Button go)
    {
        if (type == 0)
        {
            // 視線跟隨
            BaseManager<SettingManager>.Instance.IsLockSight = false;
        }
        else
        {
            // 視線鎖定
            BaseManager<SettingManager>.Instance.IsLockSight = true;
        }
        // Raised after the setting is stored, so listeners read the new value.
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.UpdateSightState);
        UIManager.Instance.HideUI(this);
    }
}
