/*
 * Shows per-player result details for both teams of a guild challenge. PreShow sends one result
 * request, with no repeated polling, and subscribes to Update_GuildChallengeResult. OnHide removes
 * that subscription. The handler places the team matching the main character's TeamSide in the
 * left list and every other team in the right list. Both lists are drawn by ShowList with the
 * detail row component.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Game;
using ProtoMessage;
using Util;
using Util.Resources;
using Util.SingleInstance;
namespace UI
{

    public class UIGuildBattleResultDetailPanel : UIBase
    {
        [SerializeField]
        private Button buttonClose;
        private Button btnReplace;


        ScrollRect leftScrollRect;
		ScrollRect rightScrollRect;

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            BattleManager.Instance.ReqGuildChallengeResult();
            // This subscription is removed in OnHide. Without that removal, hidden instances would
            // keep handling result messages.
            SingleInstance<GameEventManager>.instance.AddEvent<GuildChallengeResultResponse>(GameEventEnum.Update_GuildChallengeResult, UpdateGuildChallengeResult);
        }


        public override void OnLoaded()
        {

            buttonClose.onClick.AddListener(HideSelf);

            // These child names start with lower case, unlike the report panel's "LeftScrollView"
            // and "RightScrollView", so they must match this prefab exactly.
            leftScrollRect = UITools.RecursionSearch(transform, "leftScrollView").GetComponent<ScrollRect>();
			rightScrollRect = UITools.RecursionSearch(transform, "rightScrollView").GetComponent<ScrollRect>();


        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            SingleInstance<GameEventManager>.instance.RemoveEvent<GuildChallengeResultResponse>(GameEventEnum.Update_GuildChallengeResult, UpdateGuildChallengeResult);
        }

        private void UpdateGuildChallengeResult(GuildChallengeResultResponse msg)
        {
			foreach(ChallengeTeamInfo info in msg.challengeTeamInfo){
				// Sides are compared with the local player's TeamSide, so the player's own team is
				// always shown on the left whatever its side number is.
				if(info.teamSide == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.TeamSide){
					ShowList(info.guildChallengePlayerInfo, leftScrollRect,info.teamSide); 
				}
				else{
					ShowList(info.guildChallengePlayerInfo, rightScrollRect,info.teamSide); 
				}
			}
        }
        /// <summary>
        /// Rows are reused by index, and children beyond the list length are hidden. The content
        /// height is 42 per row: for example, 4 players give 168.
        /// </summary>
        private void ShowList(List<GuildChallengePlayerInfo> list, ScrollRect listView,int teamside)
        {
            int index = 0;
            foreach (GuildChallengePlayerInfo item in list)
            {
                Transform trListItem = UITools.InstantiateChild(index, listView.content, true);
                trListItem.gameObject.SetActive(true);
                UIGuildBattleResultDetailItem ui = trListItem.GetComponent<UIGuildBattleResultDetailItem>();
                ui.UpdateItem(item,teamside);
                index += 1;
            }

            for (int i = index; i < listView.content.childCount; ++i)
            {
                listView.content.GetChild(i).gameObject.SetActive(false);
            }
            //获取真实大小应该为:y=42*list.count x=0
            listView.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 42 * list.Count);

            //强制刷新
            LayoutGroup grop = listView.content.GetComponent<LayoutGroup>();
            // Toggling the LayoutGroup forces it to rebuild the layout immediately after the
            // children change.
            grop.enabled = false;
            grop.enabled = true;
        }
    }
}
