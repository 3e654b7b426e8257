/*
 * Drives the account login screen: it swaps between the login, registration, quick-registration,
 * forgot-password and server-selection sub-panels, and passes the typed credentials to
 * LoginSystem. OnLoaded looks up the panel objects, wires every button and subscribes to
 * GameEventManager events. Server responses then arrive as events and move the UI forward. A
 * token-login reply picks a server, a random-username reply fills the quick-registration form, and
 * a verification-code reply starts a 300-second cooldown. PreShow decides on each show whether to
 * jump straight to server selection or replay the logo/reconnect sequence in WaitLogo. The static
 * instance lets ResetLogin and HideLogin be called from code that holds no reference to the panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using Game;
using ProtoBuf;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Network;
using Util.Resources;
using Util.SingleInstance;
using Random = UnityEngine.Random;

namespace UI
{
    public class UILoginPanel : UIBase
    {
        #region UILoginPanel

        [SerializeField]
        private InputField m_editor_account;

        [SerializeField]
        private InputField m_editor_password;

        [SerializeField]
        private Button m_button_login;

        [SerializeField]
        private Button m_button_regist;

        [SerializeField]
        private Button m_button_regist_fast;

        [SerializeField]
        private Button m_button_forget_pwd;

        [SerializeField]
        private Button[] m_button_back_login;

        [SerializeField]
        private Button btnNotice;

        [SerializeField]
        private Button btnChange;

        [SerializeField]
        private Button btnHelp;

        [SerializeField]
        private Button btnSelectServer;

        [SerializeField]
        private Button btnStart;
        #endregion

        #region UIRegFastPanel
        [Header("一键登录")]
        [SerializeField]
        private InputField accountInput;

        [SerializeField]
        private InputField pwdInput;

        [SerializeField]
        private Button m_button_fast_login;
        #endregion

        #region UIRegPhonePanel
        [Header("手机注册登录")]
        [SerializeField]
        private InputField accountPhoneInput;

        [SerializeField]
        private Button btnSendVerificationCode;

        [SerializeField]
        private Text SendVerificationHint;

        [SerializeField]
        private InputField verificationCodeInput;

        [SerializeField]
        private InputField pwdPhoneInput;

        [SerializeField]
        private Button m_button_regist_login;
        #endregion

        #region UIForgetPwdPanel
        [Header("忘记密码")]
        [SerializeField]
        private InputField accountForgetInput;

        [SerializeField]
        private Button btnSendForgetVerificationCode;

        [SerializeField]
        private Text ForgetVerificationHint;

        [SerializeField]
        private InputField verificationCodeForgetInput;

        [SerializeField]
        private InputField pwdForgetInput;

        [SerializeField]
        private Button m_button_forget_login;
        #endregion

        #region UISelectServerPanel

        [Header("协议")]
        [SerializeField]
        private Toggle ToggleRead;
        [SerializeField]
        private GameObject ToggleImg;
        [SerializeField]
        private Text Agreement;

        [SerializeField]
        private Text textServerName;

        [SerializeField]
        private Text textServerState;

        [SerializeField]
        private Image imageServerState;

        [SerializeField]
        private Text textVersion;
        #endregion


        [SerializeField]
        private GameObject buttonReLogin;

        /// <summary>
        /// Holds a value that none of the methods shown here read or write.
        /// </summary>
        private bool islogin;
        private GameObject mainPanel;
        private GameObject selectPanel;
        private GameObject loginPanel;
        private GameObject registPanel;
        private GameObject registFastPanel;
        private GameObject forgetPwdtPanel;
        /// <summary>
        /// The server chosen by ShowSelectServer, read by OnClickStart; it stays null until a
        /// non-null ServerInfo has been shown.
        /// </summary>
        private ServerInfo selectInfo;

        /// <summary>
        /// Set in OnLoaded; the static ResetLogin and HideLogin read through it, so they need
        /// OnLoaded to have run first.
        /// </summary>
        public static UILoginPanel instance;

        /// <summary>
        /// Comes from PreShow's first argument. While true, ResetLogin does nothing, WaitLogo skips
        /// the disconnect popup, and PreShow deactivates the panel.
        /// </summary>
        private bool isNotCheckSocket = false; // 不检查socket

        public enum SubType
        {
            Login,
            Regist,
            RegistFast,
            ForgetPwdt,
            SelectSever
        }
        /// <summary>
        /// Makes OnClickToggleRead send the agreement message at most once for the life of this
        /// panel object.
        /// </summary>
        private bool AgreementServer = false;
        /// <summary>
        /// Keeps the default 0 until a token-login response arrives in
        /// UpdateLoginResTokenLoginSuccess; it is the user ID sent with the agreement message.
        /// </summary>
        private long PlayerUserId;
        /// <summary>
        /// Runs once when the UI is loaded. The six panel lookups must happen before OpenSubWindow
        /// is called at the end, because OpenSubWindow toggles those objects directly.
        /// </summary>
        public override void OnLoaded()
        {
            instance = this;

            mainPanel = UITools.RecursionSearch(transform, "MainPanel").gameObject;
            loginPanel = UITools.RecursionSearch(transform, "LoginPanel").gameObject;
            selectPanel = UITools.RecursionSearch(transform, "SelectPanel").gameObject;
            registPanel = UITools.RecursionSearch(transform, "RegistPanel").gameObject;
            registFastPanel = UITools.RecursionSearch(transform, "RegistFastPanel").gameObject;
            forgetPwdtPanel = UITools.RecursionSearch(transform, "ForgetPwdPanel").gameObject;

            // The help button is hidden here, and its click handler OnClickHelp is empty.
            btnHelp.gameObject.SetActive(false);

            buttonReLogin.GetComponent<Button>().onClick.AddListener(() =>{ ResetLogin(); });

            textVersion.text = "V" + Application.version;
            // Every back button goes through ResetLogin, so it follows the same SDK-or-form choice
            // as a fresh login screen.
            for (int i = 0; i < m_button_back_login.Length; i++)
            {
                m_button_back_login[i].onClick.AddListener(ResetLogin);
            }


            if (m_button_login != null)
            {
                m_button_login.onClick.AddListener(_onLoginButtonClick);
            }

            if (m_button_fast_login != null)
            {
                m_button_fast_login.onClick.AddListener(_onFastLoginButtonClick);
            }
            if (m_button_regist_login != null)
            {
                m_button_regist_login.onClick.AddListener(_onRegLoginButtonClick);
            }
            if (m_button_forget_login != null)
            {
                m_button_forget_login.onClick.AddListener(_onForgetPwdButtonClickLoginButtonClick);
            }

            // Any edit to the password field removes the saved login token from PlayerPrefs, so a
            // stored token is not kept once the password text changes.
            m_editor_password.onValueChanged.AddListener(
                (a) =>
                {
                    if (PlayerPrefs.HasKey("SaveLoginToken"))
                        PlayerPrefs.DeleteKey("SaveLoginToken");
                }
            );
            if (btnSendVerificationCode != null)
            {
                btnSendVerificationCode.onClick.AddListener(StartRegistVerificationCodeCooling);
            }

            if (btnSendForgetVerificationCode != null)
            {
                btnSendForgetVerificationCode.onClick.AddListener(StartFindPwdVerificationCodeCooling);
            }
            if (m_button_regist != null)
            {
                m_button_regist.onClick.AddListener(_onRegistButtonClick);
            }
            if (m_button_regist_fast != null)
            {
                m_button_regist_fast.onClick.AddListener(_onRegistFastButtonClick);
            }

            if (m_button_forget_pwd != null)
            {
                m_button_forget_pwd.onClick.AddListener(_onForgetPwdButtonClick);
            }

            btnNotice.onClick.AddListener(OnClickNotice);
            btnChange.onClick.AddListener(OnClickChangeAcount);
            btnHelp.onClick.AddListener(OnClickHelp);
            btnSelectServer.onClick.AddListener(OnClickSelectServer);
            btnStart.onClick.AddListener(OnClickStart);
            ToggleRead.onValueChanged.AddListener(OnClickToggleRead);
            // Makes the agreement text clickable; the clicked substring is passed to OnTextClick.
            UIHelp.TrySetButtonByColorText(Agreement, OnTextClick, false, true);

            // Starts on the login sub-panel. The event subscriptions that follow are how server
            // replies reach this panel.
            OpenSubWindow(SubType.Login);
            SingleInstance<GameEventManager>.instance.AddEvent<Login_ResTokenLoginMessage>(GameEventEnum.Update_Login_ResTokenLoginSuccess, UpdateLoginResTokenLoginSuccess);
            SingleInstance<GameEventManager>.instance.AddEvent<ResRandomUserNameMessage>(GameEventEnum.Regist_Fast_Success, ShowRegistFastPanel);
            // When the agreement event fires, the panel shows server selection and ticks the read
            // toggle. The toggle handler can then send the agreement message.
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.PlyerAgreement, () => {
                OpenSubWindow(SubType.SelectSever);
                OnClickToggleRead(true);
            });
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.SelectServer, () => {
                ShowSelectServer(SingleInstance<LoginSystem>.instance.CurServerInfo);
            });
            SingleInstance<GameEventManager>.instance.AddEvent<ResSendVerificationCodeMessage>(GameEventEnum.LoginVerificationCodeBack, CheckStartCountDown);
            UIManager.Instance.ShowUI("ui_poptips");
        }
        /// <summary>
        /// 显示登录界面
        /// </summary>
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            if (_args.Length > 0)
                isNotCheckSocket = (bool)_args[0];
            else
                isNotCheckSocket = false;
            // When LoginSystem flags a return to the server list, the panel shows that list for
            // the current server and clears the flag. It returns before the final SetActive line,
            // so the panel's active state is left unchanged.
            if (LoginSystem.Instance.back_serverList)
            {
                mainPanel.SetActive(false);
                OpenSubWindow(SubType.SelectSever);
                ShowSelectServer(LoginSystem.instance.CurServerInfo);
                LoginSystem.Instance.back_serverList = false;
                return;
            }
            else
            {
                OpenSubWindow(SubType.Login);
                // A normal show plays the WaitLogo sequence. A return-to-login show resets the
                // form at once and clears the flag, so the next show goes back to the logo path.
                if (!LoginSystem.instance.isReturnLogin) StartCoroutine(WaitLogo());
                if (LoginSystem.instance.isReturnLogin)
                {
                    ResetLogin();
                    LoginSystem.instance.isReturnLogin = false;
                }
            }
            this.gameObject.SetActive(!isNotCheckSocket);
        }


        /// <summary>
        /// 登录信息返回
        /// </summary>
        /// <param name="msg"></param>
        private void UpdateLoginResTokenLoginSuccess(Login_ResTokenLoginMessage msg)
        {
            PlayerUserId = msg.userID;
            int id = PlayerPrefs.GetInt("SelectServerID", -1);
            if (id == -1)
            {
                var list = LoginSystem.instance.GetRecommendServer();
                if (list.Count > 0)
                {
                    ShowSelectServer(list[0]);
                }
                else if (msg.serverlist.Count > 0)
                {
                    ShowSelectServer(msg.serverlist[0]);
                }
            }
            else
            {
                bool isHave = false;
                foreach (var info in msg.serverlist)
                {
                    if (info.id == id)
                    {
                        isHave = true;
                        ShowSelectServer(info);
                        break;
                    }
                }
                if (!isHave && msg.serverlist.Count > 0)
                {
                    ShowSelectServer(msg.serverlist[0]);
                }
            }
            LoginSystem.instance.ReqNotice();
        }
        
        /// <summary>
        /// In SDK mode it hides both main and select panels and hands login to the SDK. Otherwise
        /// it shows the login form and pre-fills it with the stored account and password, but only
        /// when the stored account is not empty.
        /// </summary>
        public static void ResetLogin()
        {
            if (instance.isNotCheckSocket) return;
            if (AppConst.IsOpenSDKLogin)
            {
                instance.mainPanel.SetActive(false);
                instance.selectPanel.SetActive(false);
                QuickSDKManager.Login();
            }
            else
            {
                instance.OpenSubWindow(SubType.Login);
                string account = LoginSystem.Instance.GetLoginAccount();
                string password = LoginSystem.Instance.GetRegPwd();
                if (account != String.Empty)
                {
                    instance.m_editor_account.text = account;
                    instance.m_editor_password.text = password;
                }
            }
        }

        /// <summary>
        /// Coroutine started from PreShow. If a logo is configured, it polls once per frame until
        /// the logo finishes, then checks the disconnect state.
        /// </summary>
        IEnumerator WaitLogo()
        {
            if (AppConst.IsShowLogo)
            {
                while (!AppConst.LogoShowOver)
                {
                    yield return new WaitForEndOfFrame();
                }
            }
            // After a remote kick, the flag is cleared before reconnecting so the branch runs
            // once. ResetLogin, the music and WaitForResponse.Release happen only after a
            // successful connection and ResetClient's callback. A failed connection does nothing
            // further.
            if (DisconnectHelper.Instance.Disconnect.isKick) //远程踢出
            {
                DisconnectHelper.Instance.Disconnect.isKick = false;
                TCPConnection.Instance.Connection((r) =>
                {
                    if (r)
                    {
                        TCPConnection.instance.Work();
                        DisconnectHelper.Instance.ResetClient(() =>
                        {
                            ResetLogin();
                            AudioHelper.PlayMusic("lyc");
                            WaitForResponse.Release();
                        });
                    }
                });      
            }
            else if (DisconnectHelper.Instance.Disconnect.isCloseAccount)//注销账号
            {
                ResetLogin();
                AudioHelper.PlayMusic("lyc");
                WaitForResponse.Release();
            }
            else
            {
                // Without a network, the disconnect panel is shown instead of the form, unless the
                // socket check is off. In that case the form is reset anyway.
                if (!TCPConnection.instance.CheckNetwork() && !isNotCheckSocket)
                {
                    UIManager.Instance.ShowUI("ui_disconnect_panel",1);
                }
                else
                {
                    ResetLogin();
                    AudioHelper.PlayMusic("lyc");
                }
            }
        }


        public override void OnHide(UIBase _next_ui)
        {
           
        }

        private void _onRegistButtonClick()
        {
            ShowRegistPanel();
        }
        /// <summary>
        /// Sends the same phone-registration request as _onRegLoginButtonClick.
        /// </summary>
        private void _onRegistLoginButtonClick()
        {
            LoginSystem.instance.ReqRegist(accountPhoneInput.text, verificationCodeInput.text, pwdPhoneInput.text, RegUserType.PhoneReg);
        }
        
        private void _onRegistFastButtonClick()
        {
            LoginSystem.instance.ReqRegistFast();
        }

        private void _onForgetPwdButtonClick()
        {
            ShowforgetPwdPanel();
        }

        /// <summary>
        /// The quick-registration form sends no verification code; it passes an empty string with
        /// the FastReg type.
        /// </summary>
        private void _onFastLoginButtonClick()
        {
            LoginSystem.instance.ReqRegist(accountInput.text, String.Empty, pwdInput.text, RegUserType.FastReg);
        }

        private void _onRegLoginButtonClick()
        {
            LoginSystem.instance.ReqRegist(accountPhoneInput.text, verificationCodeInput.text, pwdPhoneInput.text, RegUserType.PhoneReg);
        }

        private void _onForgetPwdButtonClickLoginButtonClick()
        {
            LoginSystem.instance.ReqRetrievePassword(accountForgetInput.text, verificationCodeForgetInput.text, pwdForgetInput.text);
        }

        /// <summary>
        /// Clears the close-account flag and resets the disconnect helper before logging in. This
        /// keeps an earlier logout state from steering the next WaitLogo run into the close-account
        /// branch.
        /// </summary>
        private void _onLoginButtonClick()
        {
            DisconnectHelper.Instance.Disconnect.isCloseAccount = false;
            DisconnectHelper.Instance.Reset();
            LoginSystem.instance.BtnLoginClick(m_editor_account.text, m_editor_password.text);
        }

        private void OnClickNotice()
        {
            LoginSystem.instance.ReqNotice();
        }

        /// <summary>
        /// Asks for confirmation first, and the dialog's bool result is not used. In SDK mode,
        /// channel types 302 and 1469 fall back to ResetLogin, and every other channel calls the
        /// SDK logout.
        /// </summary>
        private void OnClickChangeAcount()
        {
            Action<bool> act = (bol) =>
            {
                if (AppConst.IsOpenSDKLogin)
                {
                    if (QuickSDKManager.ChannelType() != 302&& QuickSDKManager.ChannelType() != 1469)
                    {
                        QuickSDKManager.Logout();
                    }
                    else
                    {
                        ResetLogin();
                    }
                }
                else
                {
                    ResetLogin();
                }
            };
            UITipsPanel.DoSimple(Helper.GetLanguage(60001240), true,act,null,false, Helper.GetLanguage(60000062), Helper.GetLanguage(60000080));
        }

        private void OnClickHelp()
        {

        }

        /// <summary>
        /// Puts the localized send-code hint back before the registration panel is shown.
        /// </summary>
        private void ShowRegistPanel()
        {
            SendVerificationHint.text = Helper.GetLanguage(50010592);
            OpenSubWindow(SubType.Regist); 
        }
        
        /// <summary>
        /// Handles the random-username reply after a quick-registration request: it fills the form,
        /// switches to it and shows a moving tip.
        /// </summary>
        private void ShowRegistFastPanel(ResRandomUserNameMessage msg)
        {
            UpdateRegFastPanel(msg);
            OpenSubWindow(SubType.RegistFast);     
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001267));
        }

        /// <summary>
        /// Builds a six-digit string from four cryptographically random bytes read as a uint. The
        /// value modulo 900000 lies in 0..899999, and adding 100000 gives 100000..999999. Example:
        /// 1234567 % 900000 = 334567, plus 100000 = "434567".
        /// </summary>
        private string GetRandom()
        {
            byte[] bytes = new byte[4];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return (100000 + (int)(BitConverter.ToUInt32(bytes, 0) % 900000)).ToString();
        }

        /// <summary>
        /// The server supplies the username, and the password is generated locally by GetRandom.
        /// </summary>
        private void UpdateRegFastPanel(ResRandomUserNameMessage msg)
        {
            accountInput.text = msg.username;
            pwdInput.text = GetRandom();
        }

        /// <summary>
        /// Pre-fills the account from the stored login account when one exists, resets the hint
        /// text and re-enables the send-code button before showing the panel.
        /// </summary>
        private void ShowforgetPwdPanel()
        {
            string account = LoginSystem.Instance.GetLoginAccount();
            if (account != String.Empty)
            {
                accountForgetInput.text = account;
            }
            ForgetVerificationHint.text = Helper.GetLanguage(50010592);
            btnSendForgetVerificationCode.enabled = true;
            OpenSubWindow(SubType.ForgetPwdt);
        }

        /// <summary>
        /// A null server is ignored, leaving selectInfo and the saved ID as they were. The state
        /// sprite loads asynchronously and the image is enabled only in that callback. States other
        /// than -1, 1, 2 and 3 leave the previous state text in place. The server ID is saved to
        /// PlayerPrefs for UpdateLoginResTokenLoginSuccess on the next login.
        /// </summary>
        private void ShowSelectServer(ServerInfo info)
        {
            if (info == null)
            {
                return;
            }
            selectInfo = info;
            OpenSubWindow(SubType.SelectSever);
            textServerName.text = info.name;
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetServerStateName(info.state),
(a) =>
                {
                    imageServerState.enabled = true;
                    imageServerState.sprite = a;
                });
            switch (info.state)
            {
                case -1:
                    textServerState.text = Helper.GetLanguage(60000975);
                    break;
                case 1://新服
                    textServerState.text = Helper.GetLanguage(60000973);
                    break;
                case 2: //推荐
                    textServerState.text = Helper.GetLanguage(60000974);
                    break;
                case 3:
                    textServerState.text =Helper.GetLanguage(50010600);
                    break;
            }
            PlayerPrefs.SetInt("SelectServerID", (int)info.id);
        }

        private void OnClickSelectServer()
        {
            UIManager.Instance.ShowUI("ui_server_select_panel");
        }

        /// <summary>
        /// Does nothing until a server has been shown. It also saves the chosen ID again before
        /// asking LoginSystem to log in to that server.
        /// </summary>
        private void OnClickStart()
        {
            if (selectInfo != null)
            {
                LoginSystem.Instance.SelectLoginServer(selectInfo);
                PlayerPrefs.SetInt("SelectServerID", (int)selectInfo.id);
            }                
        }

        /// <summary>
        /// Keeps the toggle and its checkmark image in step. The first time the value is true, it
        /// sends a ReadAgreementMessage with PlayerUserId and sets AgreementServer so later ticks
        /// send nothing.
        /// </summary>
        private void OnClickToggleRead(bool _IsRead) 
        {
            ToggleRead.isOn = _IsRead;
            ToggleImg.gameObject.SetActive(_IsRead);
            if (_IsRead && !AgreementServer) {
                ReadAgreementMessage R_msg = new ReadAgreementMessage();
                R_msg.userID = PlayerUserId;
                TCPConnection.instance.Send(110010, R_msg);
                AgreementServer = true;
            }
        }
        /// <summary>
        /// With SDK login on, this leaves the panels as they are; only the non-SDK path hides the
        /// main panel.
        /// </summary>
        public static void HideLogin()
        {
            if (AppConst.IsOpenSDKLogin)
            {
                
            }
            else
            {
                instance.mainPanel.SetActive(false);
            }
        }

        /// <summary>
        /// Shows exactly one sub-panel for the given type. The main panel hosts every type except
        /// SelectSever, which uses the separate select panel, so the two are never visible
        /// together.
        /// </summary>
        public void OpenSubWindow(SubType _type)
        {
            mainPanel.SetActive(_type != SubType.SelectSever);
            selectPanel.SetActive(_type == SubType.SelectSever);
            loginPanel.SetActive(_type == SubType.Login);
            registPanel.SetActive(_type == SubType.Regist);
            registFastPanel.SetActive(_type == SubType.RegistFast);
            forgetPwdtPanel.SetActive(_type == SubType.ForgetPwdt);
        }

        public void HideAllSubWindow()
        {
            mainPanel.SetActive(false);
            selectPanel.SetActive(false);
            loginPanel.SetActive(false);
            registPanel.SetActive(false);
            registFastPanel.SetActive(false);
            forgetPwdtPanel.SetActive(false);
        }

        /// <summary>
        /// Matches the clicked text against two localized link labels and takes the matching
        /// content from the language table. Any other text opens nothing, so the empty-string
        /// fallback is never displayed.
        /// </summary>
        private void OnTextClick(string _str, Color _color)
        {
            bool protocolbtn = _str.Equals(Helper.GetLanguage(50010475));
            bool securtiybtn = _str.Equals(Helper.GetLanguage(50010476));
            string NetWorkAdress=(protocolbtn) ? LanguageDefManager.Instance.GetDataByID(1393058).m_chinese :
                     (securtiybtn) ? LanguageDefManager.Instance.GetDataByID(1393059).m_chinese : string.Empty;
            object[] args = { _str, NetWorkAdress ,Helper.GetLanguage (60000062), null };
            if (protocolbtn || securtiybtn)
            {
                UIManager.Instance.ShowUI("ui_CommonText_Panel" , args);
            }
        }
        /// <summary>
        /// Only requests the code. The cooldown starts in CheckStartCountDown once the server
        /// confirms the send.
        /// </summary>
        private void StartRegistVerificationCodeCooling() 
        {
            LoginSystem.instance.ReqSendVerificationCode(accountPhoneInput.text,SendVerificationCodeType.Regist);
        }
        /// <summary>
        /// Disables the send button and shows the remaining seconds from 300 down to 1, one per
        /// second. After that it restores the hint text and re-enables the button.
        /// </summary>
        IEnumerator StartRegistCoolingCountDown() 
        {
            long Time = 300;
            btnSendVerificationCode.enabled = false;
            while ( Time > 0 ) 
            {
                SendVerificationHint.text = string.Format("{0}", Time);
                yield return new WaitForSeconds(1.0f);
                --Time;
            }
            SendVerificationHint.text = "发送验证码";
            btnSendVerificationCode.enabled = true;
        }
        /// <summary>
        /// 忘记密码发送验证码
        /// </summary>
        private void StartFindPwdVerificationCodeCooling()
        {
            LoginSystem.instance.ReqSendVerificationCode(accountForgetInput.text, SendVerificationCodeType.FindPwd);
        }
        /// <summary>
        /// Same 300-second countdown as registration, but it restores the localized hint instead of
        /// a fixed string.
        /// </summary>
        IEnumerator StartFindPwdCoolingCountDown()
        {
            long Time = 300;
            btnSendForgetVerificationCode.enabled = false;
            while (Time > 0)
            {
                ForgetVerificationHint.text = string.Format("{0}", Time);
                yield return new WaitForSeconds(1.0f);
                --Time;
            }
            ForgetVerificationHint.text = Helper.GetLanguage(50010592);
            btnSendForgetVerificationCode.enabled = true;
        }
        /// <summary>
        /// 开始计时
        /// </summary>
        private void CheckStartCountDown(ResSendVerificationCodeMessage _Data) 
        {
            // Failed sends start no cooldown, so the button stays usable. Type 1 is the
            // registration reply and type 2 is the password reply; any other type is ignored.
            if (!_Data.status) return;

            if (_Data.type == 1) //注册验证码回复
            {
                StartCoroutine(StartRegistCoolingCountDown());
            }
            else if (_Data.type == 2) //找回密码验证码回复
            {
                StartCoroutine(StartFindPwdCoolingCountDown());
            }
        }
    }
}
