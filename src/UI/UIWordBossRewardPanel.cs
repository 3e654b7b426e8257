/*
 * Reward popup for world-boss results. OnLoaded binds the close button to hide the panel, and
 * SetReward fills up to six item slots from a list of reward records, hiding unused slots.
 */
using Game;
using ProtoMessage;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;


namespace UI
{
    public class UIWordBossRewardPanel : UIBase
    {
        [SerializeField]
        [Header("通用部分")]
        private Button buttonClose;

        [SerializeField]
        private UIItemCircle[] m_items;

        public UIWordBossRewardPanel() { }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            if (_args.Length == 1)
            {
                
            }
        }

        public override void OnLoaded()
        {
            this.buttonClose.onClick.AddListener(HideSelf);          
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);            
        }


        public override void OnHide(UIBase _next_ui)
        {
        }

        /// <summary>
        /// Each record's modelid and num are passed to RewardItem as strings, with "0" as the third
        /// field. The loop always walks six slots, so m_items must hold at least six entries;
        /// records beyond six are not shown.
        /// </summary>
        private void SetReward(List<RewardRecord> rewardlist)
        {
            int count=rewardlist.Count;
            int maxRewardCount = 6;
            for (int i = 0; i < maxRewardCount; i++)
            {
                if (i < count)
                {
                    var item = rewardlist[i];
                    this.m_items[i].gameObject.SetActive(true);
                    RewardItem reardItem = new RewardItem();
                    reardItem.InitItem(item.modelid.ToString(), item.num.ToString(),"0");
                    this.m_items[i].UpdateInfo(reardItem);
                }
                else
                {
                    this.m_items[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Closes the popup the same way the close button does.
        /// </summary>
        public void Leave()
        {
            this.HideSelf();
        }

    }
}
