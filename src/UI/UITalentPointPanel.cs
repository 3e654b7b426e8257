/*
 * Lets the player buy talent points with silver or with a talent point item, and shows how much of
 * each they hold. Both purchase handlers pass a payment type (1 for silver, 2 for the item) to
 * SkillTalentInfoManager, which sends the request. The held amounts are refreshed on every show
 * and whenever the talent point source update event fires; that listener is registered once in
 * OnLoaded.
 */
using Game;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

namespace UI
{
    /// <summary>
    ///     天赋点购买界面
    /// </summary>
    public class UITalentPointPanel : UIBase
    {
        public Button buttonClose;

        public Text textSilverOwner;

        public Text textSilverPrice;

        public Text textSilverDesc;

        public Button buttonSilver;

        public Image imageItemIcon;

        public Image imageItemAdd;

        public Text textItemCount;

        public Text textItemDesc;

        public Button buttonItem;

        /// <summary>
        /// 天赋点物品在背包中的物品表Id
        /// </summary>
        private const int TARGET_ITEM_ID = 3003001;

        public override void OnLoaded()
        {
            base.OnLoaded();
            //  - 关闭按钮 - 关闭面板
            buttonClose.onClick.AddListener(() => { HideSelf(); });

            // 监听: 天赋点累积-产出途径导致的天赋点数量变更
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Talent_PointSource_Update, OnSourceUpdate);
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);

            // 触发产出数据展示
            // - 理论上用户不会在本界面停留很久
            OnSourceUpdate();
        }

        /// <summary>
        /// 天赋点累积-产出途径导致的天赋点数量变更
        /// </summary>
        private void OnSourceUpdate()
        {
            // What the player holds of each source: its silver, and the talent point items in its bag.
            textSilverOwner.text = BaseManager<CurrencyManager>.Instance.GetCurrencyByType(ProtoMessage.Currency_Type.Silver).ToString();
            textItemCount.text = BaseManager<ItemBagPack>.Instance.GetItemNumber(TARGET_ITEM_ID).ToString();
        }

        /// <summary>
        /// 使用银两购买天赋点
        /// </summary>
        public void BuyPointBySilver()
        {
            // The enum value is cast to int because the request takes the raw payment type number.
            SkillTalentInfoManager.instance.RequestTalentPointBuy((int)Type.Silver);
        }

        /// <summary>
        /// 使用天赋点物品购买天赋点
        /// </summary>
        public void BuyPointByItem()
        {
            SkillTalentInfoManager.instance.RequestTalentPointBuy((int)Type.Item);
        }

        /// <summary>
        /// Values are the payment type numbers sent with the buy request.
        /// </summary>
        private enum Type
        {
            /// <summary>
            /// 使用银币
            /// </summary>
            Silver = 1,

            /// <summary>
            /// 使用物品
            /// </summary>
            Item = 2,
        }
    }
}
