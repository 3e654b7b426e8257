/*
 * Runs a three-page team window. Page 0 lists platform teams for the current team target, page 1
 * lists nearby teams or players, and page 2 shows the player's own team with its apply and invite
 * boards. Buttons and toggles send requests through TeamInfoManager, and GameEvent notifications
 * bring back results; their handlers destroy and rebuild item rows from the manager's cached
 * lists. OnLoaded subscribes most handlers and draws the current state, while OnShow and OnHide
 * add and remove only the own-team listener. The page toggles, curToggleSelect and
 * signToggleSelectByAuto together keep the visible sub-panel in step with team membership.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util;
using Util.Network;

namespace UI
{
    public class UITeamPanel : UIBase
    {
        // 正常情况下，toggle响应UI状态的回调顺序是固定的，1 off->on ;2 on->off，但不知道为什么某些情况下回调顺序是反过来的
        // 比如：1.newui->组队面板a页 2.组队面板a页->非newui 不知道为什么先回调组队面板a页的off再回调非newui的on
        // 影响是在INewUI系统中，ToggleController的toggle移位了，所以我们增加判断是否是自动响应到去页面
        private bool signToggleSelectByAuto = false; 
        
        /// <summary>
        /// subPanels and togglesPage share one index order (0 platform, 1 nearby, 2 my team). Each
        /// page toggle calls ToggleSelect with its own index, and ToggleSelect uses that index to
        /// pick the sub-panel.
        /// </summary>
        [Header("通用")]
        public Button buttonClose;
        public GameObject[] subPanels;
        public Button buttonCreateTeam;
        public Button buttonLeaveTeam;
        public GameObject anchorAutoMappingPlayer;
        public Button buttonAutoMappingPlayerOn;
        public Button buttonAutoMappingPlayerOff;
        public Toggle[] togglesPage;
        public Text textTeamTargetTitle;
        public Text textTeamTargetLevel;
        /// <summary>
        /// Index of the page ToggleSelect activated last. P3_LeaveTeamCallback reads it to tell
        /// whether the my-team page is on screen when the team is gone.
        /// </summary>
        int curToggleSelect = 0;

        [Header("组队平台")] 
        [SerializeField] private UISquareTeamItem squareItemPrefab;
        [SerializeField] private Transform squareItemContainer;
        [SerializeField] public GameObject textSquareNoTeam;

        [Header("附近队伍")] 
        [SerializeField] private UIPlayerNearByItem playerNearByPrefab;
        [SerializeField] private UITeamNearByItem teamNearByPrefab;
        [SerializeField] private Transform playerNearByContainer;
        [SerializeField] private Transform teamNearByContainer;
        /// <summary>
        /// Only an on-transition of either nearby toggle calls P2_ToggleChanged, so the off
        /// callback of the other toggle sends no extra request.
        /// </summary>
        [SerializeField] private Toggle p2_toggleTeam;
        [SerializeField] private Toggle p2_togglePlayer;
        [SerializeField] private GameObject nearbyTeamEmpty;
        [SerializeField] private GameObject nearbyPlayerEmpty;
        public Button p2_buttonRefresh;
        public GameObject p2_teamAnchor;
        public GameObject p2_playerAnchor;
        public Button p2_buttonOnekeyInvite;
        public Button p2_buttonOnekeyJoin;
        public Button p2_buttonCreateATeam;
        /// <summary>
        /// 0 means nearby teams and 1 means nearby players. It is stored so that P2_Refresh and a
        /// later return to page 1 repeat the same kind of request.
        /// </summary>
        int p2_curToggleSelect = 0;
        
        [Header("我的队伍")] 
        public UIMyTeamItem[] myTeamItemList;
        public Button p3_buttonTeamApply;
        public Button p3_buttonTeamShout;
        public GameObject p3_boardClose;
        public GameObject p3_boardTeamApply;
        public UITeamApplyItem p3_teamApplyPrefab;
        public Image p3_imageMessageHint;
        public Transform p3_teamApplyContainer;
        public GameObject p3_boardInviteClose;
        public GameObject p3_boardInvite;
        public Transform p3_playerNeayByContainer;
        public GameObject p3_anchorAutoMappingTeam;
        public Button p3_buttonAutoMappingTeamOn;
        public Button p3_buttonAutoMappingTeamOff;
        public Text p3_textTeamTargetTitle;
        public Text p3_textTeamTargetLevel;
        /// <summary>
        /// Its state goes straight to every member slot's SetShowMode.
        /// </summary>
        public Toggle p3_toggleShowMode;
        public Toggle p3_toggleInviteNearBy;
        public Toggle p3_toggleInviteFriend;
        public Toggle p3_toggleInviteGuildMember;
        public GameObject p3_imageNoGuildTip;
        public GameObject myTeamEmpty;
        /// <summary>
        /// P3_InviteBoardOpen sets this and OnTeamNearUpdate clears it. A Team_Near event therefore
        /// opens the invite board only after the player asked for it.
        /// </summary>
        bool isMyTeamAddOpen = false;
        /// <summary>
        /// Live rows for each list. Every rebuild first destroys the GameObjects held in the
        /// matching list and then clears it, so rows never pile up.
        /// </summary>
        private List<UISquareTeamItem> uiSquareTeamList = new List<UISquareTeamItem>();       
        private List<UIPlayerNearByItem> uiPlayerNearByList =new List<UIPlayerNearByItem>();
        private List<UITeamNearByItem> uiTeamNearByList =new List<UITeamNearByItem>();
        private List<UITeamApplyItem> p3_teamApplyList = new List<UITeamApplyItem>();
        /// <summary>
        /// Rows on the invite board. The nearby, friend and guild tabs share this list, and each
        /// tab empties it before filling it.
        /// </summary>
        private List<UIPlayerNearByItem> p3_playerNearByList =new List<UIPlayerNearByItem>();
        /// <summary>
        /// Each data handler is first called directly so the panel shows the current state, then
        /// subscribed so later events redraw it. The toggle and button listeners are attached here
        /// once per load.
        /// </summary>
        public override void OnLoaded()
        {
            base.OnLoaded();
            P1_OnTeamListUpdate();
            GameEventManager.Instance.AddEvent(GameEventEnum.TeamList_Update, P1_OnTeamListUpdate);
            
            P2_OnNearByUpdate();
            GameEventManager.Instance.AddEvent(GameEventEnum.TeamNearBy_Update, P2_OnNearByUpdate);
            // OnTeamNearUpdate ignores the event unless the invite flow was started by
            // P3_InviteBoardOpen.
            GameEventManager.Instance.AddEvent(GameEventEnum.Team_Near, OnTeamNearUpdate);
            
            // Puts buttons and page 2 visibility into the no-team state. The call returns at once
            // if the player already has a team.
            P3_LeaveTeamCallback();
            GameEventManager.Instance.AddEvent(GameEventEnum.Team_Quit, P3_LeaveTeamCallback);
            
            RefreshTeamTarget();
            GameEventManager.Instance.AddEvent(GameEventEnum.TeamTarget_Changed, RefreshTeamTarget);
            
            OnAutoMappingChanged();
            GameEventManager.instance.AddEvent(GameEventEnum.Team_AutoMapping_Change, OnAutoMappingChanged);

            // Found by name under the invite board, replacing any value set in the inspector.
            // Clicking it shows the same no-guild message (language id 462) that the guild tab
            // uses.
            p3_imageNoGuildTip = UITools.RecursionSearch(p3_boardInvite.transform, "NoGuildTip").gameObject;
            AddEventTrigger(p3_imageNoGuildTip, EventTriggerType.PointerClick, data =>
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(462));
            });
            
            p2_toggleTeam.onValueChanged.AddListener(state =>
            {
                if (state)
                {
                    P2_ToggleChanged(0);
                }
            });
            
            p2_togglePlayer.onValueChanged.AddListener(state =>
            {
                if (state)
                {
                    P2_ToggleChanged(1);
                }
            });
            
            buttonClose.onClick.AddListener(()=>
            {
                HideSelf();
            });
            // index copies i so that each closure keeps its own page number instead of sharing the
            // loop variable.
            for (int i = 0; i < togglesPage.Length; i++)
            {
                int index = i;
                // Only the toggle being turned on selects a page; the off callback of the page
                // being left does nothing.
                togglesPage[i].onValueChanged.AddListener(state =>
                {
                    if (state)
                    {
                        ToggleSelect(index);
                    }
                });
            }
            
            // The board is activated before it is filled. P3_OnMyTeamUpdate refreshes it again
            // later, but only while it is active.
            p3_buttonTeamApply.onClick.AddListener(()=>
            {
                p3_boardTeamApply.SetActive(true);
                P3_UpdateTeamApply();
            });
            
            p2_buttonRefresh.onClick.AddListener(()=>
            {
                P2_Refresh();
            });
            
            // The one-key handlers disable their own buttons, and the next P2_OnNearByUpdate
            // enables them again.
            p2_buttonOnekeyInvite.onClick.AddListener(P2_OnOnekeyInvite);
            
            p2_buttonOnekeyJoin.onClick.AddListener(P2_OnOnekeyJoin);
            
            p3_toggleShowMode.onValueChanged.AddListener((state) =>
            {
                foreach (var item in myTeamItemList)
                {
                    item.SetShowMode(state);
                }
            });
            
            // A click on each board's background closes that board.
            AddEventTrigger(p3_boardClose, EventTriggerType.PointerClick, data =>
            {
                p3_boardTeamApply.SetActive(false);
            });
            AddEventTrigger(p3_boardInviteClose, EventTriggerType.PointerClick, data =>
            {
                p3_boardInvite.SetActive(false);
            });
        }

        /// <summary>
        /// P3_OnMyTeamUpdate runs first, so page toggles and buttons match team membership before
        /// the arguments act. "create" requests a team for the current target, "near" opens page 1
        /// and "target" changes the team target. With no arguments, page 2 opens for a team member
        /// and page 0 for anyone else.
        /// </summary>
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            P3_OnMyTeamUpdate();
            if (_args.Length > 0)
            {
                // A non-string first argument becomes null here and matches none of the cases.
                string arg = _args[0] as string;
                if (arg == "create")
                {
                    var target = TeamInfoManager.Instance.teamTarget;
                    // Sends the same request as CreateTeam.
                    TeamInfoManager.Instance.RequestCreateTeam(target.target,target.levelMin,target.levelMax, 5);
                }
                if (arg == "near")
                {
                    // Setting isOn fires that toggle's listener, which calls ToggleSelect(1).
                    togglesPage[1].isOn = true;
                }
                if (arg == "target")
                {
                    // "target" needs a second argument; without one PreShow stops here.
                    if (_args.Length < 2)
                    {
                        return;
                    }
                    int recruitID;
                    // args[1] is either a numeric string or a boxed int. A string that parses, for
                    // example "12", sets the target to 12 and turns page 0 on. A string that fails
                    // to parse leaves the target unchanged. A non-string becomes null here, so it
                    // takes the else branch and is unboxed as an int.
                    var time = _args[1] as string;
                    if (!string.IsNullOrEmpty(time))
                    {
                        if (int.TryParse(_args[1] as string,out recruitID))
                        {
                            TeamInfoManager.instance.teamTarget.target = recruitID;
                            togglesPage[0].isOn = true;
                        }
                    }
                    else
                    {
                        TeamInfoManager.instance.teamTarget.target = (int)_args[1];
                    }
                    
                    // The config is reloaded for the new target. ToggleSelect(0) is called
                    // directly because the page toggle may already be on and so fire no event, and
                    // RefreshTeamTarget redraws title and level.
                    TeamInfoManager.instance.teamTarget.RefreshConfig();
                    ToggleSelect(0);
                    RefreshTeamTarget();
                }
            }
            else
            {
                // Unity raises no change event when isOn is set to the value it already has. An
                // already-on page is therefore selected by a direct call, and a page that was off
                // is selected by its listener when isOn becomes true. Either way ToggleSelect runs
                // exactly once.
                if (TeamInfoManager.instance.HasJoinedTeam())
                {
                    if (togglesPage[2].isOn)
                    {
                        ToggleSelect(2);
                    }
                    togglesPage[2].isOn = true;
                } 
                else
                {
                    if (togglesPage[0].isOn)
                    {
                        ToggleSelect(0);
                    }
                    togglesPage[0].isOn = true;
                }
            }
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            // Subscribed only while the panel is shown; OnHide removes it. Contacts and guild
            // members are requested so the friend and guild invite tabs have data.
            GameEventManager.Instance.AddEvent(GameEventEnum.TeamSelf_Update, P3_OnMyTeamUpdate);
            FriendInfoManager.instance.RequestContactsList();
            if (GuildInfoManager.instance.HasJoinedGuild())
            {
                GuildInfoManager.instance.RequestMemberList();
            }
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            GameEventManager.Instance.RemoveEvent(GameEventEnum.TeamSelf_Update, P3_OnMyTeamUpdate);
            // Both boards are closed so the panel never reopens with one of them showing.
            p3_boardTeamApply.SetActive(false);
            p3_boardInvite.SetActive(false);
        }

        public void OpenTeamTargetPanel()
        {
            UIManager.Instance.ShowUI("ui_team_target_panel");
        }

        public void OpenTeamRecruitPanel()
        {
            UIManager.Instance.ShowUI("ui_team_recruit_panel");
        }

        /// <summary>
        /// true sends setting 1 and false sends 2. The second argument, 1, separates this team
        /// request from RequestPlayerAutoMapping's 2.
        /// </summary>
        public void RequestTeamAutoMapping(bool state)
        {
            int settingNumber = state ? 1 : 2;
            TeamInfoManager.Instance.RequestAutoMappingTeam(settingNumber, 1);
        }
        
        public void RequestPlayerAutoMapping(bool state)
        {
            int settingNumber = state ? 1 : 2;
            TeamInfoManager.Instance.RequestAutoMappingTeam(settingNumber, 2);
        }

        /// <summary>
        /// Requests the team list for the current target; P1_OnTeamListUpdate draws the result when
        /// TeamList_Update arrives. While signToggleSelectByAuto is set, exactly one request is
        /// skipped and the flag is cleared. That skipped request is the page switch made by
        /// P3_LeaveTeamCallback.
        /// </summary>
        public void RefreshTeams()
        {
            if (signToggleSelectByAuto)
            {
                signToggleSelectByAuto = false;
                return;
            }

            TeamInfoManager.Instance.RequestTeamInfo(TeamInfoManager.instance.teamTarget.target);
            Debug.Log("Request TeamInfo, target = " + TeamInfoManager.instance.teamTarget.target);
        }

        public void CreateTeam()
        {
            var target = TeamInfoManager.Instance.teamTarget;
            TeamInfoManager.Instance.RequestCreateTeam(target.target,target.levelMin,target.levelMax, 5);
        }

        public void LeaveTeam()
        {
            TeamInfoManager.Instance.RequestQuitTeam();
        }

        public void RefreshPlayerNearBy()
        {
            // 2 asks for players and 1 (RefreshTeamNearBy) asks for teams, matching
            // P2_ToggleChanged's indices 1 and 0.
            TeamInfoManager.Instance.RequestNearByList(2);
        }

        public void RefreshTeamNearBy()
        {
            TeamInfoManager.Instance.RequestNearByList(1);
        }

        /// <summary>
        /// Walks to the team NPC, passing 3f to FindNpc. The callback selects the NPC by config id
        /// and opens the NPC tip panel. If no such NPC is found, the selection stays null and
        /// nothing opens.
        /// </summary>
        public void GoToNpc()
        {
            MainCharacterBase.instance.FindNpc(ActivityManager.instance.teamNpcid, 3f, () =>
            {
                GameGlobalData.instance.SelectCharacter = CharacterManager.instance.GetNPCByConfigID(ActivityManager.instance.teamNpcid);
                if (GameGlobalData.instance.SelectCharacter != null)
                {
                    UIManager.Instance.ShowUI("ui_npc_tip_panel");
                }
            });
        }

        /// <summary>
        /// Indexes outside subPanels are ignored. All sub-panels are hidden, then one is shown.
        /// Page 0 refreshes the team list and page 1 reloads a nearby list. Page 2 only shows its
        /// panel, because P3_OnMyTeamUpdate keeps it current.
        /// </summary>
        public void ToggleSelect(int index)
        {
            if (index < 0 || index >= subPanels.Length)
            {
                return;
            }
            foreach (var item in subPanels)
            {
                item.SetActive(false);
            }
            curToggleSelect = index;
            subPanels[index].SetActive(true);
            switch (index)
            {
                case 0:
                    // The invite board belongs to page 2, so it is closed when switching to page 0
                    // or 1.
                    p3_boardInvite.SetActive(false);
                    RefreshTeams();
                    break;
                case 1:
                    p3_boardInvite.SetActive(false);
                    // A player already in a team sees the player tab, for inviting. Anyone else
                    // gets the last chosen nearby tab.
                    if (TeamInfoManager.Instance.HasJoinedTeam())
                    {
                        P2_ToggleChanged(1);
                    }
                    else
                    {
                        P2_ToggleChanged(p2_curToggleSelect);
                    }
                    break;
                case 2:
                    break;
            }
        }

        /// <summary>
        /// Redraws the target name and level range on pages 0 and 2. For example, levelMin 20 and
        /// levelMax 40 give "20-40" followed by language text 50020002. An unknown target id
        /// returns before anything is drawn or recorded.
        /// </summary>
        private void RefreshTeamTarget()
        {
            TeamTarget teamTarget = TeamInfoManager.instance.teamTarget;
            TeamTargetDef def = TeamTargetDefManager.Instance.GetDataByID(teamTarget.target);
            if (def == null)
            {
                return;
            }
            // Button visibility is refreshed first because the checks below read activeSelf.
            OnAutoMappingChanged();
            textTeamTargetTitle.text = def.m_name;
            p3_textTeamTargetTitle.text = def.m_name;
            textTeamTargetLevel.text = string.Format("{0}-{1}"+Util.Helper.GetLanguage(50020002), teamTarget.levelMin.ToString(), teamTarget.levelMax.ToString());
            p3_textTeamTargetLevel.text = string.Format("{0}-{1}"+Util.Helper.GetLanguage(50020002), teamTarget.levelMin.ToString(), teamTarget.levelMax.ToString());
            // Fires when team auto-matching is on, the target differs from the one recorded on the
            // previous call, and the player has a team. The lambda passed to the prompt turns team
            // auto-matching off.
            if (p3_buttonAutoMappingTeamOn.gameObject.activeSelf && TeamInfoManager.instance.oldTeamTarget != TeamInfoManager.Instance.teamTarget.target)
	        {
                if (TeamInfoManager.instance.GetSelfTeamInfo().teamId != 0)
                {
                    UITipsPanel.DoSimple(Util.Helper.GetLanguage(1393001), true, null, () =>
                    {
                        RequestTeamAutoMapping(false);
                    }, false, String.Empty, String.Empty);
                }  
            }
            
            // Does the same for player auto-matching, with no team check.
            if (buttonAutoMappingPlayerOn.gameObject.activeSelf && TeamInfoManager.instance.oldTeamTarget != TeamInfoManager.Instance.teamTarget.target)
            {
                UITipsPanel.DoSimple(Util.Helper.GetLanguage(1393001), true, null, () =>
                {
                    RequestPlayerAutoMapping(false);
                }, false, String.Empty, String.Empty);
            }

            // Records the current target and levels as the baseline, so the prompts above appear
            // once per target change.
            TeamInfoManager.instance.oldTeamTarget = teamTarget.target;
            TeamInfoManager.instance.oldTeamlevelMin = teamTarget.levelMin;
            TeamInfoManager.instance.oldTeamlevelMax = teamTarget.levelMax;
        }

        /// <summary>
        /// Rebuilds page 0. Entries with teamId 0 are skipped, and rows whose UpdateItem returns
        /// false are destroyed. Container height is cell height times kept rows, for example 80 × 3
        /// = 240, with the width unchanged. The empty text tests the manager's list count, not the
        /// kept rows.
        /// </summary>
        private void P1_OnTeamListUpdate()
        {
            foreach (var uiSquareTeamItem in uiSquareTeamList)
            {
                Destroy(uiSquareTeamItem.gameObject);
            }

            uiSquareTeamList.Clear();
            var squareTeamList = TeamInfoManager.Instance.GetSquareTeamList();
            foreach (var item in squareTeamList)
            {
                if (item.teamId == 0)
                {
                    continue;
                }
                // The clone's local scale is reset after SetParent so the row keeps its prefab
                // size inside the container.
                GameObject obj = UnityEngine.Object.Instantiate(squareItemPrefab).gameObject;
                obj.transform.SetParent(squareItemContainer);
                obj.transform.localScale = Vector3.one;
                obj.SetActive(true);
                UISquareTeamItem node = obj.GetComponent<UISquareTeamItem>();
                if (node.UpdateItem(item))
                {
                    uiSquareTeamList.Add(node);
                }
                else
                {
                    Destroy(node.gameObject);
                }
            }
            
            RectTransform rect =squareItemContainer.GetComponent<RectTransform>();
            GridLayoutGroup grid =squareItemContainer.GetComponent<GridLayoutGroup>();
            float gridY = grid.cellSize.y * uiSquareTeamList.Count;
            rect.sizeDelta = new Vector2(rect.sizeDelta.x, gridY);
            textSquareNoTeam.gameObject.SetActive(squareTeamList.Count == 0);
        }

        /// <summary>
        /// Sends an invite from every player row. The button stays disabled until the next nearby
        /// update.
        /// </summary>
        private void P2_OnOnekeyInvite()
        {
            p2_buttonOnekeyInvite.interactable = false;
            foreach (var item in uiPlayerNearByList)
            {
                item.InvitePlayer();
            }
        }
        
        /// <summary>
        /// Sends a join request from every kept team row, with the same disable-until-update rule.
        /// </summary>
        private void P2_OnOnekeyJoin()
        {
            p2_buttonOnekeyJoin.interactable = false;
            foreach (var item in uiTeamNearByList)
            {
                item.RequestJoinTeam();
            }
        }

        /// <summary>
        /// Both lists are rebuilt on every update, whichever tab is showing. Player rows are always
        /// kept; team rows are kept only when UpdateItem returns true.
        /// </summary>
        private void P2_OnNearByUpdate()
        {
            foreach (var uiPlayerNearByItem in uiPlayerNearByList)
            {
                Destroy(uiPlayerNearByItem.gameObject);
            }
            uiPlayerNearByList.Clear();
            
            foreach (var uiTeamNearByItem in uiTeamNearByList)
            {
                Destroy(uiTeamNearByItem.gameObject);
            }

            uiTeamNearByList.Clear();
            var playerList = TeamInfoManager.Instance.GetPlayerListNearBy();
            var teamList = TeamInfoManager.Instance.GetTeamListNearBy();
            
            foreach (var item in playerList)
            {
                GameObject obj = UnityEngine.Object.Instantiate(playerNearByPrefab).gameObject;
                obj.transform.SetParent(playerNearByContainer);
                obj.transform.localScale = Vector3.one;
                obj.SetActive(true);
                UIPlayerNearByItem node = obj.GetComponent<UIPlayerNearByItem>();
                uiPlayerNearByList.Add(node);
                node.UpdateItem(item);
            }

            foreach (var item in teamList)
            {
                GameObject obj = UnityEngine.Object.Instantiate(teamNearByPrefab).gameObject;
                obj.transform.SetParent(teamNearByContainer);
                obj.transform.localScale = Vector3.one;
                obj.SetActive(true);
                UITeamNearByItem node = obj.GetComponent<UITeamNearByItem>();
                if (node.UpdateItem(item))
                {
                    uiTeamNearByList.Add(node);
                }
                else
                {
                    Destroy(node.gameObject);
                }
            }
            
            // Both one-key buttons are re-enabled here and then disabled again below if their list
            // is empty.
            p2_buttonOnekeyInvite.interactable = true;
            p2_buttonOnekeyJoin.interactable = true;
            bool hasJoinedTeam = TeamInfoManager.Instance.HasJoinedTeam();
            p2_buttonCreateATeam.gameObject.SetActive(!hasJoinedTeam);
            // An empty placeholder shows only for the tab that is currently on.
            nearbyTeamEmpty.SetActive(teamList.Count == 0 && p2_toggleTeam.isOn);
            nearbyPlayerEmpty.SetActive(playerList.Count == 0 && p2_togglePlayer.isOn);
            if (playerList.Count == 0)
            {
                p2_buttonOnekeyInvite.interactable = false;
            }
            if (teamList.Count == 0)
            {
                p2_buttonOnekeyJoin.interactable = false;
            }
        }

        /// <summary>
        /// Index 0 turns on the team toggle and anchor and requests teams. Index 1 does the same
        /// for players. Any other value is only stored.
        /// </summary>
        private void P2_ToggleChanged(int index)
        {
            p2_curToggleSelect = index;
            if (index == 0)
            {
                p2_toggleTeam.isOn = true;
                p2_togglePlayer.isOn = false;
                p2_teamAnchor.SetActive(true);
                p2_playerAnchor.SetActive(false);
                RefreshTeamNearBy();
            }

            if (index == 1)
            {
                p2_togglePlayer.isOn = true;
                p2_toggleTeam.isOn = false;
                p2_teamAnchor.SetActive(false);
                p2_playerAnchor.SetActive(true);
                RefreshPlayerNearBy();
            }
        }

        /// <summary>
        /// Repeats the request for the stored tab; other values do nothing.
        /// </summary>
        private void P2_Refresh()
        {
            if (p2_curToggleSelect == 0)
            {
                RefreshTeamNearBy();
            }
            else if (p2_curToggleSelect == 1)
            {
                RefreshPlayerNearBy();
            }
        }

        /// <summary>
        /// Runs for Team_Quit and once at load, and does nothing while the player still has a team.
        /// If page 2 was showing, the next RefreshTeams is marked automatic before switching to
        /// page 0, so the page-0 listener sends no team-list request. Member slots are then cleared
        /// and the page-2 toggle is hidden.
        /// </summary>
        private void P3_LeaveTeamCallback()
        {
            bool hasJoinedTeam = TeamInfoManager.Instance.HasJoinedTeam();
            if (hasJoinedTeam)
            {
                return;
            }
            if (curToggleSelect == 2 && !hasJoinedTeam)
            {
                signToggleSelectByAuto = true;
                togglesPage[0].isOn = true;
            }
            foreach (var item in myTeamItemList)
            {
                item.Clear();
            }
            
            buttonCreateTeam.gameObject.SetActive(!hasJoinedTeam);
            buttonLeaveTeam.gameObject.SetActive(hasJoinedTeam);
            togglesPage[2].gameObject.SetActive(hasJoinedTeam);
        }

        /// <summary>
        /// Mirrors the manager's two flags into on/off button pairs, so exactly one button of each
        /// pair is visible. RefreshTeamTarget reads the on buttons afterwards.
        /// </summary>
        private void OnAutoMappingChanged()
        {
            p3_buttonAutoMappingTeamOn.gameObject.SetActive(TeamInfoManager.instance.isAutoMappingTeam);
            p3_buttonAutoMappingTeamOff.gameObject.SetActive(!TeamInfoManager.instance.isAutoMappingTeam);
            buttonAutoMappingPlayerOn.gameObject.SetActive(TeamInfoManager.instance.isAutoMappingPlayer);
            buttonAutoMappingPlayerOff.gameObject.SetActive(!TeamInfoManager.instance.isAutoMappingPlayer);
        }
        
        /// <summary>
        /// Rebuilds page 2 from the self team info. Setting the page toggles can fire their
        /// listeners and switch the sub-panel.
        /// </summary>
        private void P3_OnMyTeamUpdate()
        {
            bool hasJoinedTeam = TeamInfoManager.Instance.HasJoinedTeam();
            buttonCreateTeam.gameObject.SetActive(!hasJoinedTeam);
            buttonLeaveTeam.gameObject.SetActive(hasJoinedTeam);
            togglesPage[2].gameObject.SetActive(hasJoinedTeam);

            if (hasJoinedTeam)
            {
                togglesPage[2].isOn = true;
                togglesPage[0].isOn = false;
            }
            else
            {
                togglesPage[2].isOn = false;
                togglesPage[0].isOn = true;
            }
            foreach (var item in myTeamItemList)
            {
                item.Clear();
            }
            var teamInfo = TeamInfoManager.Instance.GetSelfTeamInfo();
            // teamId 0 means no team here, so the member slots stay cleared.
            if (teamInfo.teamId != 0)
            {
                // Moves the captain to index 0 of relationObjects so the captain fills the first
                // slot. For example, captain C in [A,B,C] gives [C,B,A].
                for (int i = 0; i < teamInfo.relationObjects.Count; i++)
                {
                    if (teamInfo.captainId == teamInfo.relationObjects[i].id)
                    {
                        if (i != 0)
                        {
                            var temp = teamInfo.relationObjects[i];
                            teamInfo.relationObjects[i] = teamInfo.relationObjects[0];
                            teamInfo.relationObjects[0] = temp;
                        }

                        break;
                    }
                }

                for (int i = 0; i < teamInfo.relationObjects.Count; i++)
                {
                    myTeamItemList[i].UpdateItem(teamInfo.relationObjects[i]);
                }
            }

            // The apply list is rebuilt only while its board is open.
            if (p3_boardTeamApply.activeSelf)
            {
                P3_UpdateTeamApply();
            }

            // The hint shows when there is at least one applicant; a null list counts as none.
            if (teamInfo.candidateObjects != null && teamInfo.candidateObjects.Count > 0)
            {
                p3_imageMessageHint.enabled = true;
            }
            else
            {
                p3_imageMessageHint.enabled = false;
            }

            var info = TeamInfoManager.instance.GetSelfTeamInfo();
            // The auto-matching anchor appears only for the captain of a joined team with fewer
            // than 5 members. Shout and apply buttons appear for the captain with no membership
            // test.
            p3_anchorAutoMappingTeam.SetActive(
                hasJoinedTeam && 
                info.captainId == MainCharacterBase.instance.mInfo.id && 
                info.relationObjects.Count < 5);
            p3_buttonTeamShout.gameObject.SetActive(info.captainId == MainCharacterBase.instance.mInfo.id);
            p3_buttonTeamApply.gameObject.SetActive(info.captainId == MainCharacterBase.instance.mInfo.id);
            
            RefreshTeamTarget();
        }

        /// <summary>
        /// Destroys the old applicant rows and creates one row per candidateObjects entry. Each row
        /// is filled before it is parented.
        /// </summary>
        private void P3_UpdateTeamApply()
        {
            foreach (var item in p3_teamApplyList)
            {
                UnityEngine.Object.Destroy(item.gameObject);
            }
            p3_teamApplyList.Clear();
            
            var teamInfo = TeamInfoManager.Instance.GetSelfTeamInfo();
            foreach (var item in teamInfo.candidateObjects)
            {
                var go = UnityEngine.Object.Instantiate(p3_teamApplyPrefab);
                go.UpdateItem(item);
                go.transform.SetParent(p3_teamApplyContainer);
                go.transform.localScale = Vector3.one;
                go.gameObject.SetActive(true);
                p3_teamApplyList.Add(go);
            }
        }

        public void P3_ClearTeamApplyList()
        {
            // Only sends the request. The rows are rebuilt only by P3_UpdateTeamApply.
            TeamInfoManager.Instance.RequestClearTeamApply();
        }

        /// <summary>
        /// Starts the invite flow. Retain is paired with the Release in OnTeamNearUpdate, which
        /// runs once the nearby-player response raises Team_Near while isMyTeamAddOpen is set.
        /// </summary>
        public void P3_InviteBoardOpen()
        {
            isMyTeamAddOpen = true;
            WaitForResponse.Retain();
            RefreshPlayerNearBy();
        }
        
        /// <summary>
        /// An off state is ignored, so switching tabs rebuilds the rows once, from the tab being
        /// turned on.
        /// </summary>
        public void P3_InviteToggleNearBy(bool state)
        {
            if (!state)
            {
                return;
            }

            foreach (var uiPlayerNearByItem in p3_playerNearByList)
            {
                Destroy(uiPlayerNearByItem.gameObject);
            }
            p3_playerNearByList.Clear();
            var playerList = TeamInfoManager.Instance.GetPlayerListNearBy();
            // The placeholder follows the raw list count.
            myTeamEmpty.SetActive(playerList.Count == 0);
            foreach (var item in playerList)
            {
                GameObject obj = UnityEngine.Object.Instantiate(playerNearByPrefab).gameObject;
                obj.transform.SetParent(p3_playerNeayByContainer);
                obj.transform.localScale = Vector3.one;
                obj.SetActive(true);
                UIPlayerNearByItem node = obj.GetComponent<UIPlayerNearByItem>();
                p3_playerNearByList.Add(node);
                node.UpdateItem(item);
            }
        }
        
        public void P3_InviteToggleFriend(bool state)
        {
            if (!state)
            {
                return;
            }

            foreach (var uiPlayerNearByItem in p3_playerNearByList)
            {
                Destroy(uiPlayerNearByItem.gameObject);
            }
            p3_playerNearByList.Clear();
            var playerList = FriendInfoManager.instance.GetMainContact().friendList;
            // The count includes offline friends, who are skipped below.
            myTeamEmpty.SetActive(playerList.Count == 0);
            foreach (var item in playerList)
            {
                if (!item.targetItem.online_state)
                {
                    continue;
                }
                GameObject obj = UnityEngine.Object.Instantiate(playerNearByPrefab).gameObject;
                obj.transform.SetParent(p3_playerNeayByContainer);
                obj.transform.localScale = Vector3.one;
                obj.SetActive(true);
                UIPlayerNearByItem node = obj.GetComponent<UIPlayerNearByItem>();
                p3_playerNearByList.Add(node);
                node.UpdateItem(item);
            }
        }
        
        public void P3_InviteToggleGuildMember(bool state)
        {
            if (!state)
            {
                return;
            }

            foreach (var uiPlayerNearByItem in p3_playerNearByList)
            {
                Destroy(uiPlayerNearByItem.gameObject);
            }
            p3_playerNearByList.Clear();

            // Rows are cleared before the guild check, so without a guild the board stays empty
            // and myTeamEmpty keeps its previous state.
            if (!GuildInfoManager.instance.HasJoinedGuild())
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(462));
                return;
            }
            var playerList = GuildInfoManager.instance.GetSelfMemberList();
            var myInfo = MainCharacterBase.instance.mInfo.ID;
            // isEmpty tracks rows actually shown. Offline members and the player's own entry
            // (matched on member_id) are skipped.
            bool isEmpty = true;
            if (playerList != null)
            {
                foreach (var item in playerList)
                {
                    if (!item.targetMember.online_state || myInfo == item.targetMember.member_id)
                    {
                        continue;
                    }
                    isEmpty = false;
                    GameObject obj = UnityEngine.Object.Instantiate(playerNearByPrefab).gameObject;
                    obj.transform.SetParent(p3_playerNeayByContainer);
                    obj.transform.localScale = Vector3.one;
                    obj.SetActive(true);
                    UIPlayerNearByItem node = obj.GetComponent<UIPlayerNearByItem>();
                    p3_playerNearByList.Add(node);
                    node.UpdateItem(item);
                }
            }

            myTeamEmpty.SetActive(isEmpty);
        }

        /// <summary>
        /// Completes the flow started by P3_InviteBoardOpen. The nearby tab is built by a direct
        /// call because setting isOn to a value it already has fires no listener. The guild tab is
        /// usable only for guild members; otherwise the no-guild tip shows. The wait is then
        /// released and the flag cleared.
        /// </summary>
        private void OnTeamNearUpdate()
        {
            if (!isMyTeamAddOpen)
            {
                return;
            }
            p3_boardInvite.SetActive(true);
            p3_toggleInviteNearBy.isOn = true;
            if (GuildInfoManager.instance.HasJoinedGuild())
            {
                p3_toggleInviteGuildMember.interactable = true;
                p3_imageNoGuildTip.SetActive(false);
            }
            else
            {
                p3_toggleInviteGuildMember.interactable = false;
                p3_imageNoGuildTip.SetActive(true);
            }
            P3_InviteToggleNearBy(true);
            WaitForResponse.Release();
            isMyTeamAddOpen = false;
        }
    }
}
