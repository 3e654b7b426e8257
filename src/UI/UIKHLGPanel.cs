/*
 * Shows the first KHLG operate activity from VipManager. Its value goes into textCount. Each
 * prebuilt row under items is paired with the detail at the same index, showing a recharge label
 * and filling the row's UIKHLGItemPanel slots with that detail's item limits. Clicking a slot
 * opens ui_khlg_panel_tips with the item limit and its detail. The currency panel stays open while
 * this is shown, and a KHLG activity update event redraws the list.
 */
using Game;
using ProtoBuf;
using ProtoMessage;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util.Network;
using Util.SingleInstance;

namespace UI
{
    public class UIKHLGPanel : UIBase
    {
        public Text textCount;
        public Transform items;

        /// <summary>
        /// Rows under items, cached once in child order. Row i is paired with activityList[i], so
        /// the detail list needs at least as many entries as there are rows.
        /// </summary>
        List<Transform> itemObjs;
        public override void OnLoaded()
        {
            base.OnLoaded();
            itemObjs = new List<Transform>();
            for (int i = 0; i < items.childCount; i++)
            {
                 itemObjs.Add(items.GetChild(i));
            }
        }

        void OnHideEffec(bool isHide)
        {
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            UIManager.Instance.ShowUI("ui_currency_panel");
            // Both subscriptions are removed in OnHide with the same handlers.
            SingleInstance<GameEventManager>.instance.AddEvent<bool>(GameEventEnum.KHLG_EFFECT_HIDE,OnHideEffec);
            SingleInstance<GameEventManager>.instance.AddEvent<ProtoMessage.OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnActivity);
            UpdateUI();
        }

        void UpdateUI()
        {
            var allList = Util.BaseManager<VipManager>.Instance.GetOperateActivityList((int)MainActivityType.KHLG);
            // With no KHLG activity the panel is left as it was. Otherwise only the first activity
            // is shown.
            if (allList.Count > 0)
            {
                var activityList = allList[0].activityList;
                textCount.text = allList[0].value;
                for (int i = 0; i < itemObjs.Count; i++)
                {
                    var activityDetail = activityList[i];
                    // The row label is a localized format string filled with the detail's
                    // recharge_ingot.
                    itemObjs[i].Find("Label").GetComponent<Text>().text = string.Format(Util.Helper.GetLanguage(60001281), activityList[i].recharge_ingot);
                    var hor = itemObjs[i].Find("HorLayout").GetComponent<HorizontalLayoutGroup>();
                    var items = hor.GetComponentsInChildren<UIKHLGItemPanel>();
                    // Advances only for entries kept by the job filter. Slots past the last kept
                    // entry are not touched by this loop.
                    int slot = 0;
                    for (int j = 0; j < activityDetail.itemLimitList.Count; j++)
                    {
                        var itemLimit = activityDetail.itemLimitList[j];
                        //过滤非当前职业装备
                        if (itemLimit.job != 0 && itemLimit.job != (int)MainCharacterBase.instance.mInfo.m_career)
                            continue;
                        // Matching entries fill the slots in order, so there must be at least
                        // as many slots as matching entries.
                        items[slot++].UpdateUIKHLG(itemLimit.modelId, itemLimit.num.ToString(),
                            (obj)=> {
                                // itemLimit and activityDetail are declared inside the loops, so
                                // each click handler captures its own entry and detail.
                                UIManager.Instance.ShowUI("ui_khlg_panel_tips", itemLimit, activityDetail);
                            });
                    }
                }
            }    
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            UIManager.Instance.HideUI("ui_currency_panel");
            SingleInstance<GameEventManager>.instance.RemoveEvent<bool>(GameEventEnum.KHLG_EFFECT_HIDE,OnHideEffec);
            SingleInstance<GameEventManager>.instance.RemoveEvent<ProtoMessage.OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnActivity);
        }

        void OnActivity(ProtoMessage.OperateActivity operateActivity)
        {
            if (operateActivity.mainType != (int)MainActivityType.KHLG)
                return;
            UpdateUI();
        }

        public void GoRecharge()
        {
            HideSelf();
            // Closes this panel and opens the VIP panel with argument 0.
            UIManager.Instance.ShowUI("ui_vip_panel", 0);
        }
    }
}
