/*
 * Shows the disconnect panel in one of three modes chosen by the first show argument, and drives
 * reconnection. Mode 1 starts automatic retries: OnClickRetry points TCPConnection at an address
 * from AppConst.netIPGrid and asks it to reconnect, and Check tests the network a second later,
 * advancing reconectIndex and retrying until the list is used up, then shows the reconnect tips
 * again. The success callback resets connection counters and login state and hides the panel.
 * Modes 0 and 3 show looping spinner tweens, which PreShow restarts and OnDisable stops.
 */
using DG.Tweening;
using Game;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using UI;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Network;

public class UI_Disconnect_Panel : UIBase
{

    GameObject reconnectTips;
    GameObject hotReconnect;
    GameObject cancel;
    GameObject retry;
    Tween wait_T;
    Tween circle_T;
    Text label;
    Transform wait;
    Transform circle;

    /// <summary>
    /// Position in AppConst.netIPGrid for the next retry; SelfCheck resets it to 0 and Check
    /// advances it.
    /// </summary>
    int reconectIndex;
    /// <summary>
    /// Background image, disabled while a retry is in progress and re-enabled when the reconnect
    /// succeeds.
    /// </summary>
    Image black;

    public override void OnLoaded()
    {
        base.OnLoaded();
        black = GetComponent<Image>();
        reconnectTips = UITools.RecursionSearch(transform, "ReconnectTips").gameObject;
        hotReconnect = UITools.RecursionSearch(transform, "HotReconnect").gameObject;
        cancel = UITools.RecursionSearch(transform, "Cancel").gameObject;
        retry = UITools.RecursionSearch(transform, "OK").gameObject;
        circle = UITools.RecursionSearch(transform, "Circle");
        label = UITools.RecursionSearch(transform, "Label").GetComponent<Text>();
        wait = UITools.RecursionSearch(transform, "Wait");
    }

    private void Start()
    {
        UIEventListener.Get(cancel).OnClick = OnClickClose;
        UIEventListener.Get(retry).OnClick = OnClickRetry;
    }

    private void OnClickRetry(GameObject obj)
    {
        WaitForResponse.Retain();
        black.enabled = false;

        // An entry is applied only if splitting on ':' gives exactly host and port; otherwise, or
        // past the end of the list, the current address is kept. Both parses throw on malformed
        // text.
        if (reconectIndex < AppConst.netIPGrid.Count)
        {
            string[] ips = AppConst.netIPGrid[reconectIndex].Split(':');
            if (ips.Length == 2)
            {
                TCPConnection.Instance.m_IPAddress = IPAddress.Parse(ips[0]);
                TCPConnection.Instance.m_port = int.Parse(ips[1]);
            }
        }
        TCPConnection.Instance.OnReconnect(() =>
        {
            // On success, the connection restarts work, the wait panel closes, keep-alive counters
            // reset and login state is reset before this panel hides.
            TCPConnection.instance.Work();
            UIManager.Instance.HideUI("ui_wait_response_panel", false);
            DisconnectHelper.Instance.Reset();
            TCPConnection.Instance.m_keepAliveRecvCounter.ResetCounter();
            TCPConnection.Instance.m_keepAliveSendCounter.ResetCounter();

            UILoginPanel.ResetLogin();

            black.enabled = true;
            HideSelf();

        });

        reconnectTips.SetActive(false);
        // Each retry hides the tips and schedules its own network check.
        StartCoroutine(Check());
    }

    /// <summary>
    /// With two addresses: index 0 fails and becomes 1; 1 fails and becomes 2; 2 retries with the
    /// address already set; then 2 is not below 2, so the tips show.
    /// </summary>
    IEnumerator Check()
    {
        yield return new WaitForSeconds(1);
        //自动重连网络
        if (!TCPConnection.instance.CheckNetwork())
        {
            if (reconectIndex < AppConst.netIPGrid.Count)
            {
                reconectIndex += 1;
                OnClickRetry(retry);
            }
            else
                reconnectTips.SetActive(true);
        }
    }

    private void OnClickClose(GameObject obj)
    {
        // Quits only in a built player; in the editor the click has no effect.
        if (Application.isEditor)
        {
        }
        else
        {
            Application.Quit();
        }
    }

    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
        base.PreShow(_pre_ui, _args);
        // _args[0] must be a boxed int, or the cast throws; mode 1 also starts SelfCheck at once.
        int type = (int)_args[0];
        reconnectTips.gameObject.SetActive((type == 1));
        if (reconnectTips.activeSelf)
        {
            SelfCheck();
        }
        hotReconnect.gameObject.SetActive(type == 0);
        wait.gameObject.SetActive(type == 3);

        cancel.gameObject.SetActive(true);
        retry.gameObject.SetActive(true);

        if (DisconnectHelper.Instance.GameType == DisconnectHelper.GameStateType.Login)
            UIManager.Instance.HideUI("ui_server_select_panel", false);
        if (type == 0)
        {
            // The circle tween is created only while circle_T is null, so repeated mode-0 shows
            // reuse the running spin; the label shows the reconnect count out of the timeout
            // count.
            if (circle_T == null)
            {
                circle.localEulerAngles = Vector3.zero;
                circle_T = circle.DORotate(-Vector3.forward * 360, 2, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1);
            }
            label.text = string.Format(Helper.GetLanguage(50020035) + "({0}/{1})", DisconnectHelper.Instance.Disconnect.ReconnectCount, DisconnectHelper.Instance.TimeoutCount);
        }
        else if (type == 3)
        {
            if (wait_T != null)
            {
                // The previous wait tween is killed before a new one starts, so spins do not
                // stack.
                wait_T.Kill(false);
            }
            wait.localRotation = Quaternion.identity;
            wait_T = wait.DOLocalRotate(Vector3.forward * -360f, 2f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1);
        }
    }

    // 重连重置一下重连次数
    private void SelfCheck()
    {
        // Resets and releases WaitForResponse, then retries from the first address, which retains
        // it again.
        WaitForResponse.Reset();
        WaitForResponse.Release();
        reconectIndex = 0;
        OnClickRetry(retry);
    }

    private void OnDisable()
    {
        if (circle_T != null)
        {
            circle_T.Kill(false);
            // Nulled so the next mode-0 show rebuilds the spin from a zero angle; wait_T is left
            // for PreShow to kill.
            circle_T = null;
        }
        if (wait != null)
        {
            wait.gameObject.SetActive(false);
        }
    }
}
