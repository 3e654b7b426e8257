/*
 * Shows the destiny battle ranking. The ranking message comes as the single PreShow argument and
 * is drawn by ShowList. There is no event subscription here. OnLoaded caches the list and a leave
 * button and hides the button. CountDown shows the remaining seconds on that button and hides the
 * panel when they reach zero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Util;
using Util.Resources;
using Game;
using System.Collections;
using ProtoMessage;
namespace UI
{
    public class UILifeBattleReportPanel : UIBase
    {
        [SerializeField]
        private Button buttonClose;

        ScrollRect scrollRect;

        GameObject btnLeave;
        Text textLeave;



        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            // The only argument is expected to be a DestinyBattleRankingResponse; any other
            // argument count leaves the list as it was.
            if (_args.Length == 1)
            {
                DestinyBattleRankingResponse msg = _args[0] as DestinyBattleRankingResponse;
                ShowList(msg);
            }

        }


        public override void OnLoaded()
        {

            buttonClose.onClick.AddListener(HideSelf);

            scrollRect = UITools.RecursionSearch(transform, "ScrollView").GetComponent<ScrollRect>();
            btnLeave = UITools.RecursionSearch(transform, "BtnLeave").gameObject;

            textLeave = btnLeave.transform.Find("Text").GetComponent<Text>();
            // The leave button starts hidden every time the panel loads.
            btnLeave.SetActive(false);
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);

        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
        }


        //倒计时
        private IEnumerator CountDown(int duration)
        {
            // Each step writes the current count, waits one second, and then either hides the
            // panel at zero or starts a new coroutine with one less. For example, a duration of 3
            // shows 3, 2, 1 and 0, then hides the panel about four seconds later.
            textLeave.text = string.Format(Helper.GetLanguage(50010162) + "({0}) ", duration);
            yield return new WaitForSeconds(1);
            if (duration <= 0)
            {
                StopCoroutine(CountDown(duration));
                textLeave.text = string.Empty;
                HideSelf();
            }
            else
            {
                StartCoroutine(CountDown(duration - 1));
            }
        }

        private void UpdateDestinyBattleRanking(DestinyBattleRankingResponse msg)
        {
            ShowList(msg);
        }

        /// <summary>
        /// Rows are reused by index and ranked index+1, and children beyond the count are hidden.
        /// The height is 67 per row, so 10 players give 670.
        /// </summary>
        private void ShowList(DestinyBattleRankingResponse msg)
        {
            int index = 0;
            foreach (ProtoMessage.DestinyPlayerInfo item in msg.destinyPlayerInfo)
            {
                Transform trListItem = UITools.InstantiateChild(index, scrollRect.content, true);
                trListItem.gameObject.SetActive(true);
                UILifeBattleReportItem ui = trListItem.GetComponent<UILifeBattleReportItem>();
                ui.UpdateItem(item, index + 1);
                index += 1;
            }

            for (int i = index; i < scrollRect.content.childCount; ++i)
            {
                scrollRect.content.GetChild(i).gameObject.SetActive(false);
            }
            //获取真实大小应该为:y=67*list.count x=0
            scrollRect.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 67 * msg.destinyPlayerInfo.Count);

            //强制刷新
            LayoutGroup grop = scrollRect.content.GetComponent<LayoutGroup>();
            // Re-enabling the LayoutGroup forces an immediate relayout of the updated rows.
            grop.enabled = false;
            grop.enabled = true;
        }

        /// <summary>
        /// Gives outside callers a public way to close the panel through HideSelf.
        /// </summary>
        public void Hide()
        {
            HideSelf();
        }


    }
}
