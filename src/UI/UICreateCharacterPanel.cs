/*
 * Runs the login character screen in two modes: a list of existing characters (select, enter,
 * delete) and a creation form (career, sex, name). SetPlayer picks the mode from LoginSystem's
 * created-player check, and OnClickAddPlayer and GoBack switch between the modes.
 * LoginSystem.isCreatePlayerPanel records the current mode, and the enter/create button, the
 * model-image choice and dragging all branch on it. playerList, sorted by logout time, and
 * m_curSelect are shared by the head-item click handlers, entering and deleting. m_curMesh, set by
 * ShowAnimation or by the SelectPlayerBase callback, is the model that dragging rotates; delete
 * results arrive through an event that OnShow registers and OnHide removes.
 */
using DG.Tweening;
using Game;
using ProtoMessage;
using System;
using System.Collections.Generic;
using UI;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util;
using Util.Network;
using Event = UnityEngine.Event;

namespace UI
{
    class UICreateCharacterPanel : UIBase
    {
        #region 控件
        [SerializeField] private GameObject m_enterButton;    //进入按钮
        [SerializeField] private GameObject m_createButton;    //进入按钮
        [SerializeField] private InputField m_nameField;    //名字文本
        [SerializeField] private GameObject m_input;    //输入框文本
        [SerializeField] private GameObject[] m_carrerInfo;         // 职业信息
        [SerializeField] private CharacterHeadPack[] m_characterTypeSelectButtons;    //选择角色按钮
        [SerializeField] private GameObject m_btnCreate;
        [SerializeField] private Text m_careerMessage;              // 角色描述
        [SerializeField] private Image m_meshControl;               // Control
        [SerializeField] private GameObject careerList;
        [SerializeField] private GameObject haveRoleList;
        [SerializeField] private GameObject btnDelete;
        [SerializeField] private CharacterHeadDeleteItem[] m_HeadDeleteItems;
        #endregion

        #region Android适配
        [SerializeField] private RectTransform leftAnchor;
        [SerializeField] private Image infinityMask;
        #endregion
        /// <summary>
        /// Accumulated yaw of the shown model in degrees; ShowAnimation resets it to 0 and
        /// OnControlDrag subtracts horizontal drag from it.
        /// </summary>
        private float m_angle;
        /// <summary>
        /// Sex used for the creation request and random names; OnSelectCharacterButton forces it
        /// for Warrior and Controler, and OnSexButton sets it for other careers.
        /// </summary>
        private Sex_Type m_sex = Sex_Type.Man;
        private const int MAX_CREATE_PLAYER = 6;
        /// <summary>
        /// Model that dragging rotates: set by ShowAnimation in create mode, and by the
        /// SelectPlayerBase callback in list mode.
        /// </summary>
        private GameObject m_curMesh;
        private Animator m_curMeshAnimator;
        /// <summary>
        /// Request objects are reused, and every field is overwritten before each send.
        /// </summary>
        private ReqSelectPlayerMessage m_selectPlayerMessage = new ReqSelectPlayerMessage();
        private ReqCreateCharacterMessage m_createPlayerMessage = new ReqCreateCharacterMessage();
        /// <summary>
        /// Snapshot of LoginSystem.m_player_info_Dic values; index i matches head slot
        /// m_HeadDeleteItems[i] and m_curSelect.
        /// </summary>
        private List<MainCharacterInfo> playerList = new List<MainCharacterInfo>();
        private int m_curSelect;
        
        public UICreateCharacterPanel()
        {

        }
        
        public override void OnLoaded()
        {
            // Dragging over the control image rotates the current model.
            var t = EventTriggerListener.Get(m_meshControl.gameObject);
            t.onDrag += OnControlDrag;
            // Chooses list or create mode once the panel has loaded.
            SetPlayer();
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            UIManager.Instance.ShowUI("ui_poptips");
            SceneNodeFind();
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            AudioHelper.PlayMusic("lyc");
            // Delete replies are handled only while shown; OnHide removes the same handler so it
            // is not added twice across shows.
            GameEventManager.Instance.AddEvent<ResDeletePlayerMessage>(GameEventEnum.Delete_Player_Update, UpdateDeletePlayer);

            // On infinity displays, a 60-unit mask is shown and the left anchor is pushed right by
            // the same 60 units.
            if (UIAdapter.IsInfinityDisplay())
            {
                infinityMask.gameObject.SetActive(true);
                infinityMask.GetComponent<RectTransform>().sizeDelta = new Vector2(60f, 0);
                leftAnchor.anchoredPosition = new Vector2(60f, 0);
            }
        }

        public override void OnHide(UIBase _next_ui)
        {
            GameEventManager.Instance.RemoveEvent<ResDeletePlayerMessage>(GameEventEnum.Delete_Player_Update, UpdateDeletePlayer);
        }

        private void UpdateDeletePlayer(ProtoMessage.ResDeletePlayerMessage msg)
        {
            // state 0 removes the player locally and rebuilds the list, which reselects slot 0
            // unless reconnecting; any other state leaves the list untouched and only shows a
            // notice.
            if (msg.state == 0)
            {
                LoginSystem.Instance.DeletePlayer(msg.playerid);
                SetPlayer();

                UIManager.Instance.ShowUI("ui_notice_panel", 208);
            }
            else
            {
                UIManager.Instance.ShowUI("ui_notice_panel", 209);
            }
        }

        private void SetPlayer()
        {
            // List mode: hide the creation form and show existing characters with delete and
            // enter.
            if (LoginSystem.Instance.CheckHaveCreatedPlayer())
            {
                m_nameField.gameObject.SetActive(false);
                m_enterButton.gameObject.SetActive(true);
                m_createButton.gameObject.SetActive(false);
                m_input.gameObject.SetActive(false);
                careerList.SetActive(false);
                haveRoleList.SetActive(true);
                btnDelete.SetActive(true);
                LoginSystem.Instance.isCreatePlayerPanel = false;
                Dictionary<System.Int64, MainCharacterInfo> d = LoginSystem.Instance.m_player_info_Dic;
                playerList.Clear();
                foreach (var info in d)
                {
                    playerList.Add(info.Value);
                }
                //按登出时间降序排列
                playerList.Sort(SortByID);

                for (int i = 0; i < m_HeadDeleteItems.Length; i++)
                {
                    // A per-iteration copy, so each click closure keeps its own slot number
                    // instead of the loop's final value.
                    int index = i;
                    Button btn = m_HeadDeleteItems[i].GetComponent<Button>();
                    // SetPlayer runs again after a delete, so old listeners are cleared first to
                    // keep them from stacking.
                    btn.onClick.RemoveAllListeners();
                    if (i < playerList.Count)
                    {

                        int job = (int)playerList[i].m_career;
                        m_HeadDeleteItems[i].SetInfo(playerList[i]);
                        btn.onClick.AddListener(
                            delegate ()
                            {
                                // Clicking the slot that is already selected, or any slot during
                                // reconnection, does nothing.
                                if (m_curSelect != index && !GameGlobalData.Instance.m_reconnection)
                                {
                                    OnSelectPlayer(index);
                                }
                            }
                        );
                    }
                    else
                    {
                        // Slots past the last character open the creation form when clicked, and
                        // are hidden.
                        btn.onClick.AddListener(delegate ()
                        {
                            OnClickAddPlayer();
                        });
                        m_HeadDeleteItems[i].HideItem();

                    }
                }
                
                // The first empty slot shows the add button; e.g. 3 characters and 6 slots puts it
                // on slot 3, while slots 4 and 5 stay hidden. At full slots there is no empty
                // index, so the check skips it.
                if (playerList.Count < m_HeadDeleteItems.Length)
                {
                    m_HeadDeleteItems[playerList.Count].ShowAddBtn();
                }

                if (!GameGlobalData.Instance.m_reconnection)
                {
                    OnSelectPlayer(0);

                }
                
                // The create button is hidden once 6 or more characters exist.
                if( LoginSystem.Instance.m_player_info_Dic.Count >= 6)
                {
                    m_btnCreate.SetActive(false); ;
                }
                else
                {
                    m_btnCreate.SetActive(true);
                }
            }
            else
            {
                // Create mode: show the name form with a random name for the current m_sex, and
                // default to the Warrior career.
                m_nameField.gameObject.SetActive(true);
                m_nameField.text = LoginSystem.Instance.GetRandomNameBySex(m_sex);
                m_enterButton.gameObject.SetActive(false);
                m_createButton.gameObject.SetActive(true);
                m_input.gameObject.SetActive(true);
                careerList.SetActive(true);
                haveRoleList.SetActive(false);
                btnDelete.SetActive(false);
                LoginSystem.Instance.isCreatePlayerPanel = true;
                m_btnCreate.SetActive(false);
                LoginSystem.Instance.m_selectCharacterType = Career_Type.Warrior;
                OnSelectCharacterButton((int)Career_Type.Warrior);
            
            }
        }

        public void OnClickRandomName()
        {
            m_nameField.text = LoginSystem.Instance.GetRandomNameBySex(m_sex);
        }
        /// <summary>
        /// Orders by LoginOutTime, largest first: 200 against 100 gives CompareTo 1, negated to -1,
        /// so the 200 entry sorts earlier. Equal times return 1.
        /// </summary>
        private int SortByID(MainCharacterInfo item1, MainCharacterInfo item2)
        {
            if (item1.LoginOutTime.CompareTo(item2.LoginOutTime) != 0) //当第一个不同时
                return -item1.LoginOutTime.CompareTo(item2.LoginOutTime);
            return 1;
        }
        #region 按钮方法
        #region 选择角色
        public void OnSelectCharacterButton(Int32 type)
        {
            // Career value 4 only shows a moving tip and returns, so the current selection and
            // scene stay as they were.
            if (type == 4)
            {
                GameEventManager.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010238));
                return;
            }

            LoginSystem.Instance.m_selectCharacterType = (Career_Type)type;

            // Warrior forces Man and Controler forces Woman; other careers keep whatever sex is
            // set.
            if(LoginSystem.Instance.m_selectCharacterType == Career_Type.Warrior)
            {
                m_sex = Sex_Type.Man;

            }
            else if (LoginSystem.Instance.m_selectCharacterType == Career_Type.Controler)
            {
                m_sex = Sex_Type.Woman;

            }
            ChangeShowInfo((Career_Type)type);

        }
        #endregion 
        #region 进入游戏、创建角色按钮
        //创建角色
        public void OnEnterOrCreateButton()
        {
            AudioHelper.StopSFX();
            // List mode sends a select request for playerList[m_curSelect] with device details and
            // records its ID as the selected player.
            if (!LoginSystem.Instance.isCreatePlayerPanel)
            {
                MainCharacterInfo info = playerList[m_curSelect];

                m_selectPlayerMessage.userid = LoginSystem.Instance.UserId;
                m_selectPlayerMessage.playerid = info.ID;
                m_selectPlayerMessage.os = SystemInfo.operatingSystem;
                m_selectPlayerMessage.screen = Screen.width + "x" + Screen.height;
                m_selectPlayerMessage.osVersion = Environment.OSVersion.Version.ToString();
                m_selectPlayerMessage.deviceInfo = SystemInfo.deviceName;
                m_selectPlayerMessage.channel = AppConst.Chanel;

                LoginSystem.Instance.selectPlayerid = info.ID;

                TCPConnection.Instance.Send((int)m_selectPlayerMessage.msgID, m_selectPlayerMessage);

                // Retained after sending, as in the create branch.
                WaitForResponse.Retain();
            }
            else
            {
                LoginCharacterInfo info = LoginSystem.Instance.GetLoginCharacterInfo(LoginSystem.Instance.m_selectCharacterType);

                // Names must be 2 to 6 characters inclusive: "Ab" passes, while a 7-character name
                // shows notice 400 and nothing is sent.
                int length = m_nameField.text.Length;
                if (length<2||length>6)
                {
                    UIManager.Instance.ShowUI("ui_notice_panel", 400);
                    return;
                }
                // CreateRole is flagged only when SDK login is enabled.
                if (AppConst.IsOpenSDKLogin)
                {
                    LoginSystem.Instance.CreateRole = true;
                }

                m_createPlayerMessage.job = (int)LoginSystem.Instance.m_selectCharacterType;
                m_createPlayerMessage.name = m_nameField.text;
                m_createPlayerMessage.sex = (Int32)m_sex;
                m_createPlayerMessage.userID = LoginSystem.Instance.UserId;
                m_createPlayerMessage.os = SystemInfo.operatingSystem;
                m_createPlayerMessage.screen = Screen.width + "x" + Screen.height;
                m_createPlayerMessage.osVersion = Environment.OSVersion.Version.ToString();
                m_createPlayerMessage.deviceInfo = SystemInfo.deviceName;
                m_createPlayerMessage.channel = AppConst.Chanel;
                m_createPlayerMessage.sonChannelId = QuickSDKManager.ChannelType();

                TCPConnection.Instance.Send(m_createPlayerMessage.msgID, m_createPlayerMessage);

                WaitForResponse.Retain();

                // The cover render texture is released after the create request is sent.
                DynamicRenderTexture.DisposeRenderTexture("coverTexture");
            }
        }
        private void SwitchSexImage(LoginCharacterInfo info)
        {
            // Create mode uses the chosen m_sex; list mode uses the sex stored in the career's
            // info.
            Sex_Type sex = Sex_Type.Man;

            if (LoginSystem.Instance.isCreatePlayerPanel)
            {

                sex = m_sex;
            }
            else
            {

                sex = info.m_sex;
            }

            // Shows the matching mesh and hides the other, tolerating a missing mesh on either
            // side; sex values other than Man and Woman change nothing.
            switch ((int)sex)
            {
                case (int)Sex_Type.Man:

                    if (info.m_manMesh != null)
                    {

                        info.m_manMesh.SetActive(true);
                    }

                    if (info.m_womanMesh != null)
                    {

                        info.m_womanMesh.SetActive(false);
                    }

                    ShowAnimation(info.m_manMesh);
                    break;

                case (int)Sex_Type.Woman:

                    if (info.m_manMesh != null)
                    {

                        info.m_manMesh.SetActive(false);
                    }

                    if (info.m_womanMesh != null)
                    {

                        info.m_womanMesh.SetActive(true);
                    }
                    ShowAnimation(info.m_womanMesh);
                    break;
            }


        }

        public void OnSexButton(Toggle toggle)
        {
            // A toggle group also fires for the toggle being switched off; ignoring off events
            // makes each switch act once.
            if(toggle.isOn == false)
            {
                return;
            }
            Sex_Type sex = Sex_Type.Man;

            // A toggle name other than these two falls back to Man.
            if(toggle.name== "Toggle_woman")
            {
                sex = Sex_Type.Woman;
            }
            else if(toggle.name == "Toggle_man")
            {
                sex = Sex_Type.Man;
            }



            // Only an actual change rebuilds the display and draws a new random name for the new
            // sex.
            if (m_sex != sex)
            {
                m_sex = sex;

                ChangeShowInfo(LoginSystem.Instance.m_selectCharacterType);

                m_nameField.text = LoginSystem.Instance.GetRandomNameBySex(m_sex);
            }


        }



        //删除角色
        public void DeletePlayer()
        {
            string str = Helper.GetLanguage(50010239);
            // The player is read from m_curSelect when the confirmation is accepted, not when it
            // is opened; the result comes back through UpdateDeletePlayer.
            UITipsPanel.DoSimple(str, true,
                delegate
                {
                    MainCharacterInfo info = playerList[m_curSelect];

                    if (info != null)
                    {

                        ReqDeletePlayerMessage deleteMsg = new ReqDeletePlayerMessage();
                        deleteMsg.playerid = info.ID;
                        deleteMsg.userid = LoginSystem.Instance.m_userid;
                        TCPConnection.Instance.Send(MID.ReqDeletePlayer, deleteMsg);
                    }
                });

            
        }

        /// <summary>
        /// Switches the list view to the creation form, like SetPlayer's create branch, with
        /// Warrior preselected.
        /// </summary>
        public void OnClickAddPlayer()
        {
            m_nameField.gameObject.SetActive(true);
            m_nameField.text = LoginSystem.Instance.GetRandomNameBySex(m_sex);
            m_enterButton.gameObject.SetActive(false);
            m_createButton.gameObject.SetActive(true);
            m_input.gameObject.SetActive(true);
            m_btnCreate.SetActive(false);
            careerList.SetActive(true);
            haveRoleList.SetActive(false);
            btnDelete.SetActive(false);
            LoginSystem.Instance.isCreatePlayerPanel = true;
            OnSelectCharacterButton((int)Career_Type.Warrior);
        }
        #endregion 
        #endregion
        #region 角色
        //显示动画
        private void ShowAnimation(GameObject go)    
        {
            // A null mesh leaves m_curMesh and the angle unchanged.
            if (go == null)
                return;

            m_curMesh = go;
            m_curMeshAnimator = m_curMesh.GetComponent<Animator>();

            // Resets the angle and rotation so dragging starts from the model's default facing.
            m_angle = 0;
            m_curMesh.transform.localRotation = Quaternion.identity;
            var anim = go.GetComponentInChildren<Animator>();
            if (anim != null)
            {
                // AlwaysAnimate keeps "show" playing even if the model is culled; OnControlDrag
                // ignores drags while that state is current.
                anim.cullingMode = AnimatorCullingMode.AlwaysAnimate;
                anim.Play("show", 0);
            }
        }
        //转换展示信息
        private void ChangeShowInfo(Career_Type type)  
        {
            // The scene for the career is switched before its info is read and shown.
            LoginSystem.Instance.ChangeScene(type);

            LoginCharacterInfo info = LoginSystem.Instance.GetLoginCharacterInfo(type);


            // Plays the career's voice once the create panel reports it is shown.
            Helper.WaitForCondition(WaitForConditionType.等待创建角色面板, () =>
            {
                AudioHelper.StopSFX();
                AudioHelper.PlayCreateRoleSFX(m_sex, info.m_career);
            },null,
            () =>
            {
                return UIManager.Instance.IsShowPanel("ui_create_character_panel");
            }, 2);
            

            // 重置展示信息
            //1.Mesh
            SwitchSexImage(info);
            

            //2. 环绕信息
            for (Career_Type career = Career_Type.Warrior; (int)career <= 5; career++)
            {
                Int32 i = (Int32)career - 1;
                LoginCharacterInfo loginInfo = LoginSystem.Instance.GetLoginCharacterInfo(career);
                if (LoginSystem.Instance.m_selectCharacterType != career)
                {
                    m_carrerInfo[i].SetActive(false);
                    m_characterTypeSelectButtons[i].SetInfo(loginInfo, false,m_sex);
                }
                else
                {
                    m_carrerInfo[i].SetActive(true);
                    m_characterTypeSelectButtons[i].SetInfo(loginInfo, true,m_sex);
                }
            }
        }

        //重置角色展示信息
        private void ChangeCreatedPlayerInfo(Career_Type type)
        {
            // In list mode, only the selected character's career info panel stays visible, at
            // index career minus one.
            LoginSystem.Instance.ChangeCreatedScene(type);

            foreach (var v in m_carrerInfo)
            {
                v.SetActive(false);
            }

            m_carrerInfo[(int)type - 1].SetActive(true);
        }
        #endregion 
        #region 返回

        public void GoBack()
        {
            AudioHelper.StopSFX();
            LoginSystem.Instance.back_serverList = true;
            // In create mode with existing characters, Back returns to the list view on this
            // screen and reselects slot 0; otherwise it leaves for server selection.
            if (LoginSystem.Instance.isCreatePlayerPanel)
            {
                if (LoginSystem.Instance.CheckHaveCreatedPlayer())
                {
                    m_nameField.gameObject.SetActive(false);
                    m_enterButton.gameObject.SetActive(true);
                    m_createButton.gameObject.SetActive(false);
                    m_input.gameObject.SetActive(false);
                    careerList.SetActive(false);
                    haveRoleList.SetActive(true);
                    btnDelete.SetActive(true);
                    LoginSystem.Instance.isCreatePlayerPanel = false;
                    if (!GameGlobalData.Instance.m_reconnection)
                    {
                        OnSelectPlayer(0);
                    }
                }
                else
                {
                    // Leaving requests the server list, hides this panel, removes the login scene
                    // and returns the state machine to Login.
                    LoginSystem.Instance.ReqServerList();
                    LoginSystem.Instance.ChangeSceneEnable();
                    UIManager.Instance.HideUI("ui_create_character_panel");

                    SceneLoader.DelScene("denglujiemian");

                    GameStateMachine.Instance.ChangeState(GameStateEnum.Login);
                    //消息进入后重新加载服务器列表


                    if (!UIManager.Instance.IsShowPanel("ui_server_select_panel"))
                        UIManager.Instance.ShowUI("ui_server_select_panel");
                }
            }
            else
            {
                LoginSystem.Instance.ReqServerList();
                LoginSystem.Instance.ChangeSceneEnable();
                UIManager.Instance.HideUI("ui_create_character_panel");

                SceneLoader.DelScene("denglujiemian");
                GameStateMachine.Instance.ChangeState(GameStateEnum.Login);
                //消息进入后重新加载服务器列表


                if (!UIManager.Instance.IsShowPanel("ui_server_select_panel"))
                    UIManager.Instance.ShowUI("ui_server_select_panel");
            }


            // Runs in every branch, including after the panel has been hidden.
            if (LoginSystem.Instance.m_player_info_Dic.Count >= 6)
            {
                m_btnCreate.SetActive(false); ;
            }
            else
            {
                m_btnCreate.SetActive(true);
            }

      

        }
        #endregion 
        #region 加入本地事件
        private void OnControlClick(PointerEventData go)
        {
            Debug.Log("Click");
        }

        private void OnControlDrag(PointerEventData go)
        {
            if (m_curMesh == null)
            {
                return;
            }

            if (m_curMeshAnimator != null)
            {
                // Rotation is blocked while the "show" intro state is still playing on layer 0.
                if (m_curMeshAnimator.GetCurrentAnimatorStateInfo(0).IsName("show"))
                {
                    return;
                }
            }

            // Horizontal drag maps pixels to degrees: dragging 10 pixels right lowers the angle by
            // 10.
            m_angle -= go.delta.x;
            m_curMesh.transform.localRotation = Quaternion.AngleAxis(m_angle, Vector3.up);

            // In list mode the first child of the stand model is turned to the same angle.
            if (!LoginSystem.Instance.isCreatePlayerPanel)
            {
                Transform t = LoginSystem.Instance.GetStandModelTran().GetChild(0);
                t.transform.localRotation = Quaternion.AngleAxis(m_angle, Vector3.up);
            }
        }
        #endregion

        #region 判断场景节点是否已经找到
        // 判断场景节点是否已经找到
        private void SceneNodeFind()
        {

        }
        #endregion 


        //更新选择角色列表
        private void OnSelectPlayer(int index)
        {
            // Highlights the chosen slot and unhighlights the others; index must be below
            // playerList.Count.
            for (int i = 0; i < m_HeadDeleteItems.Length; i++)
            {
                if (index == i)
                {
                    m_HeadDeleteItems[i].OnSelected();
                    ChangeCreatedPlayerInfo(playerList[index].m_career);
                    m_curSelect = index;
                    LoginSystem.Instance.selectPlayerid = playerList[index].ID;

                    // The character model is built by SelectPlayerBase, and m_curMesh is updated
                    // in its callback so dragging rotates the new model.
                    SelectPlayerBase.instance.CreateByInfo(playerList[index],delegate ()
                    {
                        m_curMesh = SelectPlayerBase.instance.GetModel();
                        if (m_curMesh != null)
                        {
                            m_curMeshAnimator = m_curMesh.GetComponent<Animator>();
                        }
                    });

                }
                else
                {
                    m_HeadDeleteItems[i].OnDisSelected();
                }
            }
        }


    }
}
