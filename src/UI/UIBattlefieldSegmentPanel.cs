/*
 * Popup listing every rank tier of one battle type and marking the tier that the given score falls
 * in. PreShow expects the type and score as two boxed ints. ShowList sets the title and score text
 * for type 1 or 2 and collects the matching Battle_rankDef records. It then fills one
 * UIBattlefieldSegmentItem per tier, laid out horizontally. The close button hides the panel.
 */
using UnityEngine.UI;
using UI;
using UnityEngine;
using System.Collections.Generic;
using UIFrameWork;
using Game;
using ProtoMessage;
using Util;
using Util.SingleInstance;

namespace UI
{
    public class UIBattlefieldSegmentPanel : UIBase
    {
        [SerializeField]
        private Button buttonClose;

        [SerializeField]
        private ScrollRect listView;
        
        [SerializeField]
        private Text textTitle;

        [SerializeField]
        private Text textScore;

        [SerializeField]
        private Text textSegment;

        private int configid;

        public UIBattlefieldSegmentPanel()
        {
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            if (_args.Length == 2)
            {
                // These are unboxing casts, so both arguments must be ints or the casts throw.
                int type = (int)_args[0];
                int score = (int)_args[1];
                ShowList(type, score);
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

        private void ShowList(int type, int score)
        {
            // Types other than 1 and 2 leave the title and score text as they were.
            switch(type)
            {
                case 1:
                    textTitle.text = Helper.GetLanguage(50010186);
                    textScore.text = Helper.GetLanguage(50010190) + ": " + score;
                    break;
                case 2:
                    textTitle.text = Helper.GetLanguage(50010187);
                    textScore.text = Helper.GetLanguage(50010192) + ": " + score;
                    break;
            }

            var wholeRankData = SingleInstance<Battle_rankDefManager>.instance.data;
            List<Battle_rankDef> rankDataList = new List<Battle_rankDef>();
            // Tier order follows the enumeration order of the config data; nothing here sorts it.
            foreach(var pair in wholeRankData)
            {
                if(pair.Value.m_battle_type == type)
                {
                    rankDataList.Add(pair.Value);
                }
            }

            // The current tier comes from BattleManager and must be non-null, since its id and
            // name are read below.
            Battle_rankDef curDef = BaseManager<BattleManager>.instance.GetRankDef(type, score);
            bool bSelect = false;
            int visibleItemNum = 0;
            foreach (var info in rankDataList)
            {
                // Only the tier whose id equals curDef's id is highlighted, because bSelect is set
                // again on each pass.
                if(curDef.m_id == info.m_id)
                {
                    bSelect = true;
                }
                else
                {
                    bSelect = false;
                }
                var ii = UITools.InstantiateChild(visibleItemNum, listView.content, true);
                ii.gameObject.SetActive(true);
                ii.GetComponent<UIBattlefieldSegmentItem>().UpdateItem(info, bSelect);
                visibleItemNum++;
            }
            // Names the player's current tier after a localized label.
            textSegment.text = Helper.GetLanguage(50010196) + "：" + Helper.GetLanguage(curDef.m_nameid);
            int listChildCnt = listView.content.childCount;
            for (int i = visibleItemNum; i < listChildCnt; i++)
            {
                listView.content.GetChild(i).gameObject.SetActive(false);
            }
            // Tiers sit side by side at 165 units each, e.g. 6 tiers give a content width of 990.
            // Unlike the other panels, the layout group is not toggled here.
            listView.content.GetComponent<RectTransform>().sizeDelta = new Vector2(165 * rankDataList.Count, 0);
        }
    }
}
