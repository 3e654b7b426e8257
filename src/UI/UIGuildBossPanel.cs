/*
 * Shows guild boss information for the player's guild. The description, boss name with level, 3D
 * model, award preview and fund cost come from the guild boss definition keyed by the guild's
 * level. OnLoaded wires the close controls and subscribes to boss info, local damage and
 * apply-response events. OnShow reads the optional map id argument, fills the static part,
 * requests boss info and draws whatever the manager holds. Both the info handler and the apply
 * handler set the state text and the time labels and store the status in curStatus, which
 * GotoGuildBoss uses to choose between applying, leaving the team or entering the map instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using Game;
using UnityEngine.Events;
using ProtoMessage;
using UnityEngine.EventSystems;

namespace UI
{
    public class UIGuildBossPanel : UIBase
    {
        public Button buttonClose;
        public Button buttonBoardDetailClose;
        public Toggle toggleBoardDetail;
        public GameObject boardRankDetail;
        public Text textFastestGuildName;
        public Text textGuildRank;
        public Text textTimeRecord;
        public UIGuildBossDamageList uiGuildBossDamageList;
        public UIGuildBossAwardList uiGuildBossAwardList;

        public Text textDescription;
        public Text textBossName;
        public Transform modelTran;
        public Text textPrice;

        public GameObject boardTip;
        public Text textState;
        public Text textApplyDescription;
        public Text textApplyTime;
        public Text textOpenTime;

        /// <summary>
        /// Definition loaded by the most recent UpdatePanel.
        /// </summary>
        GuildbossDef def;
        /// <summary>
        /// Set only when OnShow receives one argument, otherwise it keeps its previous value; it is
        /// used only by the enter-instance request.
        /// </summary>
        int mapid = 0;
        /// <summary>
        /// Last status from either the boss info or the apply response; the default 0 makes
        /// GotoGuildBoss send an apply request.
        /// </summary>
        int curStatus = 0;

        public override void OnLoaded()
        {
            base.OnLoaded();

            buttonClose.onClick.AddListener(() =>
             {
                 HideSelf();
             });

            buttonBoardDetailClose.onClick.AddListener(() =>
             {
                 // The detail board is closed by switching its toggle off, both from this button
                 // and from a click on the board itself.
                 toggleBoardDetail.isOn = false;
			});

            AddEventTrigger(boardRankDetail, EventTriggerType.PointerClick, (arg) =>
             {
                 toggleBoardDetail.isOn = false;

			});

            // Subscribed once in OnLoaded rather than on each show.
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.GuildBoss_BossInfo_Update, OnGuildBossInfoUpdate);
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.GuildBoss_Local_Damage_Update, OnLocalGuildDamageListUpdate);
            SingleInstance<GameEventManager>.instance.AddEvent<GuildBossApplyResponse>(GameEventEnum.GuildBossApply_Update, GuildBossApplyUpdate);
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);

            if (_args.Length == 1)
            {
                // The argument must be a string holding an integer; the as-cast gives null for a
                // non-string, and int.Parse throws for null or non-numeric text.
                mapid = int.Parse(_args[0] as string);
            }
            UpdatePanel();

            BaseManager<GuildBossInfoManager>.instance.RequestGuildBossInfo();
            OnGuildBossInfoUpdate();
        }

        void UpdatePanel()
        {
            GuildEntity guildEntity = BaseManager<GuildInfoManager>.instance.GetSelfGuildEntity();
            // The boss definition is looked up by the guild's level, so guilds at different levels
            // can see different bosses, awards and costs.
            def = SingleInstance<GuildbossDefManager>.instance.GetDataByID(guildEntity.guildLevel);

            textDescription.text = Helper.GetLanguage(def.m_desc);

            MonsterDef monsterDef = SingleInstance<MonsterDefManager>.instance.GetDataByID(def.m_boss_id);
            // Level and name are joined with no separator, for example "Lv.40" directly followed
            // by the name.
            textBossName.text = "Lv." + monsterDef.m_level + monsterDef.m_name;

            uiGuildBossAwardList.UpdateContents(def.m_award_show);

            #region 获取人物模型，创建3D UI
            SingleInstance<GameGlobalData>.instance.ShowUIModel(def.m_boss_id, modelTran); 
            #endregion

            textPrice.text = def.m_fund_expend.ToString();
        }

        void GuildBossApplyUpdate(ProtoMessage.GuildBossApplyResponse msg)
        {
            // Status 0, 1 and 2 each set the state text and which time labels show; any other
            // value leaves the labels unchanged but is still stored in curStatus.
            switch (msg.status)
            {
                case 0: //申请中
                    textState.text = Helper.GetLanguage(50010587);
                    textOpenTime.gameObject.SetActive(false);
                    textApplyDescription.gameObject.SetActive(true);
                    textApplyTime.gameObject.SetActive(true);
                    break;
                case 1:  //已开启
                    {
                        textState.text = Helper.GetLanguage(50010588);
                        textOpenTime.gameObject.SetActive(true);
                        textApplyDescription.gameObject.SetActive(false);
                        textApplyTime.gameObject.SetActive(false);
                    }
                    break;
                case 2:  //已结束
                    {
                        textState.text = Helper.GetLanguage(50010589);
                        textOpenTime.gameObject.SetActive(true);
                        textApplyDescription.gameObject.SetActive(false);
                        textApplyTime.gameObject.SetActive(false);
                    }
                    break;

            }

            curStatus = msg.status;
        }

        void OnGuildBossInfoUpdate()
        {
            GuildBossInfoResponse curBossInfo = BaseManager<GuildBossInfoManager>.instance.curBossInfo;
            // With no boss info yet, placeholder texts and a "-" rank are shown, and the early
            // return leaves curStatus unchanged.
            if (curBossInfo == null)
            {
                textFastestGuildName.text = Helper.GetLanguage(50010590);
                textTimeRecord.text = string.Empty;
                textGuildRank.text = "-";
                return;
            }
            if (string.IsNullOrEmpty(curBossInfo.bestGuildName))
            {
                textFastestGuildName.text = Helper.GetLanguage(50010590);
                textTimeRecord.text = string.Empty;
            }
            else
            {
                textFastestGuildName.text = curBossInfo.bestGuildName;
                // The inner Format builds a template with the minute and second labels around {0}
                // and {1}; the outer one fills in bestTime divided by 60 and the remainder padded
                // to two digits. For example, 125 gives 2 and "05".
                textTimeRecord.text = string.Format(
                        string.Format("{0}{1}{2}{3}", "{0}", Helper.GetLanguage(50020007), "{1}", Helper.GetLanguage(50020008)), curBossInfo.bestTime / 60, (curBossInfo.bestTime % 60).ToString("00"));
            }
            
            // A ranking of 0 is treated as unranked and shown as "-".
            if(curBossInfo.selfRanking == 0)
            {
                textGuildRank.text = "-";
            }
            else
            {
                textGuildRank.text = string.Format(Helper.GetLanguage(50010168), curBossInfo.selfRanking.ToString());
            }

            switch (curBossInfo.status)
            {
                case 0: //申请中
                    textState.text = Helper.GetLanguage(50010587);
                    textOpenTime.gameObject.SetActive(false);
                    textApplyDescription.gameObject.SetActive(true);
                    textApplyTime.gameObject.SetActive(true);
                    break;
                case 1:  //已开启
                    {
                        textState.text = Helper.GetLanguage(50010588);
                        textOpenTime.gameObject.SetActive(true);
                        textApplyDescription.gameObject.SetActive(false);
                        textApplyTime.gameObject.SetActive(false);
                    }
                    break;
                case 2:  //已结束
                    {
                        textState.text = Helper.GetLanguage(50010589);
                        textOpenTime.gameObject.SetActive(true);
                        textApplyDescription.gameObject.SetActive(false);
                        textApplyTime.gameObject.SetActive(false);
                    }
                    break;

            }

            curStatus = curBossInfo.status;
        }

        void OnLocalGuildDamageListUpdate()
        {
            uiGuildBossDamageList.UpdateContents();
        }

        public void GotoGuildBoss()
        {
            // Status 0 sends an apply request. A positive status while in a team asks for
            // confirmation and then quits the team. Any other case, including a positive status
            // with no team or a negative status, enters the map instance.
            if(curStatus == 0)
            {
                BaseManager<GuildBossInfoManager>.instance.ReqGuildBossApply(); 
            }
            else if(curStatus > 0 && BaseManager<TeamInfoManager>.instance.HasJoinedTeam())
            {
                //已进入副本将其子消息队伍并离开队伍
                UITipsPanel.DoSimple(Helper.GetLanguage( 1393006), true,(bool  status)=>
                     {
                    BaseManager<TeamInfoManager>.Instance.RequestQuitTeamImmediaty();
				});
			}
			else
			{
				// Uses mapid from OnShow, which stays 0 if the panel was never shown with an
				// argument.
				BaseManager<MapInstanceData>.instance.ReqEnterMapInstanceImmediaty(0, mapid, 0, (int)ProtoMessageEnum.TeamQuickEnterMapType.QUICK_ENTER_TRANSFER);
			}
        }

        public void OnCloseTip()
        {
            boardTip.SetActive(false);
        }
    }


}
