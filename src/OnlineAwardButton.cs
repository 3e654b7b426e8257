/*
 * Shows or hides a main-screen entry button for the PullNew operate activity and, while it is
 * visible, counts down to that activity's next unfinished reward. CheckActive decides visibility
 * from the first PullNew activity in VipManager. It runs on enable and on every full list refresh,
 * then passes that activity to SetCountDown. SetCountDown is also called directly by
 * single-activity updates, which are subscribed only while the object is enabled. SetCountDown and
 * OnDisable both stop all coroutines first, so at most one countdown runs. Clicking hides the chat
 * and main panels and opens the online award panel.
 */
using UIFrameWork;
using System.Collections;
using System.Collections.Generic;
using Game;
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;
using Util;

/// <summary>
/// 在线有礼入口按钮
/// </summary>
public class OnlineAwardButton : MonoBehaviour
{
    private Button Btn;
    private Text CountDown;

    private void Awake()
    {
        Btn = GetComponent<Button>();
        // RecursionSearch finds the child named CountDown anywhere under this button. Its Text
        // shows the remaining time, and the child is turned on and off with the countdown.
        CountDown = UITools.RecursionSearch(transform, "CountDown").GetComponent<Text>();

        Btn.onClick.AddListener(OnBtnClick);

        // Subscribed in Awake and removed only in OnDestroy, so list refreshes still reach the button
        // while it is inactive and can re-enable it.
        GameEventManager.instance.AddEvent(GameEventEnum.OperateActivity_List, CheckActive);
    }
    private void OnEnable()
    {
        GameEventManager.Instance.AddEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, SetCountDown);
        CheckActive();
    }
    private void OnDisable()
    {
        // Stopping the countdown and removing the UpdateOne handler mirror OnEnable, so a
        // re-enable starts again from CheckActive with no countdown left running.
        StopAllCoroutines();
        GameEventManager.Instance.RemoveEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, SetCountDown);
    }
    private void OnDestroy()
    {
        GameEventManager.instance.RemoveEvent(GameEventEnum.OperateActivity_List, CheckActive);
    }

    /// <summary>
    /// 检查当前活动是否都以领取完毕
    /// </summary>
    private void CheckActive()
    {
        // Only the first entry of the PullNew list is examined. The button stays visible while any
        // of its details is not yet claimed. An empty list, an empty detail list or all details
        // claimed hides it.
        List<OperateActivity> DataList = VipManager.instance.GetOperateActivityList((int)E_OperateActivityShowType.PullNew);
        if (DataList.Count <= 0)
        {
            gameObject.SetActive(false);
            return;
        }

        if (DataList[0].activityList.Count > 0)
        {
            foreach (var data in DataList[0].activityList)
            {
                if (data.status != (int)E_OperateActivityState.GetReward)
                {
                    gameObject.SetActive(true);
                    // SetActive(true) does not make the object active in the hierarchy when a
                    // parent is inactive, and Unity will not start a coroutine on an inactive
                    // object. The countdown is therefore set up only when it can run.
                    if (gameObject.activeInHierarchy)
                    {
                        SetCountDown(DataList[0]);
                    }
                    return;
                }
            }
        }

        gameObject.SetActive(false);
    }
    /// <summary>
    /// 设置倒计时
    /// </summary>
    private void SetCountDown(OperateActivity _Data)
    {
        // UpdateOne events carry whichever activity changed, so any type other than PullNew is
        // ignored before the running countdown is touched.
        if (_Data.mainType != (int)E_OperateActivityShowType.PullNew) return;
        StopAllCoroutines();

        if (_Data.activityList.Count > 0)
        {
            // Only UnCompleted details have a pending time to count toward. If none remain, the
            // countdown text is hidden.
            List<OperateActivityDetail> UnCompleteList = _Data.activityList.FindAll(data => data.status == (int)E_OperateActivityState.UnCompleted);
            if (UnCompleteList.Count <= 0)
            {
                CountDown.gameObject.SetActive(false);
                return;
            }

            // Orders details ascending by the integer in other. A value that fails to parse counts
            // as 0 and sorts first. With others of 3, 1 and 2, the detail with 1 comes first and
            // its value drives the countdown.
            UnCompleteList.Sort((a, b) =>
            {
                int.TryParse(a.other, out int dayA);
                int.TryParse(b.other, out int dayB);

                return dayA - dayB;
            });
            StartCoroutine(StartCountDown(UnCompleteList[0]));
        }
        else
        {
            CountDown.gameObject.SetActive(false);
        }
    }
    private IEnumerator StartCountDown(OperateActivityDetail _Data)
    {
        CountDown.gameObject.SetActive(true);

        // value is a millisecond timestamp, compared against server seconds times 1000. A value
        // 90,500 ms ahead gives 91 one-second updates, 90,500 down to 500, before the text hides.
        long RestTime = long.Parse(_Data.value) - TimeHelper.GetServerUnixTime() * 1000;
        while (RestTime > 0)
        {
            CountDown.text = UIHelp.ShowTime(RestTime, false);
            yield return new WaitForSeconds(1);
            // Time is counted down locally by one second per wait rather than re-read from the
            // server clock, so the display can fall slightly behind when waits run long.
            RestTime -= 1000;
        }

        CountDown.gameObject.SetActive(false);
    }

    /// <summary>
    /// 点击按钮
    /// </summary>
    private void OnBtnClick()
    {
        UIManager.Instance.HideUI("ui_chat_panel", false);
        UIManager.Instance.HideUI("ui_main_panel", false);
        UIManager.Instance.ShowUI("ui_OnlineAward_panel");
    }
}
