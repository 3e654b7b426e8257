/*
 * Lets the player write a short recruiting message for their own team and post it to the guild or
 * team chat channel. PreShow fills the input with the last message sent, or with a default
 * language text when none has been sent yet, and OnHide empties it again. Both send methods wrap
 * the text in a rich-text link that carries the team id and target, record it in a capped history
 * list, and close the panel. OpenBoard and CloseBoard show that history, and SelectHistoryContent
 * copies an entry back into the input.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Game;
using UIFrameWork;
using Util;
using Util.SingleInstance;

namespace UI
{
    public class UITeamRecruitPanel : UIBase
    {
        /// <summary>
        /// Cap on stored history entries. When a sixth distinct message is sent, the oldest one at
        /// index 0 is dropped.
        /// </summary>
        private const int HISTORY_MAX = 5;
        /// <summary>
        /// Distinct sent messages in send order, oldest first. The list lives only as long as this
        /// panel instance and feeds the history board.
        /// </summary>
        private List<string> contentList = new List<string>();
        /// <summary>
        /// Last message sent from either channel. PreShow reuses it as the prefilled text.
        /// </summary>
        private string content;
        public Text remaining;
        public Button buttonGuildSend;
        public Button buttonClose;
        public InputField inputContent;
        public Image imageArrow;
        public GameObject boardHistory;
        public Button buttonBoardClose;
        public GameObject[] chatItemList;

        public override void OnLoaded()
        {
            inputContent.onValueChange.AddListener(OnInputFieldChange);
            buttonClose.onClick.AddListener(() => HideSelf());
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            // Guild sending is disabled when the player has no guild. SendGuildChannel still
            // checks again at send time.
            buttonGuildSend.interactable = Util.BaseManager<GuildInfoManager>.Instance.HasJoinedGuild();
            ProtoMessage.TeamInfo info = Util.BaseManager<TeamInfoManager>.Instance.GetSelfTeamInfo();
            TeamTargetDef teamDef = TeamTargetDefManager.instance.GetDataByID(info.target);
            string str = string.Format(string.Format("{0}({1}-{2}{3})({4}{5}/5)", 0, 1, 2, Helper.GetLanguage(50020002), Helper.GetLanguage(50010116), 3), teamDef.m_name, teamDef.m_levelMin, Mathf.Min(teamDef.m_levelMax, GameDefine.LEVEL_MAX), TeamInfoManager.instance.GetSelfTeamMemberCount());
            str = string.IsNullOrEmpty(content) ? Helper.GetLanguage(1392009) : content;
            inputContent.text = str;
        }
        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            // Cleared on hide so that the next PreShow decides the prefilled text afresh.
            inputContent.text = string.Empty;
        }

        public void SelectHistoryContent(int index)
        {
            // Out-of-range indices, such as a board slot with no stored entry, are ignored and the
            // board stays open.
            if (index < 0 || index >= contentList.Count)
                return;
            inputContent.text = contentList[index];
            CloseBoard();
        }

        public void OpenBoard()
        {
            boardHistory.SetActive(true);
            buttonBoardClose.gameObject.SetActive(true);
            for (int i = 0; i < contentList.Count; i++)
            {
                chatItemList[i].SetActive(true);
                var content = contentList[i];
                string show_text = content;
                // Entries of 9 or more characters show their first 8 plus an ellipsis. A
                // 12-character message shows 8 characters and "...", while an 8-character one is
                // shown whole.
                if (show_text.Length >= 9)
                {
                    show_text = content.Remove(8);
                    show_text += "...";
                }
                chatItemList[i].GetComponentInChildren<Text>().text = show_text;
            }
            // An arrow y scale of 1 marks the board as open, and CloseBoard flips it to -1.
            imageArrow.transform.localScale = new Vector3(1, 1, 1);
        }

        public void CloseBoard()
        {
            buttonBoardClose.gameObject.SetActive(false);
            boardHistory.SetActive(false);
            imageArrow.transform.localScale = new Vector3(1, -1, 1);
        }

        public void SendGuildChannel()
        {
            // Without a guild the panel closes and a tip is shown instead of sending.
            if (!GuildInfoManager.instance.HasJoinedGuild())
            {
                HideSelf();
                Game.GameEventManager.instance.OnEvent(Game.GameEventEnum.MoveTips, Helper.GetLanguage(50010093));
                return;
            }
            // Blank or whitespace-only input sends nothing and leaves the panel open.
            if (string.IsNullOrWhiteSpace(inputContent.text))
                return;

            content = inputContent.text;
            ProtoMessage.TeamInfo info = Util.BaseManager<TeamInfoManager>.Instance.GetSelfTeamInfo();
            string str = string.Format("<link value=Team|{0},{1} color=#678BFFFF>", info.teamId, info.target);

            TeamTarget target = Util.BaseManager<TeamInfoManager>.instance.teamTarget;
            TeamTargetDef teamDef = TeamTargetDefManager.Instance.GetDataByID(target.target);
            // Format string for the chat call. {0} is the target name, {1} the level range, {2}
            // the typed text, and {3} a bracketed label. Only the label sits inside the link tag,
            // so only it carries the team link.
            string targetContent = "<color=#678AFD>{0}({1})</color>{2}" + str + "{3}</link>";
            Chat_Big.SendGuildMessage(targetContent, new string[] { teamDef.m_name, string.Format("{0}-{1}" + Helper.GetLanguage(50020002), target.levelMin.ToString(), target.levelMax.ToString()), content, "[" + Helper.GetLanguage(50010117) + "]" });
            // Repeated text is neither re-added nor moved, so the history keeps first-sent order.
            if (!contentList.Contains(content))
            {
                contentList.Add(content);
                if (contentList.Count > HISTORY_MAX)
                    contentList.RemoveAt(0);
            }
            HideSelf();
        }

        /// <summary>
        /// Works like SendGuildChannel without the guild check, posting to the team channel
        /// instead.
        /// </summary>
        public void SendTeamChannel()
        {
            if (string.IsNullOrWhiteSpace(inputContent.text))
                return;

            ProtoMessage.TeamInfo info = Util.BaseManager<TeamInfoManager>.Instance.GetSelfTeamInfo();
            content = inputContent.text;
            string str = string.Format("<link value=Team|{0},{1} color=#678BFFFF>", info.teamId, info.target);

            TeamTarget target = Util.BaseManager<TeamInfoManager>.instance.teamTarget;
            TeamTargetDef teamDef = TeamTargetDefManager.Instance.GetDataByID(target.target);
            string targetContent = "<color=#678AFD>{0}({1})</color>{2}" + str + "{3}</link>";
            Chat_Big.SendTeamMessage(targetContent, new string[] { teamDef.m_name, string.Format("{0}-{1}" + Helper.GetLanguage(50020002), target.levelMin.ToString(), target.levelMax.ToString()), content, "[" + Helper.GetLanguage(50010117) + "]" });
            if (!contentList.Contains(content))
            {
                contentList.Add(content);
                if (contentList.Count > HISTORY_MAX)
                    contentList.RemoveAt(0);
            }
            HideSelf();
        }

        void OnInputFieldChange(string value)
        {
            // Shows 10 minus the current length, so 4 typed characters give 6. Longer input shows
            // a negative count.
            remaining.text = Helper.GetLanguage(50010118) + (10 - value.Length);
        }
    }
}
