/*
 * Shows the reward icons of one arena award config. PreShow takes a single config id argument,
 * looks the config up in Arena_awardDefManager and builds the icons from its award string. Without
 * that argument, the panel keeps whatever items it already had.
 */
using DG.Tweening;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

namespace UI
{
    public class UIArenaWinRewardPanel : UIBase
    {
        [SerializeField]
        private Button buttonClose;

        [SerializeField]
        private Transform tran;
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // Only exactly one argument is read. The cast unboxes it, so the argument must be a
            // boxed int.
            if (_args.Length==1)
            {
                var id = (int)_args[0];
                var Def=SingleInstance<Arena_awardDefManager>.Instance.GetDataByID(id);
                // An id with no config leaves the reward items untouched.
                if (Def!=null)
                {
                    SetReward(Def.m_award);
                }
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

        /// <summary>
        /// Uses the same format as UIArenaRankRewardItem.SetReward: semicolon-separated entries,
        /// with comma fields 1 to 3 passed to InitItem. A one-field entry ends parsing and its item
        /// is hidden. A null or empty string changes nothing.
        /// </summary>
        public void SetReward(string rewardStr)
        {
            int i = 0;
            if (!string.IsNullOrEmpty(rewardStr))
            {
                string[] split = Helper.SplitConfigStringBySemicolon(rewardStr);
                foreach (var str in split)
                {
                    var item = UITools.InstantiateChild(i, tran);
                    item.gameObject.SetActive(true);
                    string[] array = Helper.SplitConfigStringByComma(str);
                    if (array.Length == 1)
                    {
                        break;
                    }
                    RewardItem data = new RewardItem();
                    data.InitItem(array[1], array[2], array[3]);
                    item.GetComponent<UIItemCircle>().UpdateInfo(data);
                    i++;
                }
                for (int j = i; j < tran.childCount; j++)
                {
                    tran.GetChild(j).gameObject.SetActive(false);
                }
            }
        }
    }
}
