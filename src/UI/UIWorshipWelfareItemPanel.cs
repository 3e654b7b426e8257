/*
 * Shows one worship welfare reward row. The row has a description built from the sender's name,
 * the sent goods' name and the sent count, and one GoodsInfoItem for each reward item. A click
 * sends a modify-welfare request for the stored reward.
 */
namespace UI
{
    using Game;
    using ProtoMessage;
    using UnityEngine;
    using UnityEngine.UI;
    using Util;
    using Util.SingleInstance;


    public partial class UIWorshipWelfareItemPanel : MonoBehaviour
    {
        public Text textDesc;
        public Transform gridLayout;

        private WorshipWelfareReward _reward;
        public void UpdateUI(WorshipWelfareReward reward)
        {
            _reward = reward;
            GoodsDef goodsDef = SingleInstance<GoodsDefManager>.instance.GetDataByID(reward.sendGoodsId);

            textDesc.text = string.Format(Helper.GetLanguage(60001308), reward.sendName, goodsDef.m_name, reward.sendNum.ToString());
            // InstantiateChild supplies child i of gridLayout for item i. The loop below hides the
            // children past the item count, so 2 items in a grid of 4 children hide children 2 and
            // 3.
            for (int i = 0; i < reward.goodsitem.Count; i++)
            {
                Transform item = UITools.InstantiateChild(i, gridLayout, true);
                item.gameObject.SetActive(true);
                ItemAttribute attribute = reward.goodsitem[i];
                item.GetComponent<GoodsInfoItem>().UpdateUI(attribute.modelId, attribute.count.ToString());
            }

            for (int i = reward.goodsitem.Count; i < gridLayout.childCount; i++)
            {
                gridLayout.GetChild(i).gameObject.SetActive(false);
            }
        }

        public void OnClickGet()
        {
            // A click before UpdateUI has run sends nothing.
            if (_reward != null)
            {
                BaseManager<WorshipManager>.instance.RequestWorshipModifyWelfare(_reward.id);
            }
        }
    }
}
