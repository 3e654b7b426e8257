/*
 * Ranking reward list: PreShow takes a sub type and a tab type as its first two arguments, looks
 * up the matching Ranking_awardDef, and hides itself if none exists. Otherwise it splits the def's
 * award goods on '|', destroys the active row items already under the layout group, and clones the
 * template item once per entry, numbering the rows from 1.
 */
using Game;
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Util;
using Util.Network;

namespace UI
{
    public class UIRankingAwardPanel : UIBase
    {
        public VerticalLayoutGroup verticalLayoutGroup;
        public UIRankingAwardPanelItem awardPanelItem;
        int subType;
        int tabType;

        public UIRankingAwardPanel() { }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            // Both arguments must be boxed ints; any other type throws an invalid cast.
            subType = (int)_args[0];
            tabType = (int)_args[1];
            var def = GetRankingAwardDef();
            if (def == null)
            {
                HideSelf();
                return;
            }

            string[] goods = def.m_award_goods.Split('|');

            var allRankItem = verticalLayoutGroup.GetComponentsInChildren<UIRankingAwardPanelItem>();
            foreach (var info in allRankItem)
                GameObject.Destroy(info.gameObject);

            for (int i = 0; i < goods.Length; i++)
            {
                var item = GameObject.Instantiate<UIRankingAwardPanelItem>(awardPanelItem);
                item.OnUpdateUI(i + 1, goods[i]);
                Helper.AddChild(verticalLayoutGroup.transform, item.transform);
                item.gameObject.SetActive(true);
            }
            
        }

        private Ranking_awardDef GetRankingAwardDef()
        {
            // This linear scan returns the first def that matches both types, in the dictionary's
            // enumeration order.
            foreach (Ranking_awardDef info in Ranking_awardDefManager.Instance.data.Values)
            {
                if (info.m_sub_type == subType && info.m_tab_sub_type == tabType)
                    return info;
            }
            return null;
        }
    }
}
