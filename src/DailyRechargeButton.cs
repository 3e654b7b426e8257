/*
 * Shows or hides the daily recharge entry button and opens its panel. It is shown when the first
 * activity of list type 5 has a first detail whose status is not 3, and hidden otherwise. The
 * check runs on Awake and whenever the activity list event fires, and the button also hides when
 * the award is claimed. Clicking it hides the chat and main panels and shows the daily recharge
 * panel.
 */
using System.Collections.Generic;
using Game;
using ProtoMessage;
using UI;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util.SingleInstance;

public class DailyRechargeButton : MonoBehaviour
{
    private void Awake()
    {
        GameEventManager.instance.AddEvent(Game.GameEventEnum.DailyRechargeGetAward, OnGetAward);
        GameEventManager.instance.AddEvent(Game.GameEventEnum.OperateActivity_List, CheckActive);
        Button button = this.GetComponent<Button>();
        if (null != button)
        {
            button.onClick.AddListener(OnClick);
        }
        CheckActive();
    }

    private void OnDestroy()
    {
        GameEventManager.instance.RemoveEvent(Game.GameEventEnum.DailyRechargeGetAward, OnGetAward);
        // Handlers are removed here so the event manager keeps no callbacks to a destroyed object.
        GameEventManager.instance.RemoveEvent(Game.GameEventEnum.OperateActivity_List, CheckActive);
    }

    private void OnGetAward()
    {
        gameObject.SetActive(false);
    }

    private void CheckActive()
    {
        List<OperateActivity> datas = Util.BaseManager<Game.VipManager>.instance.GetOperateActivityList(5);
        bool isActive = (datas.Count > 0) && (datas[0].activityList.Count > 0) && (datas[0].activityList[0].status != 3);
        this.gameObject.SetActive(isActive);
    }

    private void OnClick()
    {
        UIManager.Instance.HideUI("ui_chat_panel");
        UIManager.Instance.HideUI("ui_main_panel");
        UIManager.Instance.ShowUI("ui_everyday_first_Recharge");
    }
}
