/*
 * Tips popup for one KHLG item limit. PreShow takes the ItemLimit and its OperateActivityDetail
 * from the arguments, raises KHLG_EFFECT_HIDE with true, and fills the fields. These are the item
 * slot, recharge requirement, price, original price with a strike line, per-player and per-server
 * purchase counts, and discount scale. CloseUI raises the event with false before hiding. While
 * shown, KHLG update events replace the held pair with the matching entries from the update and
 * redraw. OnBuy sends a KuangHuanDaLeGouBuyRequest only when the detail's status allows buying.
 */
using Game;
using ProtoBuf;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util.Network;
using Util.SingleInstance;

namespace UI
{
    public class UIKHLGTipsPanel : UIBase
    {
        public UIKHLGItemPanel UikhlgItem;
        public Text textNeed;
        public Text textPriceOrigin;
        public Image priceOriginLine;
        public Text textPrice;
        public Text textSingle;
        public Text textServer;
        public Text textScale;
        ItemLimit itemLimit;
        OperateActivityDetail activityDetail;
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // Paired with the false raised in CloseUI. Closing by another route does not raise the
            // false event.
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.KHLG_EFFECT_HIDE, true);
            // Direct casts: a wrong argument type throws InvalidCastException here, before any
            // field is drawn.
            itemLimit = (ProtoMessage.ItemLimit)_args[0];
            activityDetail = (OperateActivityDetail)_args[1];
            UpdateUI();
        }

        public void CloseUI()
        {
            SingleInstance<GameEventManager>.instance.OnEvent<bool>(GameEventEnum.KHLG_EFFECT_HIDE, false);
            HideSelf();
        }

        void UpdateUI()
        {
            // Passing null as the callback leaves the slot with no click action.
            UikhlgItem.UpdateUIKHLG(itemLimit.modelId, itemLimit.num.ToString(),null);
            textNeed.text = activityDetail.recharge_ingot.ToString() + Util.Helper.GetLanguage(50010479);

            // consume is comma-separated, and its second field is shown as the price. For example,
            // "x,120" displays "120". A value with no comma throws IndexOutOfRangeException.
            textPrice.text = itemLimit.consume.Split(',')[1];

            // Shown as purchased/limit. For example, 1 bought out of 3 shows "1/3". The server
            // line follows the same pattern.
            textSingle.text = itemLimit.playerPurchased + "/" + itemLimit.playerLimit;
            textServer.text = itemLimit.serverSold + "/" + itemLimit.serverLimit;

            textPriceOrigin.text = itemLimit.originalPrice;
            // The "0.#" format keeps at most one decimal and drops a trailing zero, so 8.5 shows
            // "8.5" and 8.0 shows "8".
            textScale.text = string.Format(Util.Helper.GetLanguage(60001262),  itemLimit.scale.ToString("0.#"));

            // The strike line is resized to the text's preferred width, so it spans exactly the
            // original price.
            var size = priceOriginLine.rectTransform.sizeDelta;
            size.x = textPriceOrigin.preferredWidth;
            priceOriginLine.rectTransform.sizeDelta = size;
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            SingleInstance<GameEventManager>.instance.AddEvent<ProtoMessage.OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnActivity);
        }
        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            SingleInstance<GameEventManager>.instance.RemoveEvent<ProtoMessage.OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnActivity);
        }
        void OnActivity(ProtoMessage.OperateActivity operateActivity)
        {
            // Ignores other main types, and also any update arriving before PreShow has set the
            // pair.
            if (operateActivity.mainType != (int)MainActivityType.KHLG || activityDetail == null || itemLimit == null)
                return;
            foreach (var activity in operateActivity.activityList)
            {
                if (activity.modelID == activityDetail.modelID)
                {
                    foreach (var item in activity.itemLimitList)
                    {
                        if (item.modelId == itemLimit.modelId)
                        {
                            // Replaces the held detail and item limit with the updated objects,
                            // then redraws. The break only ends the inner loop, and later details
                            // are still scanned.
                            activityDetail = activity;
                            itemLimit = item;
                            UpdateUI();
                            break;
                        }
                    }
                }
            }
        }

        public void OnBuy()
        {
            if (activityDetail == null || itemLimit == null)
                return;
            // Buying is allowed only when status equals ActivityTypeROTATE_B. Otherwise a floating
            // tip shows the recharge requirement, using the same text key as the list rows.
            if (activityDetail.status != (int)BuyLimitActivityType.ActivityTypeROTATE_B)
            {
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, string.Format(Util.Helper.GetLanguage(60001281), activityDetail.recharge_ingot));
                return;
            }

            // The request names the activity by its modelID and the item by its modelId. No local
            // counts change here.
            var req = new KuangHuanDaLeGouBuyRequest();
            req.modelId = activityDetail.modelID;
            req.itemModelId = itemLimit.modelId;
            SingleInstance<TCPConnection>.instance.Send(req.msgID, req);
        }
    }
}
