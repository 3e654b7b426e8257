/*
 * Schedules reconnect attempts and gives up after a fixed number of them. TCPConnection's
 * ReconnectEvent calls OnReconnect, which sets countdownOver for the first attempt. OnUpdate is
 * polled from outside and turns each set flag into either a new Disconnect.Reconnect or, once
 * ReconnectCount reaches TimeoutCount, into Disconnect.BackLauncher. ShowDisconnectPanel starts a
 * 5000 ms System.Timers.Timer whose handler only sets countdownOver, so the next attempt happens
 * on a later OnUpdate. TimeOut and WaitLogout separately send the player back to login or server
 * select when isTimeouting is not cleared in time.
 */
using AI;
using Game;
using System;
using System.Collections;
using System.Timers;
using UI;
using UIFrameWork;
using Util;
using Util.DebugTools;
using Util.Network;
using Util.SingleInstance;
using Object = UnityEngine.Object;


public class DisconnectHelper
{

    public enum GameStateType
    {
        None,
        Login,
        SelectSever,
        SelectRole
    }

    public enum BackType
    {
        Login,
        SelectServer
    }

    private static DisconnectHelper instance;
    /// <summary>
    /// This is the attempt limit. With 5, attempts one to five are made on successive countdowns,
    /// and the countdown after the fifth attempt ends in BackLauncher because CheckDelay then sees
    /// 5 == 5.
    /// </summary>
    public int TimeoutCount = 5;
    public GameStateType GameType;
    private Disconnect _disconnect;
    public bool isTimeouting = false;
    public Timer timer;
    /// <summary>
    /// The timer thread and OnReconnect set this flag; OnUpdate consumes it on the main thread.
    /// </summary>
    private bool countdownOver;
    private bool timeOut = false;

    public Timer timingController = null;
    private static System.Action<bool> serverCloseCallback;

    public DisconnectHelper()
    {
        SingleInstance<TCPConnection>.Instance.ReconnectEvent += new Action(OnReconnect);
    }

    static public DisconnectHelper Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new DisconnectHelper();
            }
            return instance;
        }
    }

    /// <summary>
    /// Unsubscribing with a new delegate works because delegates for the same method and target
    /// compare equal.
    /// </summary>
    ~DisconnectHelper()
    {
        SingleInstance<TCPConnection>.Instance.ReconnectEvent -= new Action(OnReconnect);
    }

    public Disconnect Disconnect
    {
        get
        {
            if (_disconnect == null)
            {
                _disconnect = new Disconnect();
            }
            return _disconnect;
        }
    }


    public void ReceiveServerError(int errorCode)
    {
        if (errorCode == (int)Game.Net.ErrorCode.KickOff)
        {
            DebugHelper.LogError("账号被挤 " + errorCode, DebugTypeEnum.Base);
            Disconnect.KickAccount();
        }
    }

    public void OnUpdate()
    {
        if (_disconnect != null && _disconnect.isCloseAccount == true)
        {
            return;
        }

        if (countdownOver)
        {
            countdownOver = false;
            if (CheckDelay())
            {
                DebugHelper.LogError("重连超时", DebugTypeEnum.Base);
                if (timingController != null)
                {
                    timingController.Enabled = false;
                }
                Disconnect.BackLauncher();
            }
            else
            {
                Disconnect.ReconnectCount++;
                DebugHelper.LogError("重连次数:" + Disconnect.ReconnectCount, DebugTypeEnum.Base);
                //隐藏所有界面,并显示超时界面带重新连接按钮
                ShowDisconnectPanel();
                // On success the countdown timer is stopped and the flag cleared, so no further
                // attempt is scheduled.
                Disconnect.Reconnect(() =>
                {
                    if (timingController != null)
                    {
                        timingController.Enabled = false;
                    }
                    countdownOver = false;
                });
            }
        }
    }

    private bool CheckDelay()
    {
        return Disconnect.ReconnectCount == TimeoutCount;
    }

    public void Reset()
    {
        if (timingController != null)
        {
            timingController.Enabled = false;
            timingController = null;
        }
        GameType = GameStateType.None;
        SingleInstance<GameGlobalData>.instance.m_reconnection = false;
        Disconnect.ReconnectCount = 0;
        UIManager.Instance.HideUI("ui_disconnect_panel", true);
    }

    public void OnReconnect()
    {
        if (Disconnect.isCloseAccount == true)
        {
            return;
        }
        //显示重连界面
        DebugHelper.LogError("接收到重连事件", DebugTypeEnum.Base);
        WaitForResponse.Release();
        GameState state = SingleInstance<GameStateMachine>.Instance.GetState();
        // At the login screen without the server list only the panel is shown, and that branch of
        // ShowDisconnectPanel starts no countdown, so no attempt follows.
        if (state is GSLogin && !UIManager.Instance.IsShowPanel("ui_server_select_panel"))
        {
            ShowDisconnectPanel();
            return;
        }

        MainCharacterAIHelper.instance.AIRecoverNone(0);

        // Only the first event of a cycle schedules an attempt; later ones rely on the countdown
        // that each attempt starts.
        if (Disconnect.ReconnectCount == 0)
        {
            countdownOver = true;
        }
    }

    private void ShowDisconnectPanel()
    {
        GameState state = SingleInstance<GameStateMachine>.Instance.GetState();
        if (state is GSCreateRole)
        {
            UIManager.Instance.ShowUI("ui_disconnect_panel", 0);
            GameType = GameStateType.SelectRole;
        }
        else if (state is GSLogin)
        {
            if (UIManager.Instance.IsShowPanel("ui_server_select_panel"))
            {
                WaitForResponse.Release();
                UIManager.Instance.ShowUI("ui_disconnect_panel", 0);
                GameType = GameStateType.SelectSever;
            }
            else
            {
                UIManager.Instance.ShowUI("ui_disconnect_panel", 1);
                UILoginPanel.HideLogin();
                return;
            }
        }
        else if (SingleInstance<GameGlobalData>.instance.m_reconnection == false)
        {
            UIManager.Instance.ShowUI("ui_disconnect_panel", 0);
        }
        // Every branch except the plain login screen reaches this line, so each attempt arms the
        // next one 5 seconds later.
        Countdown(() => { countdownOver = true; }, 5000);
    }

    public void OnServerClose()
    {
        UITipsPanel.DoSimple(Helper.GetLanguage(11), false, (b) =>
        {
            SingleInstance<GameStateMachine>.instance.ChangeState(GameStateEnum.Login);
        });
    }

    private void Countdown(System.Action call, int millisecond)
    {
        timingController = new Timer(millisecond);
        // Elapsed runs on a thread-pool thread, so the handler only stops the timer and invokes
        // call; in ShowDisconnectPanel, call only sets a flag.
        timingController.Elapsed += (a, b) =>
        {
            timingController.Enabled = false;
            timingController = null;
            call();
        };
        timingController.Enabled = true;
    }

    /// <summary>
    /// This disables the separate timer field, not timingController. It then releases all
    /// characters and the main character's buffs before invoking callback synchronously.
    /// </summary>
    public void ResetClient(System.Action callback)
    {
        if (timer != null)
        {
            timer.Enabled = false;
        }
        CharacterManager.instance.ReleaseAllCharacter();
        MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Buffs.Clear();
        callback();
    }

    public void ReconectData()
    {
        CollectGatherManager.Instance.LoadCollects(SingleInstance<SceneManager>.Instance.CurSceneMapId);
        if (UIManager.Instance.IsShowPanel("ui_collect_tip_panel"))
        {
            UIManager.Instance.HideUI("ui_collect_tip_panel", false);
        }
    }

    /// <summary>
    /// 用于等待协议超时出线返回主页面
    /// </summary>
    /// <param name="time"></param>
    public void TimeOut(int time, BackType type)
    {
        isTimeouting = true;
        // Without EffectQueuePlay to run the coroutine, the return to server select happens at
        // once instead of after time seconds.
        if (EffectQueuePlay.Instance != null)
        {
            EffectQueuePlay.Instance.StartCoroutine(WaitLogout(time, type));
        }
        else
        {
            //没有进入游戏只退回登陆页面并断开Socket
            DebugHelper.LogError("重连超时 1 " + type, DebugTypeEnum.Base);
            SingleInstance<LoginSystem>.instance.ReturnServerSelect();
            SingleInstance<LoginSystem>.instance.ReturnClear();
            Reset();
        }
    }

    private IEnumerator WaitLogout(int time, BackType type)
    {
        float timer = 0;
        // The local timer shadows the Timer field and sums frame deltas in seconds. With time 5 at
        // 60 frames per second the loop runs about 300 frames, and it ends early if isTimeouting
        // is cleared.
        while (isTimeouting && timer < time)
        {
            timer += UnityEngine.Time.deltaTime;
            yield return null;
        }
        // isTimeouting still being set means no one cancelled the wait. The BackType chooses where
        // to return, and then login data and this helper are reset.
        if (isTimeouting)
        {
            isTimeouting = false;
            DebugHelper.LogError("重连超时 2 " + type, DebugTypeEnum.Base);
            switch (type)
            {
                case BackType.Login:
                    SingleInstance<LoginSystem>.instance.ReturnLoginOut();
                    break;
                case BackType.SelectServer:
                    SingleInstance<LoginSystem>.instance.ReturnServerSelect();
                    break;
                default:
                    break;
            }
            SingleInstance<LoginSystem>.instance.ReturnClear();
            Reset();
        }
    }
}
