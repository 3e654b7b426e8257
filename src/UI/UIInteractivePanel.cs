/*
 * Shows another player's info card with action buttons and forwards the chosen action to the
 * server. PreShow closes the panel if the id is the local character's own; OnShow records the
 * player id and a button filter, hides the frame by alpha and requests the player's panel data.
 * When InteractiveUpdate fires, UpdateShow reads the reply from InteractiveData, fills the fields,
 * rebuilds the buttons and reveals the frame. A button click sends a click request, and only a
 * positive InteractiveCheck reply runs ButtonEvent, which hides the panel and starts the matching
 * action.
 */
using Game;
using ProtoMessage;
using System;
using System.Collections.Generic;
using Util;
using Util.Network;
using Util.SingleInstance;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UIInteractivePanel : UIFrameWork.UIBase
    {
        /// <summary>
        /// Frame root; its CanvasGroup hides the card until data arrives and its height is resized
        /// to fit the button rows.
        /// </summary>
        RectTransform frame;

        Image headIcon;
        Image job;
        Text level;
        Image camp;
        Text name;
        Text secret;
        Text playerID;
        Text fightValue;

        GridLayoutGroup grid;
        GameObject close;
        CanvasGroup cg;

        /// <summary>
        /// Sprites searched by name in GetSprite; as a public Unity field it is set outside this
        /// code, such as in the inspector.
        /// </summary>
        public Sprite[] icons;

        /// <summary>
        /// Input field holding Save and Cancel; Modify shows it and Cancel hides it.
        /// </summary>
        InputField inputField;
        GameObject modify;
        GameObject save;
        GameObject cancel;

        /// <summary>
        /// Target player of every request and action; set in PreShow and again in OnShow.
        /// </summary>
        long playerId;

        /// <summary>
        /// Filter value from the second OnShow argument, passed to InteractiveData.FilterList to
        /// choose which buttons appear.
        /// </summary>
        int filterType;

        public override void OnLoaded()
        {
            base.OnLoaded();
            frame = UITools.RecursionSearch(this.transform, "Frame") as RectTransform;
            headIcon = UITools.RecursionSearch(frame, "HeadIcon").GetComponent<Image>();
            job = UITools.RecursionSearch(frame, "Job").GetComponent<Image>();
            level = UITools.RecursionSearch(frame, "Level").GetComponent<Text>();
            camp = UITools.RecursionSearch(frame, "Camp").GetComponent<Image>();
            name = UITools.RecursionSearch(frame, "Name").GetComponent<Text>();

            playerID = UITools.RecursionSearch(frame, "PlayerID").GetComponent<Text>();
            fightValue = UITools.RecursionSearch(frame, "FightValue").GetComponent<Text>();

            secret = UITools.RecursionSearch(frame, "Secret").GetComponent<Text>();

            grid = UITools.RecursionSearch(frame, "Grid").GetComponent<GridLayoutGroup>();

            inputField = UITools.RecursionSearch(frame, "InputField").GetComponent<InputField>();

            close = UITools.RecursionSearch(this.transform, "Close").gameObject;
            modify = UITools.RecursionSearch(this.transform, "Modify").gameObject;
            // Cancel and Save are searched under the input field, not under the panel root.
            cancel = UITools.RecursionSearch(inputField.transform, "Cancel").gameObject;
            save = UITools.RecursionSearch(inputField.transform, "Save").gameObject;

            cg = frame.GetComponent<CanvasGroup>();
        }

        private void Start()
        {

            UIEventListener.Get(close).OnClick = (g) =>
            {
                HideSelf();
            };

            UIEventListener.Get(modify).OnClick = (g) =>
            {
                inputField.gameObject.SetActive(true);
            };

            UIEventListener.Get(cancel).OnClick = (g) =>
            {
                inputField.gameObject.SetActive(false);
            };
        }


        public override void PreShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            if (_args.Length > 0)
            {
                playerId = long.Parse(_args[0].ToString());
                // Selecting one's own character closes the panel instead of opening it.
                if (playerId == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
                {
                    HideSelf();
                }
            }
        }

        public override void OnShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);

            // OnShow reads both arguments directly, so callers must pass the player id and a
            // filter type.
            playerId = long.Parse(_args[0].ToString());
            // The cast unboxes, so the argument must be a boxed int; another numeric type would
            // throw.
            filterType = (int)_args[1];

            // Alpha 0 keeps the previous player's data out of sight until UpdateShow has filled
            // the card and sets alpha back to 1.
            cg.alpha = 0;

            PersonPanelInfoRequest msg = new PersonPanelInfoRequest();
            msg.playerId = playerId;
            TCPConnection.Instance.Send(MID.PersonPanelInfoReq, msg);

        }

        void OnEnable()
        {
            GameEventManager.Instance.AddEvent(GameEventEnum.InteractiveUpdate, UpdateShow);
            GameEventManager.Instance.AddEvent<PersonButtonTypeClickResponse>(GameEventEnum.InteractiveCheck, OnCheck);
        }

        void OnDisable()
        {
            GameEventManager.Instance.RemoveEvent(GameEventEnum.InteractiveUpdate, UpdateShow);
            GameEventManager.Instance.RemoveEvent<PersonButtonTypeClickResponse>(GameEventEnum.InteractiveCheck, OnCheck);
        }

        private void OnCheck(PersonButtonTypeClickResponse msg)
        {
            // Only a reply with flag set runs the action; otherwise the panel stays open and
            // nothing else happens.
            if (msg.flag)
            {
                ButtonEvent(msg.type);
            }
        }

        void UpdateShow()
        {
            // Reads the cached reply rather than an argument; a reply without info closes the
            // panel.
            PersonPanelInfoResponse msg = InteractiveData.Instance.MessageData;

            if (msg.info == null)
            {
                HideSelf();
                return;
            }

            Image border = headIcon.transform.Find("ImageBorder").GetComponent<Image>();
            UIHelper.UpdateHeadAndBorder(border, headIcon, msg.info.headFrame, msg.info.headUrl, (Career_Type)msg.info.job, (Sex_Type)msg.info.sex);

            // The job sprite name is the career icon name with "02" appended; GetSprite gives null
            // when icons has no match.
            job.sprite = GetSprite(GameDefine.GetCareerIconName((Career_Type)msg.info.job) + "02");

            level.text = msg.info.level.ToString();
            // The camp sprite is always "_camp0", whoever the player is.
            camp.sprite = GetSprite("_camp" + 0);
            name.text = msg.info.playerName;

            // Shows the requested id in parentheses, e.g. 1234 becomes "(1234)".
            playerID.text = "(" + playerId + ")";
            // Falls back to a language string when the guild name is null or empty.
            secret.text = Helper.GetLanguage(60001169) + ": " + (string.IsNullOrEmpty(msg.info.guildName) ? Helper.GetLanguage(50020023) : msg.info.guildName);
            fightValue.text = Helper.GetLanguage(10010500) + "：" + msg.info.fight;

            UpdateButton(msg.buttonType.type);

            cg.alpha = 1;
        }

        /// <summary>
        /// 检查按钮
        /// </summary>
        void UpdateButton(List<Person_Button_Type> list)
        {
            // Buttons are filtered by filterType and then reordered by weight before layout.
            List<Person_Button_Type> filterList = InteractiveData.Instance.FilterList(list, filterType);
            filterList = InteractiveData.Instance.SortWeightList(filterList);

            int i = 0;
            foreach (var item in filterList)
            {
                string name = InteractiveData.Instance.GetTypeForCN_ZH(item);

                // Cells are placed by position i under the grid; the button type is stored in the
                // cell name so OnClickButton can parse it back.
                Transform cell = UITools.InstantiateChild(i, grid.transform, true);
                cell.Find("Text").GetComponent<Text>().text = name;
                cell.name = item.ToString();
                UIEventListener.Get(cell.gameObject).OnClick = OnClickButton;

                cell.gameObject.SetActive(true);
                i++;
            }

            // Children beyond those used this time are switched off, so cells from an earlier,
            // longer list do not stay visible.
            for (int j = i; j < grid.transform.childCount; j++)
            {
                grid.transform.GetChild(j).gameObject.SetActive(false);
            }

            FrameFit(i);
        }

        /// <summary>
        /// Sizes the frame for two buttons per row: 5 buttons give 3 rows, so height is 177.8 plus
        /// 2 cell heights; 1 or 2 buttons keep 177.8. With 0 buttons the row count is 0 and the
        /// height becomes 177.8 minus one cell height.
        /// </summary>
        void FrameFit(int count)
        {
            float num = Mathf.Ceil(count / 2f);

            Vector2 _rt = frame.sizeDelta;
            _rt.y = 177.8f + (num - 1) * grid.cellSize.y;
            frame.sizeDelta = _rt;
        }

        void OnClickButton(GameObject obj)
        {
            // Recovers the button type from the cell name set in UpdateButton; a name that is not
            // an enum member makes Enum.Parse throw.
            Person_Button_Type targetType = (Person_Button_Type)Enum.Parse(typeof(Person_Button_Type), obj.name);
            PersonButtonTypeClickRequest msg = new PersonButtonTypeClickRequest();
            msg.type = targetType;
            msg.targetPlayerId = playerId;

            TCPConnection.Instance.Send(MID.PersonButtonTypeClickReq, msg);
        }

        /// <summary>
        /// Closes the panel first, then runs the action for the confirmed type; types without a
        /// case only close the panel.
        /// </summary>
        void ButtonEvent(Person_Button_Type type)
        {
            HideSelf();

            // This language row is loaded up front and shown as a moving tip for Give Gift and
            // Show Stall.
            LanguageDef def = SingleInstance<LanguageDefManager>.Instance.GetDataByID(6010124);

            switch (type)
            {
                case Person_Button_Type.Common_View_Equip:
                    UIFrameWork.UIManager.Instance.ShowUI("ui_equip_preview_panel", InteractiveData.Instance.MessageData.info, playerId);
                    break;
                case Person_Button_Type.Common_Send_Message:
                    FriendInfoManager.Instance.RequestCreateAPrivateChat(playerId);
                    break;
                case Person_Button_Type.Common_Give_Gift:
                    GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, def.m_chinese);
                    break;
                case Person_Button_Type.Guild_Invite:
                    var info = InteractiveData.Instance.MessageData.info;
                    // The invite is sent only when GuildInfoManager accepts the target's level.
                    if (GuildInfoManager.Instance.ValidLevel(info.level))
                    {
                        GuildInfoManager.Instance.RequestInviteGuild(playerId);
                    }
                    break;
                case Person_Button_Type.Guild_Apply:
                    List<long> list = new List<long>();
                    // Applies to the target's guild by wrapping its id in a one-element list.
                    list.Add(InteractiveData.Instance.MessageData.info.guildId);
                    GuildInfoManager.Instance.RequestJoinGuild(list, 1);
                    break;
                case Person_Button_Type.Team_Apply:
                    TeamInfoManager.Instance.RequestJoinTeamByLink(InteractiveData.Instance.MessageData.info.teamId);
                    break;
                case Person_Button_Type.Team_Join:
                    int level2 = InteractiveData.Instance.MessageData.info.level;
                    TeamInfoManager.Instance.RequestInviteTeam(playerId, level2, 1);
                    break;
                case Person_Button_Type.Team_Ban:
                    TeamInfoManager.Instance.RequestKickOutTeam(playerId);
                    break;
                case Person_Button_Type.Team_Leader_Change:
                    TeamInfoManager.Instance.RequestCaptainChange(playerId);
                    break;
                case Person_Button_Type.Team_Follow_Captain:
                    GameEventManager.Instance.OnEvent(GameEventEnum.Team_FollowState_Change, true);
                    break;
                case Person_Button_Type.Team_Follow_Cancel:
                    GameEventManager.Instance.OnEvent(GameEventEnum.Team_FollowState_Change, false);
                    break;
                case Person_Button_Type.Team_Follow_Invite:
                    TeamInfoManager.Instance.RequestTeamFollowSingleNotify(playerId);
                    break;
                case Person_Button_Type.Team_Become_Leader:
                    TeamInfoManager.Instance.RequestBecomeCaptain();
                    break;
                case Person_Button_Type.Friend_Add:
                    FriendInfoManager.Instance.RequestFriendsOperation(1, playerId, 0L);
                    break;
                case Person_Button_Type.Friend_Delete:
                    // Friend_Delete and Black_Remove both send code 3, while Black_Join sends 4.
                    FriendInfoManager.Instance.RequestDeleteOrIngore(3, playerId);
                    break;
                case Person_Button_Type.Deal_Show_Stall:
                    GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, def.m_chinese);
                    break;
                case Person_Button_Type.Deal_Target:
                    TradeInfoManager.Instance.ReqTradeP2PInvite(playerId);
                    break;
                case Person_Button_Type.Black_Join:
                    FriendInfoManager.Instance.RequestDeleteOrIngore(4, playerId);
                    break;
                case Person_Button_Type.Black_Remove:
                    FriendInfoManager.Instance.RequestDeleteOrIngore(3, playerId);
                    break;
                case Person_Button_Type.Common_Player_Report:
                    // Passes the player name shown on the card, read back from the name text.
                    UIFrameWork.UIManager.Instance.ShowUI("ui_report_panel", playerId, name.text);
                    break;
                case Person_Button_Type.Duel_Target:
                    PKInfoManager.Instance.RequestDuelStart(playerId);
                    break;
                case Person_Button_Type.Melt_Yuan:
                    UIFrameWork.UIManager.Instance.ShowUI("ui_xiuyuan_view_panel", playerId);
                    break;

            }
        }

        /// <summary>
        /// Linear search over icons by exact sprite name; returns the first match or null.
        /// </summary>
        Sprite GetSprite(string iconName)
        {
            foreach (Sprite item in icons)
            {
                if (item.name == iconName)
                {
                    return item;
                }
            }
            return null;
        }



    }
}
