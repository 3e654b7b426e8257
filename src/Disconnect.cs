/*
 * Handles being kicked, closing the account and reconnecting over the shared TCPConnection. Kick
 * and close dispose the socket, and then BackLauncher returns the game to the Login state.
 * Reconnect resets the client through DisconnectHelper and runs WaitCryption until the socket is
 * working and the encryption reply has arrived. The reconnectCor field guards that wait so only
 * one runs at a time.
 */
using Game;
using UIFrameWork;
using UnityEngine;
using Util.Network;
using Util.SingleInstance;

public class Disconnect
{
    /// <summary>
    /// DisconnectHelper raises this on each attempt and compares it with its TimeoutCount;
    /// DisconnectHelper.Reset sets it back to zero.
    /// </summary>
    private int _reconnectCount;
    public bool isKick;
    public bool isCloseAccount;
    private Coroutine reconnectCor = null;

    public int ReconnectCount
    {
        get
        {
            return _reconnectCount;
        }
        set
        {
            _reconnectCount = value;
        }
    }

    public void KickAccount()
    {
        isKick = true;
        WaitForResponse.Retain();
        SingleInstance<TCPConnection>.Instance.DisposeSocket(()=> {
            BackLauncher();
        });
    }

    public void CloseAccount()
    {
        WaitForResponse.Release();
        // Setting isCloseAccount makes DisconnectHelper's OnUpdate and OnReconnect return early,
        // so no reconnect attempt follows this close.
        isCloseAccount = true;
        SingleInstance<LoginSystem>.Instance.CurServerInfo = null;
        SingleInstance<TCPConnection>.Instance.DisposeSocket(()=> {
            // With no current scene the socket is still closed, but no scene change happens.
            if (SingleInstance<SceneManager>.Instance.CurScene != null)
            {
                BackLauncher();
            }
        });
    }

    public void BackLauncher(System.Action callback = null)
    {
        DG.Tweening.DOTween.KillAll();
        SceneLoader.LoadScene("denglujiemian", (bool b) =>
        {
            // After the scene loads, this stops the network thread, zeroes both keep-alive
            // counters, clears login data, switches to Login, and only then runs the optional
            // callback.
            SingleInstance<TCPConnection>.instance.DisposeThread();
            SingleInstance<TCPConnection>.Instance.m_keepAliveRecvCounter.ResetCounter();
            SingleInstance<TCPConnection>.Instance.m_keepAliveSendCounter.ResetCounter();
            SingleInstance<LoginSystem>.instance.ReturnClear();
            SingleInstance<GameStateMachine>.Instance.ChangeState(GameStateEnum.Login);
            if (callback != null)
            {
                callback();
            }
        }, null);
    }

    public void Reconnect(System.Action call = null)
    {
        // The flags are cleared before the socket connects: the connect callback reads the server's
        // encryption reply before the main thread hears of the connection, so only an earlier
        // socket's reply is dropped, and this one's satisfies the wait.
        SingleInstance<TCPConnection>.Instance.isEncryption = false;
        SingleInstance<TCPConnection>.Instance.EncryptionRes = false;
        SingleInstance<TCPConnection>.Instance.OnReconnect(delegate ()
        {
            SingleInstance<GameGlobalData>.instance.m_reconnection = true;
            DisconnectHelper.Instance.ResetClient(() =>
            {
                // While a wait is already running, this call starts nothing and its call argument
                // is never invoked.
                if (reconnectCor != null)
                {
                    return;
                }
                reconnectCor = EffectQueuePlay.Instance.StartCoroutine(WaitCryption(() =>
                {
                    SingleInstance<TCPConnection>.Instance.m_keepAliveRecvCounter.ResetCounter();
                    SingleInstance<TCPConnection>.Instance.m_keepAliveSendCounter.ResetCounter();
                    Debug.Log("Socket重连成功,开始登陆");
                    Debug.Log("消息数量:" + SingleInstance<TCPConnection>.Instance.m_sendMessage.GetWorkingLength());
                    GameState state = SingleInstance<GameStateMachine>.Instance.GetState();
                    // At the login screen without the server list there is no session to restore,
                    // so the panel is only hidden; in any other state the stored account logs in
                    // again.
                    if (state is GSLogin && !UIManager.Instance.IsShowPanel("ui_server_select_panel"))
                    {
                        UIManager.Instance.HideUI("ui_disconnect_panel", true);
                    }
                    else
                    {
                        UIManager.Instance.ShowUI("ui_disconnect_panel", 3);
                        Login();
                    }
                    WaitForResponse.Release();
                    if (call != null)
                    {
                        call();
                    }
                }));
            });
        });
    }

    /// <summary>
    /// Waits until the socket is working and the encryption reply has arrived before running
    /// action. Reconnect clears the flags first so an earlier reply cannot satisfy the wait.
    /// </summary>
    private System.Collections.IEnumerator WaitCryption(System.Action action)
    {
        SingleInstance<TCPConnection>.Instance.Work();
        yield return new WaitForEndOfFrame();
        while (!SingleInstance<TCPConnection>.Instance.CheckNetwork() || SingleInstance<TCPConnection>.Instance.m_state != TCPConnection.ConnectState.Working)
        {
            yield return null;
        }
        while (!SingleInstance<TCPConnection>.Instance.EncryptionRes)
        {
            yield return null;
        }
        yield return new WaitForEndOfFrame();
        // EncryptionRes is consumed here so the next wait needs a fresh reply, and reconnectCor is
        // cleared before action runs so the action may start another Reconnect.
        SingleInstance<TCPConnection>.Instance.EncryptionRes = false;
        reconnectCor = null;
        action();
    }

    private void Login()
    {
        // Unless isTimeouting is cleared elsewhere within 5 seconds, WaitLogout sends the player
        // back through ReturnLoginOut and resets DisconnectHelper.
        DisconnectHelper.Instance.TimeOut(5, DisconnectHelper.BackType.Login);
        SingleInstance<LoginSystem>.instance.ReqLogin(SingleInstance<LoginSystem>.instance.CurAccount, 1);
    }

}
