/*
 * Keeps the open-service privilege entry button visible only while OpenServicePrivilegeManager
 * reports the activity open, rechecking on enable and on every update event. On click it swaps the
 * chat and main panels for the privilege panel.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Game;

public class OpenServicePrivilegeButton : MonoBehaviour
{
    private Button Btn;

    void Awake()
    {
        Btn = GetComponent<Button>();

        Btn.onClick.AddListener(OnBtnClick);

        // Unsubscribed only at destroy, so updates can show the button again after it has hidden itself.
        GameEventManager.instance.AddEvent(GameEventEnum.OpenServicePrivilegeUpdate, CheckActive);
    }

    private void OnEnable()
    {
        CheckActive();
    }

    private void OnDestroy()
    {
        GameEventManager.instance.RemoveEvent(GameEventEnum.OpenServicePrivilegeUpdate, CheckActive);
    }

    //检查活动开启状态
    private void CheckActive()
    {
        // Because this also runs from OnEnable, a button enabled while the activity is closed
        // turns itself straight back off.
        gameObject.SetActive(OpenServicePrivilegeManager.instance.Data.isOpen);
    }

    private void OnBtnClick()
    {
        UIManager.Instance.HideUI("ui_chat_panel", false);
        UIManager.Instance.HideUI("ui_main_panel", false);
        UIManager.Instance.ShowUI("ui_OpenServicePrivilege_Panel");
    }
}
