/*
 * Boots the client and connects it to a game gateway. Awake sets up logging, the logo, the SDK
 * event handle and robot mode, and Start reads the channel file before switching the state machine
 * to UpdateLoad. When UpdateAssets raises UpdateComplete, Init loads configuration and the hotfix,
 * creates a Game.Game, fetches a gate list by one of three routes, and tries each listed address
 * in turn until m_game.Init reports success. Only that success sets isInitOver, which lets Update,
 * FixedUpdate and the pause handler drive m_game. A failed download or connection shows a retry or
 * quit prompt on the update panel.
 */
using UnityEngine;
using LitJson;
using System.Collections;
using System;
using Game;
using Util.Network;
using Util.DebugTools;
using Util;
using System.Collections.Generic;
using System.Reflection;
using BSR;
using UIFrameWork;

public class Launcher : MonoBehaviour
{
    /// <summary>
    /// Created in GameInitializeSetting, which runs inside the hotfix callback, so it is null
    /// before then; OnDestroy checks for null, and the frame and pause handlers wait for
    /// isInitOver.
    /// </summary>
    Game.Game m_game;

    /// <summary>
    /// 使用机器自动化测试
    /// </summary>
    public bool BSRMode = false;
    /// <summary>
    /// 外网
    /// </summary>
    public bool 外网 = false;
    /// <summary>
    /// Copied into AppConst in GameInitializeSetting, and also read directly by InitializeGameData
    /// to choose between the Guest and Logo states.
    /// </summary>
    [Header("游客登录模式")]
    public bool isGuestMode = false;
    /// <summary>
    /// Takes effect only on mobile platforms, because Awake ANDs it with
    /// Application.isMobilePlatform.
    /// </summary>
    [Header("启动SDK登陆")]
    public bool IsOpenSDKLogin = true;
    [Header("显示启动LOGO")]
    public bool IsShowLogo = true;
    [Header("显示GUI")]
    public bool IsShowGUI = false;
    [Header("渠道")]
    public string Channel = "1";
    /// <summary>
    /// Appears only in the label that OnGUI draws when a Reporter instance exists.
    /// </summary>
    [Header("打包日期")]
    public string PackTime = string.Empty;
    public bool 打印设备信息 = false;
    /// <summary>
    /// BSRMode overrides this flag and the next one in Awake; GameInitializeSetting then copies
    /// both into GameDefine.
    /// </summary>
    public bool 屏蔽新手引导 = false;
    public bool 播放开场副本 = false;

    /// <summary>
    /// Read by ConnectGateway only when 外网 is false, as "host" or "host:port". isUseTargetIp2
    /// switches to targetIp2, but only when targetIp itself is not blank.
    /// </summary>
    public string targetIp;
    public bool isUseTargetIp2;
    public string targetIp2;

    /// <summary>
    /// Both accessors find ui_update_panel under the UpdateCanvas object on first use and cache it
    /// in updatePanel, so that canvas must exist in the scene.
    /// </summary>
    public bool ShowUpdatePanel
    {
        get
        {
            if (updatePanel == null)
            {
                Transform UICanvas = GameObject.Find("UpdateCanvas").transform;
                updatePanel = UITools.RecursionSearch(UICanvas, "ui_update_panel").gameObject;
            }

            return updatePanel.activeSelf;
        }

        set
        {
            if (updatePanel == null)
            {
                Transform UICanvas = GameObject.Find("UpdateCanvas").transform;
                updatePanel = UITools.RecursionSearch(UICanvas, "ui_update_panel").gameObject;
            }

            updatePanel.SetActive(value);
        }
    }
    protected void Awake()
    {
        // Unity logging stays on only in the editor or when a Reporter instance exists.
        Debug.unityLogger.logEnabled = (Application.isEditor || Reporter.Instance != null);
        DebugHelper.m_debug = Reporter.Instance != null;
        DebugHelper.m_isSendServer = true;
        GameViewResolutionRefresh();
        // DontDestroyOnLoad keeps this launcher alive across scene loads, along with its per-frame
        // updates of TCPConnection and m_game.
        DontDestroyOnLoad(this);
        ShowLogo();
        // On desktop the flag is forced false, so the SDK event handle is never installed there
        // even when IsOpenSDKLogin is ticked.
        AppConst.IsOpenSDKLogin = IsOpenSDKLogin && Application.isMobilePlatform;
        if (AppConst.IsOpenSDKLogin)
        {
            quicksdk.QuickSDKEventHandle.Install();
        }

        if (打印设备信息)
        {
            PrintSystemInfo();
        }
        // Robot mode rewrites the guide and opening-instance flags before GameInitializeSetting
        // copies them, so the inspector values for those two are ignored.
        if (BSRMode)
        {
            GameDefine.IsRobot = true;
            屏蔽新手引导 = true;
            播放开场副本 = false;
            BSRGamePlayController.instance.Run();
        }
        Application.targetFrameRate = 30;
    }

    /// <summary>
    /// The positive button requests permissions and initialises the SDK once they are granted. A
    /// denied permission calls this method again, so the dialog keeps returning until permissions
    /// are granted or the negative button shows a toast and quits.
    /// </summary>
    void CheckPermissionInit()
    {
        string negative = Util.Helper.GetLanguage(50010154);
        negative = Util.Helper.GetLanguage(60000628);
        UI.AndroidDialog.instance.AlertDialog(Util.Helper.GetLanguage(50020032),
                                               Util.Helper.GetLanguage(19),
                                               Util.Helper.GetLanguage(60000062),
                                               negative,
                                               new UI.AndroidDialog.DialogListener()
                                               {
                                                   _actionPositive = new Action(() =>
                                                    {
                                                        // 请求权限
                                                        AndroidPermission.Instance.CheckPermissionInit(() =>
                                                        {
                                                            Debug.Log("授权成功");
                                                            quicksdk.QuickSDK.getInstance().init();
                                                        }, (string permission) =>
                                                        {
                                                            CheckPermissionInit();
                                                        });
                                                    }),
                                                   _actionNegative = new Action(() =>
                                                    {
                                                        UI.Android_Bridge.Instance.MakeToast("我们在这等您回来");
                                                        Application.Quit();
                                                    }),
                                               });
    }

    void PrintSystemInfo()
    {
        // Each property is read with a null target, which works because SystemInfo's public
        // properties are static; each name and value is logged in dark red rich text.
        PropertyInfo[] infos = typeof(SystemInfo).GetProperties();
        foreach (PropertyInfo item in infos)
        {
            Debug.Log(string.Format("<color=#7f0000>{0}: {1}</color>", item.Name, item.GetValue(null, null)));
        }
    }

    IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();
        // The channel must be stored in AppConst.Chanel before UpdateLoad begins, because
        // GetTextIP later builds its URL from it.
        yield return FindChanel();

        GameStateMachine.instance.ChangeState(GameStateEnum.UpdateLoad);
    }

    /// <summary>
    /// 外网直接取文件里渠道号
    /// </summary>
    /// <returns></returns>
    private IEnumerator FindChanel()
    {
        // Parses the file as JSON and takes its "chanel" string. A failed read and an empty value
        // both fall back to channel "1".
        string ext_path = UpdateAssets.AppContentPath(true) + "yyj_chanel.txt";
        WWW ext_www = new WWW(ext_path);
        yield return ext_www;

        if (ext_www.error != null)
        {
            AppConst.Chanel = "1";
            yield break;
        }

        string ext_text = ext_www.text;
        JsonData vJsonData = JsonMapper.ToObject(ext_text);
        string chanel =  CloudVoiceVideoTroops.JsonHelp.getStringValue(vJsonData, "chanel");
        AppConst.Chanel = (string.IsNullOrEmpty(chanel)) ? "1" : chanel;

        Debug.LogError("chanel "+chanel);
    }

    void OnEnable()
    {
        // The whole login bootstrap waits for the asset update; removing the handler in OnDisable
        // keeps a disabled launcher from starting it.
        UpdateAssets.UpdateComplete += this.Init;
    }

    void OnDisable()
    {
        UpdateAssets.UpdateComplete -= this.Init;
    }

    private void OnDestroy()
    {
        // Returns Game.Game to Editor mode, undoing the Game mode set in GameInitializeSetting,
        // and destroys m_game if it was created.
        Game.Game.s_mode = GameWorkMode.Editor;
        if (m_game != null)
        {
            m_game.GameDestroy();
            m_game = null;
        }
    }

    void ShowLogo() {
        AppConst.IsShowLogo = IsShowLogo;
        if (AppConst.IsShowLogo)
        {
            GameObject.Find("Logo").GetComponent<CanvasGroup>().alpha = 1;
        }
    }

    private void Init() {
        // Order matters here. GameInitializeSetting runs inside the hotfix callback, so m_game
        // exists before ConnectGateway uses it. isInitOver is set last, after InitializeGameData
        // and TCPConnection.Work.
        Configure.LoadConfigure();

        this.gameObject.AddComponent<SpriteAtlasAsync>();

        UIManager.Instance.ShowUI("ui_login_panel", true);

        Hotfix.HotfixHelper.LoadHotfix( () => {
            GameInitializeSetting();
            ConnectGateway(() => {
                InitializeGameData();
                TCPConnection.instance.Work();
                isInitOver = true;
            });
        });
    }

    /// <summary>
    /// 获取文本中ip
    /// </summary>
    /// <returns></returns>
    IEnumerator GetTextIP(System.Action call)
    {
        // Downloads links/<channel>.txt, for example links/1.txt for channel "1", and treats its
        // body as a base URL with "/gatelist" appended. If the download fails, it connects
        // directly to m_socketIp:m_port; a failed connection offers a retry that restarts this
        // whole coroutine, or a quit outside the editor.
        string url = AppConst.OSSResourceURL + "links/" + AppConst.Chanel + ".txt";
        WWW www = new WWW(url);
        while (www.isDone == false)
        {
            yield return null;
        }
        yield return www;

        if (www.error != null)
        {
            m_game.Init(m_socketIp, m_port, (bool r) => {
                if (r)
                {
                    call();
                }
                else
                {
                    Debug.Log("网关连接失败");
                    this.ShowUpdatePanel = true;
                    UIUpdatePanel.instance.ShowTips(Util.Helper.GetLanguage(60001195), Util.Helper.GetLanguage(14), Util.Helper.GetLanguage(60000080), () => {
                        StartCoroutine(GetTextIP(call));
                    }, () => {
                        if (!Application.isEditor)
                        {
                            Application.Quit();
                        }
                    }, "提示");
                }
            });
        }
        else
        {
            StartCoroutine(WWWParseURL(www.text + "/gatelist", () =>
            {
                call();
            }));
        }
    }

    /// <summary>
    /// The gate list comes from the channel links file when 外网 is set, from targetIp or targetIp2
    /// when targetIp is not blank, and otherwise from a fixed built-in URL.
    /// </summary>
    void ConnectGateway(System.Action call) {
        if (外网)
        {
            StartCoroutine(GetTextIP(call));
        }
        else if (!string.IsNullOrWhiteSpace(targetIp))
        {
            string ip = targetIp;
            if (isUseTargetIp2)
            {
                ip = targetIp2;
            }
            // For example, "host:9000" gives host and 9000, while "host" alone keeps 8680. A
            // non-numeric port makes TryParse set port to 0. With more than one ":" the port stays
            // 8680.
            string[] sp = ip.Split(':');
            ip = sp[0];
            int port = 8680;
            if (sp.Length == 2)
            {
                int.TryParse(sp[1], out port);
            }
            StartCoroutine(WWWParseURL(string.Format("http://{0}:{1}/gatelist", ip, port), () =>
            {
                call();
            }));
        }

        else
        {
            StartCoroutine(WWWParseURL("http://192.168.70.35:8680/gatelist", call));
        }
    }

    /// <summary>
    /// Copies the inspector flags into AppConst and GameDefine, records the start time in ticks,
    /// sets the disconnect timeout count to 5 and hands this MonoBehaviour to TimerTools. It then
    /// creates m_game and switches Game.Game into Game mode.
    /// </summary>
    void GameInitializeSetting() {
        AppConst.IsGuestMode = isGuestMode;
        AppConst.IsNetwork = 外网;
        GameDefine.START_WITH_NEW_PLAYER_GUIDE = 播放开场副本;
        GameDefine.GAME_WITHOUT_WIZARD = 屏蔽新手引导;
        GameGlobalData.instance.m_time = DateTime.Now.Ticks;
        NetWorkStateData.GetInstance();
        m_isPause = false;
        DisconnectHelper.Instance.TimeoutCount = 5;
        TimerTools.Instance.SetMonoBehaviour(this);

        m_game = new Game.Game();
        Game.Game.s_mode = GameWorkMode.Game;
    }

    void InitializeGameData() {
        // Runs only after a gateway connection succeeds. The keep-alive counters are reset here,
        // before Init calls TCPConnection.Work.
        TCPConnection.Instance.m_keepAliveSendCounter.ResetCounter();
        TCPConnection.Instance.m_keepAliveRecvCounter.ResetCounter();
        SettingManager.instance.InitSetting();
        EffectQueuePlay.Instance.enabled = true;
        EffectFit.Install(this);
        SceneResource.Init();
        if (isGuestMode)
        {
            GameStateMachine.instance.ChangeState(GameStateEnum.Guest);
        }
        else
        {
            GameStateMachine.instance.ChangeState(GameStateEnum.Logo);
        }
        // When the gate list came from WWWParseURL, this Release and the hidden panel undo the
        // Retain and the panel that coroutine showed.
        WaitForResponse.Release();
        ShowUpdatePanel = false;

        DebugHelper.Init();
    }

    /// <summary>
    /// Downloads a list of "ip:port" entries separated by ";", stores every raw entry in
    /// AppConst.netIPGrid, then tries the entries in order with m_game.Init. The first success
    /// saves the entry, runs call and stops. If the download fails or no entry connects, a retry or
    /// quit prompt appears. For example, "a:1;b:x;c:3" tries a, skips b, then tries c only if a
    /// failed.
    /// </summary>
    IEnumerator WWWParseURL(string url, Action call) {

        this.ShowUpdatePanel = true;

        GameEventManager.Instance.OnEvent(GameEventEnum.LoadingUI_Progress, 1.0f - 0.00001f, Util.Helper.GetLanguage(18));
        // Each attempt takes one Retain, and both retry paths Release before starting a new
        // attempt, so the count does not grow with retries.
        WaitForResponse.Retain();

        WWW www = new WWW(url);

        yield return www;

        bool hasInitSuccess = false;
        if (www.error != null)
        {
            Debug.Log(string.Format("URL:{0} Connected Error!!!,[Error Infomation:{1}]:", url,  www.error));

            UIUpdatePanel.instance.ShowTips(Util.Helper.GetLanguage(60001195), Util.Helper.GetLanguage(14), Util.Helper.GetLanguage(60000080), () => {
                // Retry releases this attempt's Retain; the fresh coroutine takes its own.
                WaitForResponse.Release();
                StartCoroutine(WWWParseURL(url, call));
            }, () => {

                if (Application.isEditor)
                {
                }
                else
                {
                    Application.Quit();
                }
            }, "提示");
        }
        else
        {
            string[] addrList = www.text.Split(';');
            if( addrList != null )
            {
                AppConst.netIPGrid = new List<string>(addrList);
            }
            foreach (var addr in addrList)
            {
                string[] ipAndPort = addr.Split(':');
                int port;
                // An entry without ":" or with a non-numeric port is skipped.
                if (ipAndPort.Length < 2 || !int.TryParse(ipAndPort[1], out port))
                {
                    continue;
                }
                // The callback captures isWait, and the loop below yields frame by frame until the
                // callback clears it, so addresses are tried strictly one after another.
                bool isWait = true;
                m_game.Init(ipAndPort[0], port, (bool r) => {
                    if (r)
                    {
                        hasInitSuccess = true;
                        // The winning entry is stored under "server_addr" before call runs.
                        PlayerPrefs.SetString("server_addr", addr);
                        call();
                        isWait = false;
                    }
                    else
                    {
                        isWait = false;
                    }

                });

                while (isWait)
                {
                    yield return null;
                }

                if(hasInitSuccess)
                {
                    break;
                }
            }
            
            // Reached when every entry was skipped or refused, including an empty response. It
            // shows the same retry or quit prompt as a failed download.
            if (hasInitSuccess == false) {
                Debug.Log(string.Format("URL:{0} Connected Error!!!,[Error Infomation:{1}]:", url, "域名内容的字符串解析错误"));

                UIUpdatePanel.instance.ShowTips(Util.Helper.GetLanguage( 60001195), Util.Helper.GetLanguage(14), Util.Helper.GetLanguage(60000080), () => {
                    WaitForResponse.Release();
                    StartCoroutine(WWWParseURL(url, call));
                }, () => {

                    if (Application.isEditor)
                    {
                    }
                    else
                    {
                        Application.Quit();
                    }
                }, "提示");
            }
        }
    }

    /// <summary>
    ///游戏入口.
    /// </summary>
    void Update()
    {
        // TCPConnection and DisconnectHelper are updated every frame, even before isInitOver,
        // while m_game waits for it.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        TCPConnection.instance.Update();
        if (isInitOver)
        {
            m_game.Update();
        }
        DisconnectHelper.Instance.OnUpdate();
        // On the Android back key, a channel that has its own exit dialog handles the exit.
        // Otherwise a confirm prompt appears, but only after init and while the loading panel is
        // not open.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            if(quicksdk.QuickSDK.getInstance().isChannelHasExitDialog())
            {
                quicksdk.QuickSDK.getInstance().exit();
            }
            else if(isInitOver && !UIManager.Instance.IsShowPanel("ui_loading_panel"))
            {
                UI.UITipsPanel.DoSimple("确定退出游戏吗?", true, (bool b) => {
                    quicksdk.QuickSDK.getInstance().exitGame();
                }, () => { },
                false, "结束游戏", "在玩一会");
            }
        }
    }

    /// <summary>
    /// 物理刷新
    /// </summary>
    void FixedUpdate()
    {
        // Physics ticks reach m_game only after the gateway connection has finished initialising.
        if(isInitOver)
        {
            m_game.FixedUpdate();
        }
    }

    /// <summary>
    /// 暂停
    /// </summary>
    /// <param name="pause"></param>
    private void OnApplicationPause(bool pause)
    {
        // Pause and resume events before init are ignored. A pause records the time in ticks, and
        // resume passes the elapsed ticks, at 100 ns each, to m_game.Resume; a 2 second pause
        // gives 20,000,000.
        if(!isInitOver)
        {
            return;
        }

        if (pause)
        {
            if (!m_isPause)
            {
                m_isPause = true;
            }
            m_closeTime = DateTime.Now.Ticks;
            m_game.Pause();
        }
        else
        {
            if (m_isPause) {
                m_isPause = false;
            }
            long longTime = DateTime.Now.Ticks - m_closeTime;
            m_game.Resume(longTime);
        }
    }

    public enum GameViewSizeType
    {
        AspectRatio,
        FixedResolution
    }

    void GameViewResolutionRefresh()
    {
    }
    /// <summary>
    /// Draws a debug overlay only when a Reporter instance exists: a button that opens the log
    /// view, and the PackTime label near the bottom-right corner.
    /// </summary>
    private void OnGUI()
    {
        if (Reporter.Instance != null)
        {
            GUI.skin.button.alignment = TextAnchor.MiddleCenter;
            GUI.skin.button.fontSize = 18;
            GUILayout.BeginArea(new Rect(Screen.width / 2 - 200, 20, 200, 200));
            if (GUILayout.Button("打开日志", GUILayout.Width(100), GUILayout.Height(50)))
            {
                Reporter.Instance.doShow();
            }
            GUILayout.EndArea();
            GUIStyle Style = new GUIStyle();
            Style.fontSize = 18;
            Style.normal.textColor = new Color(1, 0, 0, 1);
            GUI.Label(new Rect(Screen.width - 250, Screen.height - 30, 200, 20), "打包日期:" + PackTime, Style);
        }
    }
    private long m_closeTime;
    private bool m_isPause;
    private string m_ip_address = string.Empty;
    /// <summary>
    /// Used only when GetTextIP fails to download the channel links file, together with m_port.
    /// </summary>
    private string m_socketIp = "203.0.113.10";
    private int m_port = 8500;

    /// <summary>
    /// Cache filled by ShowUpdatePanel on first access.
    /// </summary>
    GameObject updatePanel;

    private bool hasAddressLoaded = false;
    private bool isInitOver = false;
}
