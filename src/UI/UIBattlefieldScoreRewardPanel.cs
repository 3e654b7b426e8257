/*
 * Popup listing all score-reward tiers. PreShow takes the info response as its single argument and
 * builds one UIBattlefieldScoreRewardItem row per entry. It then hides spare rows and sizes the
 * content to fit, and the close button hides the panel.
 */
using UnityEngine.UI;
using UI;
using UnityEngine;
using UIFrameWork;
using Game;
using ProtoMessage;
using Util;

namespace UI
{
    public class UIBattlefieldScoreRewardPanel : UIBase
    {
        [SerializeField]
        private Button buttonClose;

        [SerializeField]
        private ScrollRect listView;

        private int configid;

        public UIBattlefieldScoreRewardPanel()
        {
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // With any other argument count, the list keeps its previous contents.
            if (_args.Length == 1)
            {
                BattleIntegralAwardInfoResponse msg = _args[0] as BattleIntegralAwardInfoResponse;
                ShowList(msg);
            }
        }

        public override void OnLoaded()
        {
            buttonClose.onClick.AddListener(HideSelf);
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
        }

        private void ShowList(BattleIntegralAwardInfoResponse msg)
        {
            int visibleItemNum = 0;
            for (int i = 0; i < msg.info.Count; i++)
            {
                var info = msg.info[i];
                var ii = UITools.InstantiateChild(visibleItemNum, listView.content, true);
                ii.gameObject.SetActive(true);
                ii.GetComponent<UIBattlefieldScoreRewardItem>().UpdateItem(info);
                visibleItemNum++;
            }
            int listChildCnt = listView.content.childCount;
            for (int i = visibleItemNum; i < listChildCnt; i++)
            {
                listView.content.GetChild(i).gameObject.SetActive(false);
            }
            // Each row gets 95 units of height, so 4 tiers make the content 380 tall; a width
            // delta of 0 adds nothing to the width set by the anchors.
            listView.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 95 * msg.info.Count);
            // Toggling the LayoutGroup makes it reposition the rows after the size change.
            listView.content.GetComponent<LayoutGroup>().enabled = false;
            listView.content.GetComponent<LayoutGroup>().enabled = true;
        }
    }
}
