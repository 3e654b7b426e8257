/*
 * Lets the player swap guild challenge participants. Showing the panel requests the member list
 * and adds a handler for its response; hiding removes that handler. The response's enter list
 * fills the left scroll view with rows of operate type 2. Its online list fills the right scroll
 * view with rows of operate type 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using System.Collections.Generic;

using ProtoMessage;
using Game;
using Util;

namespace UI
{
    public class UIGuildBattleReplacePanel : UIBase
    {
        [SerializeField]
        private Button buttonClose;

        /// <summary>
        /// Found by name in OnLoaded, so they stay null until the panel has loaded.
        /// </summary>
        private ScrollRect leftScrollRect;
        private ScrollRect rightScrollRect;

        public UIGuildBattleReplacePanel()
        {
        }

        public override void PreShow(UIBase _pre_ui, params System.Object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            BattleManager.instance.ReqGuildChellengeMemberList();

            GameEventManager.instance.AddEvent<GuildChallengeMemberListResponse>(Game.GameEventEnum.Update_GuildChellengeMemberList, UpdateGuildChellengeMemberList);
        }

        public override void OnLoaded()
        {
            buttonClose.onClick.AddListener(HideSelf);
            leftScrollRect = UITools.RecursionSearch(transform, "LeftScrollView").GetComponent<ScrollRect>();
            rightScrollRect = UITools.RecursionSearch(transform, "RightScrollView").GetComponent<ScrollRect>();
        }

        public override void OnShow(UIBase _pre_ui, params System.Object[] _args)
        {
            base.OnShow(_pre_ui, _args);

        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            GameEventManager.instance.RemoveEvent<GuildChallengeMemberListResponse>(Game.GameEventEnum.Update_GuildChellengeMemberList, UpdateGuildChellengeMemberList);
        }

        private void UpdateGuildChellengeMemberList(GuildChallengeMemberListResponse msg)
        {
            ShowLeftList(msg.enterList);
            ShowRightList(msg.onlineList);
        }

        /// <summary>
        /// Rows are reused by index through InstantiateChild, and rows beyond the list are hidden
        /// rather than destroyed. Example: 3 members with 5 existing children fill children 0 to 2,
        /// hide children 3 and 4, and set the content height to 120.
        /// </summary>
        private void ShowLeftList(List<GuildMember> list)
        {
            int n = 0;
            foreach(var a in list)
            {
                Transform t = UITools.InstantiateChild(n, leftScrollRect.content, true);
                t.gameObject.SetActive(true);
                t.GetComponent<UIGuildBattleReplaceItem>().UpdateItem(a, 2);
                n++;
            }

            for (int i = n; i < leftScrollRect.content.childCount; i++)
            {
                leftScrollRect.content.GetChild(i).gameObject.SetActive(false);
            }

            // The height is 40 per member, and the width delta of 0 keeps the anchored width.
            leftScrollRect.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 40 * list.Count);

            // Disabling and re-enabling the layout group makes it lay out the children again after
            // rows were shown or hidden.
            LayoutGroup hlayout = leftScrollRect.content.GetComponent<LayoutGroup>();
            hlayout.enabled = false;
            hlayout.enabled = true; 
        }

        /// <summary>
        /// Same steps as ShowLeftList, but for the online list with operate type 1.
        /// </summary>
        private void ShowRightList(List<GuildMember> list)
        {
            int n = 0;
            foreach (var a in list)
            {
                Transform t = UITools.InstantiateChild(n, rightScrollRect.content, true);
                t.gameObject.SetActive(true);
                t.GetComponent<UIGuildBattleReplaceItem>().UpdateItem(a,1);
                n++;
            }

            for (int i = n; i < rightScrollRect.content.childCount; i++)
            {
                rightScrollRect.content.GetChild(i).gameObject.SetActive(false);
            }
            rightScrollRect.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 40 * list.Count);

            LayoutGroup hlayout = rightScrollRect.content.GetComponent<LayoutGroup>();
            hlayout.enabled = false;
            hlayout.enabled = true;
        }
    }
}
