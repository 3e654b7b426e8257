/*
 * Shows a guild permission screen whose tabs, vice-leader permission marks and threshold fields
 * are filled from GuildInfoManager data, and sends edited settings back through that manager's
 * request methods. OnLoaded fills the view once and subscribes OnGuildPermissionUpdate to
 * Guild_Permission_Update. OnShow asks the manager for a fresh permission list and selects the
 * leader tab, so the view redraws when the reply event arrives. The member's post decides which
 * tabs are visible and whether the vice-leader buttons can be clicked. Each apply method parses
 * its input fields as integers, then either sends them or restores the stored values and raises a
 * MoveTips message.
 */
using DG.Tweening;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Network;
using ProtoMessage;
using Util.Resources;
using Game;


namespace UI
{
    public class UIGuildPermissionPanel : UIBase
    {
        /// <summary>
        /// Declared with new, which hides a base-class member of the same name, so this panel wires
        /// up its own close button.
        /// </summary>
        public new Button buttonClose;

        public Toggle toggleLeader;
        public Toggle toggleViceLeader;
        public Toggle toggleAutoJoin;
        public Toggle toggleAutoKick;
        public Toggle toggleBossSetting;
        public Toggle toggleWar;

        public GameObject anchorLeader;
        public GameObject anchorViceLeader;
        public GameObject anchorAutoJoin;
        public GameObject anchorAutoKick;
        public GameObject anchorBossSetting;
        public GameObject anchorWar;

        public Image signViceLeaderBoard;
        public Image signViceLeaderBuildingControl;
        public Image signViceLeaderAutoJoin;
        public Image signViceLeaderBossSetting;
        public Image signViceLeaderAutoKick;
        public Image signViceLedaerKick;

        public InputField textAutoJoinLevel;
        public InputField textAutoJoinFight;
        public InputField textAutoKickLevel;
        public InputField textAutoKickFight;
        public InputField textAutoKickDays;

        /// <summary>
        /// Their interactable state is switched as a group by OnGuildPermissionUpdate, and they are
        /// enabled only for the UNIONBADGE post.
        /// </summary>
        public Button[] buttonsViceLeaderSetting;
        public Button[] buttonsBossSetting;
        public InputField fieldsBossSetting;

        public InputField warSettingFight;
        public InputField warSettingLevel;

        public override void OnLoaded()
        {
            base.OnLoaded();

            // Fills the view from whatever the manager already holds, so the panel is not blank
            // before the first update event.
            OnGuildPermissionUpdate();

            // Each later permission reply redraws the panel through the same method.
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Guild_Permission_Update, OnGuildPermissionUpdate);

            buttonClose.onClick.AddListener(() =>
            {
                HideSelf();
            });
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);

            // The reply is not awaited here; the view refreshes when Guild_Permission_Update
            // fires.
            BaseManager<GuildInfoManager>.instance.RequestPermissionList();

            toggleLeader.isOn = true;
        }

        void OnGuildPermissionUpdate()
        {
            // Returns early when the player has no member entry, leaving the widgets as they were
            // last drawn.
            if (BaseManager<GuildInfoManager>.instance.GetSelfMemberInfo() == null)
            {
                Debug.Log("没有加入帮会，但是收到了权限改变消息");
                return;
            }

            GuildPost post = BaseManager<GuildInfoManager>.instance.GetSelfMemberInfo().member_post;
            // The vice-leader's permission flags drive the marks below and, for UNIONPROBADGE,
            // which tabs that post sees.
            GuildJurisdiction jurisdiction = BaseManager<GuildInfoManager>.instance.GetPermissionViceLeader();
            AutomaticHelpCondition automaticHelpConditino = BaseManager<GuildInfoManager>.instance.GetPermissionAutoJoin();
            AutomaticTirenCondition automaticKickCondition = BaseManager<GuildInfoManager>.instance.GetPermissionAutoKick();
            GuildChallengeSetting warSetting = BaseManager<GuildInfoManager>.instance.GetWarSetting();
            // The three posts are handled with separate ifs, so for any other post the toggles
            // keep their previous visibility. Plain members see only the leader and vice-leader
            // tabs.
            if(post == GuildPost.UNIONMEMBER)
            {
                toggleLeader.gameObject.SetActive(true);
                toggleViceLeader.gameObject.SetActive(true);
                toggleAutoJoin.gameObject.SetActive(false);
                toggleAutoKick.gameObject.SetActive(false);
                toggleWar.gameObject.SetActive(false);
            }

            // UNIONBADGE sees every tab handled here, including war.
            if (post == GuildPost.UNIONBADGE)
            {
                toggleLeader.gameObject.SetActive(true);
                toggleViceLeader.gameObject.SetActive(true);
                toggleAutoJoin.gameObject.SetActive(true);
                toggleAutoKick.gameObject.SetActive(true);
                toggleWar.gameObject.SetActive(true);
            }

            // UNIONPROBADGE sees the auto-join and auto-kick tabs only when the jurisdiction flags
            // grant them, and never sees the war tab.
            if (post == GuildPost.UNIONPROBADGE)
            {
                toggleLeader.gameObject.SetActive(true);
                toggleViceLeader.gameObject.SetActive(true);
                toggleAutoJoin.gameObject.SetActive(jurisdiction.automaticHelp);
                toggleAutoKick.gameObject.SetActive(jurisdiction.automaticTiren);
                toggleWar.gameObject.SetActive(false);
            }

            // The marks are set for every post, so even plain members can see which permissions
            // the vice-leader holds.
            signViceLeaderBoard.enabled = jurisdiction.updateNotice;
            signViceLeaderAutoJoin.enabled = jurisdiction.automaticHelp;
            signViceLeaderAutoKick.enabled = jurisdiction.automaticTiren;
            signViceLeaderBossSetting.enabled = jurisdiction.boss;
            signViceLeaderBuildingControl.enabled = jurisdiction.upGuildLevel;
            signViceLedaerKick.enabled = jurisdiction.kick;

            // Fields are overwritten with the stored values on every update, which discards any
            // edits that were not sent.
            textAutoJoinFight.text = automaticHelpConditino.fight.ToString();
            textAutoJoinLevel.text = automaticHelpConditino.level.ToString();

            textAutoKickFight.text = automaticKickCondition.fight.ToString();
            textAutoKickLevel.text = automaticKickCondition.level.ToString();
            textAutoKickDays.text = automaticKickCondition.offLinedays.ToString();
            
            warSettingFight.text = warSetting.fight.ToString();
            warSettingLevel.text = warSetting.level.ToString();

            // Only UNIONBADGE can click the vice-leader permission buttons; they are disabled for
            // every other post.
            if (post != GuildPost.UNIONBADGE)
            {
                foreach(var button in buttonsViceLeaderSetting)
                {
                    button.interactable = false;
                }
            }
            else
            {
                foreach (var button in buttonsViceLeaderSetting)
                {
                    button.interactable = true;
                }
            }
        }

        /// <summary>
        /// The int argument goes to the manager unchanged; the marks change only when the resulting
        /// permission update event arrives.
        /// </summary>
        public void ViceLeaderClick(int position)
        {
            BaseManager<GuildInfoManager>.instance.RequestPermissionModifyViceLeader(position);
        }

        public void AutoJoinSettingApply()
        {
            int fight;
            int lever;

            // Both fields must parse, and the manager receives level before fight. For example,
            // "abc" in the fight field fails TryParse, so both fields are reset to the stored
            // values and a MoveTips event carries language text 50020009.
            if (int.TryParse(textAutoJoinFight.text, out fight) && int.TryParse(textAutoJoinLevel.text, out lever))
            {
                BaseManager<GuildInfoManager>.instance.RequestPermissionModifyAutoJoin(lever, fight);
            }
            else
            {
                AutomaticHelpCondition automaticHelpConditino = BaseManager<GuildInfoManager>.instance.GetPermissionAutoJoin();
                textAutoJoinFight.text = automaticHelpConditino.fight.ToString();
                textAutoJoinLevel.text = automaticHelpConditino.level.ToString();

                SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50020009));
            }
        }

        public void AutoKickSettingApply()
        {
            int fight;
            int lever;
            int day;

            // All three fields must parse, and && stops at the first failure. The request takes
            // level, fight and days, in that order.
            if (int.TryParse(textAutoKickFight.text, out fight) && int.TryParse(textAutoKickLevel.text, out lever) && int.TryParse(textAutoKickDays.text, out day))
            {
                BaseManager<GuildInfoManager>.instance.RequestPermissionModifyAutoKick(lever, fight, day);
            }
            else
            {
                AutomaticTirenCondition automaticKickCondition = BaseManager<GuildInfoManager>.instance.GetPermissionAutoKick();
                textAutoKickFight.text = automaticKickCondition.fight.ToString();
                textAutoKickLevel.text = automaticKickCondition.level.ToString();
                textAutoKickDays.text = automaticKickCondition.offLinedays.ToString();

                SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50020009));
            }
        }

        public void WarSettingApply()
        {
            int fight, lever;

            if(int.TryParse(warSettingFight.text, out fight) && int.TryParse(warSettingLevel.text, out lever))
            {
                // Unlike the auto-join and auto-kick requests, this request takes fight before
                // lever.
                BaseManager<GuildInfoManager>.instance.RequestPermissionWar(fight, lever);
            }
            else
            {
                GuildChallengeSetting warSetting = BaseManager<GuildInfoManager>.instance.GetWarSetting();
                warSettingFight.text = warSetting.fight.ToString();
                warSettingLevel.text = warSetting.level.ToString();

                SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50020009));
            }
        }
    }
}
