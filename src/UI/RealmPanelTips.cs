/*
 * Popup that shows the purchasable reward for one boundary: its title, the cost goods icon and
 * amount, the box icon and the box's reward rows. PreShow takes the boundary id from its arguments
 * and renders. The buy button sends a purchase request, and the Boundary_GetRewardBuy event stores
 * the returned id and renders again. Tapping the panel root closes it.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class RealmPanelTips : UIBase
    {
        /// <summary>
        /// Stays 0 until PreShow or the buy event sets it; the buy button does nothing while it is
        /// 0.
        /// </summary>
        int boundaryId;
        public Image imageBoxIcon;
        public Text textTitle;
        public VerticalLayoutGroup verticalLayoutGroup;
        public RealmPanelTipsItem verticalItemPrefab;
        public Text textBuy;
        public Text textCost;
        public Image imageCost;
        public Button button;

        public override void OnLoaded()
        {
            base.OnLoaded();

            AddEventTrigger(gameObject, EventTriggerType.PointerClick, (data) =>
            {
                HideSelf();
            });

            button.onClick.AddListener(() =>
            {
                if (boundaryId != 0)
                {
                    PlayerManager.Instance.RequestBoundaryGetRewardBuy(boundaryId);
                }
            });

            // The event's id replaces boundaryId before the redraw, so the popup then shows that
            // boundary.
            SingleInstance<GameEventManager>.Instance.AddEvent<int>(GameEventEnum.Boundary_GetRewardBuy, (id) =>
            {
                boundaryId = id;
                UpdateUI();
            });
        }

        /// <summary>
        /// Buying is allowed only once the boundary is broken through and its purchase flag is not
        /// 1; for example, isBreak 1 with isGetRewardBuy 0 enables the button. The dictionary
        /// indexer throws if boundaryId is not a key.
        /// </summary>
        void UpdateUI()
        {
            var dict = PlayerManager.Instance.GetBoundaryList();
            var boundary = dict[boundaryId];
            if (boundary.isBreak == 0 || boundary.isGetRewardBuy == 1)
            {
                button.interactable = false;
            }
            else
            {
                button.interactable = true;
            }
            var boundaryDef = SingleInstance<BoundaryDefManager>.Instance.GetDataByID(boundary.id);
            textTitle.text = "【" + boundaryDef.m_name + "】" + Helper.GetLanguage(50010490);
            textBuy.text = string.Format(Helper.GetLanguage(50010491), boundaryDef.m_name);

            var tempCost = boundaryDef.m_rewardBuyCosts;
            // m_rewardBuyCosts is goodsId,amount: the goods icon loads asynchronously and the
            // amount text is shown as written.
            var tempCosts = tempCost.Split(',');
            int.TryParse(tempCosts[0], out int goodsId);
            GoodsDef costGoodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(goodsId);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(costGoodsDef.m_icon, (sprite) =>
            {
                imageCost.sprite = sprite;
            });
            textCost.text = tempCosts[1];

            var tempReward = boundaryDef.m_rewardBuy;
            // Only the second ','-field of m_rewardBuy is read, as the box id.
            var tempRewards = tempReward.Split(',');
            int.TryParse(tempRewards[1], out int boxId);
            BoxDef boxDef = SingleInstance<BoxDefManager>.Instance.GetDataByID(boxId);
            // A missing box leaves the icon and reward rows from the previous render in place.
            if (boxDef != null)
            {
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(boxDef.m_iconName, (sprite) =>
                {
                    imageBoxIcon.sprite = sprite;
                });
                string[] rewards = boxDef.m_reward.Split(';');
                // Existing rows are found by component and destroyed before new ones are added.
                RealmPanelTipsItem[] tips = verticalLayoutGroup.GetComponentsInChildren<RealmPanelTipsItem>();
                foreach (var item in tips)
                {
                    Destroy(item.gameObject);
                }
                for (int i = 0; i < rewards.Length; i++)
                {
                    var tip = Instantiate(verticalItemPrefab);
                    tip.transform.SetParent(verticalLayoutGroup.transform);
                    tip.transform.localScale = Vector3.one;
                    tip.gameObject.SetActive(true);
                    // Each reward entry is ','-separated, with the goods id at index 1 and the
                    // count at index 2.
                    string[] rewardsTemp = rewards[i].Split(',');
                    int.TryParse(rewardsTemp[1], out int goodsId1);
                    GoodsDef goodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(goodsId1);

                    tip.GetComponent<RealmPanelTipsItem>().UpdateUI(goodsDef, rewardsTemp[2]);
                }
            }
        }

        /// <summary>
        /// The first argument, when present, must be a boxed int or the cast throws; with no
        /// arguments, the previous boundaryId is reused.
        /// </summary>
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            if (_args.Length > 0)
            {
                boundaryId = (int)_args[0];
            }
            UpdateUI();
        }
    }
}
