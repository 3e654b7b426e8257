/*
 * Shows a confirmation tip for spending a configured item, either to reset talents (type 1) or to
 * buy talent points (type 2). PreShow reads the item id and required amount from a global config
 * entry and sets the titles. UpdateView then fills the icons and calls OnItemUpdate to show the
 * held/required count. While the panel is shown, backpack update events rerun OnItemUpdate so the
 * count stays current. Confirm sends either a reset request or a use-item request for the required
 * amount, then hides the panel.
 */
using System;
using Game;
using ProtoBuf;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Network;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    /// <summary>
    ///     重生重置提示界面
    /// </summary>
    public class UISKillTalentTipsPanel : UIBase
    {
        public Text tipsTitle;

        public Text textTitle;

        public Text textCount;

        public GameObject imageAdd;

        public Image imageQuality;

        public Image imageIcon;

        /// <summary>
        /// Amount of itemId the player holds, refreshed by OnItemUpdate; OnClickConfirm reads it,
        /// so it is current only after UpdateView has run.
        /// </summary>
        private long num;

        // 1:重生
        // 2:天赋点购买
        private int type = (int) Type.Reset;

        private int itemId;

        /// <summary>
        /// Amount needed, taken from the second comma-separated config field; it stays 0 if that
        /// field does not parse.
        /// </summary>
        private int itemUseNum;

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            GameEventManager.Instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, OnItemUpdate);
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            GameEventManager.Instance.RemoveEvent(GameEventEnum.BackPackUI_UpdateItem, OnItemUpdate);
        }

        private void OnItemUpdate()
        {
            // Currency-type items are counted from the currency store, and all others from the
            // main bag.
            if (CurrencyManager.instance.IsExist(itemId))
            {
                num = CurrencyManager.instance.GetCurrencyByType(itemId);
            }
            else
            {
                num = ItemBagPack.instance.GetItemNumber(itemId, Bag_Type.Bag);
            }

            textCount.text = string.Concat(num ,"/",itemUseNum);
            // The add button appears only when the player is short; for example, holding 2 of 5
            // shows "2/5" with the button visible.
            imageAdd.SetActive(num < itemUseNum);
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            string[] itemInfo = null;
            string tips = string.Empty;
            // _args[0] must be a boxed int of 1 or 2; any other value leaves itemInfo null, and
            // the panel hides below.
            type = (int) _args[0];
            if (type == (int) Type.Reset)
            {
                itemInfo = GlobalDefManager.Instance.GetDataByID(39).m_value.Split(',');
                tips = Helper.GetLanguage(50010111);
                tipsTitle.text = Helper.GetLanguage(50010112);
            }
            else if (type == (int) Type.Talent)
            {
                itemInfo = GlobalDefManager.Instance.GetDataByID(159).m_value.Split(',');
                tips = Helper.GetLanguage(50010113);
                tipsTitle.text = Helper.GetLanguage(50010114);
            }

            // Config values are expected as "itemId,count"; a value without a comma gives one part
            // and hides the panel.
            if (itemInfo == null || itemInfo.Length < 2)
            {
                HideSelf();
                return;
            }

            int.TryParse(itemInfo[0], out itemId);
            int.TryParse(itemInfo[1], out itemUseNum);
            UpdateView(tips);
        }

        private void UpdateView(string tips)
        {
            textTitle.text = tips + itemUseNum + Helper.GetLanguage(50020030);

            // An unknown item id is logged and returns before the icons and count are set, so the
            // count text keeps its previous content.
            var vo = GoodsDefManager.Instance.GetDataByID(itemId);
            if (vo == null)
            {
                Debug.Log("itemId " + itemId +"不存在");
                return;
            }
            imageAdd.GetComponent<GetWay>().itemID = itemId;
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(vo.m_quality),
                sprite => { imageQuality.sprite = sprite; });
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(vo.m_icon,
                sprite => { imageIcon.sprite = sprite; });
            // Fills num and the count text right away instead of waiting for a backpack event.
            OnItemUpdate();
        }

        public void OnClickClose()
        {
            HideSelf();
        }

        public void OnClickConfirm()
        {
            // With none held, a tip is shown and the panel stays open; otherwise a request is sent
            // and the panel hides.
            if (num < 1)
            {
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010115));
            }
            else
            {
                if (type == (int) Type.Reset)
                {
                    ReqTalentResetMessage message = new ReqTalentResetMessage();
                    SingleInstance<TCPConnection>.instance.Send(MID.ReqTalentReset, message);
                }
                else if (type == (int) Type.Talent)
                {
                    // The use request needs a concrete bag item instance, so the first stack with
                    // this definition id is looked up.
                    Item item = ItemBagPack.instance.GetFirstItemByDefId(itemId, Bag_Type.Bag);
                    if (item != null)
                    {
                        BackPackUseRequest msg = new BackPackUseRequest();
                        msg.itemModelId = item.ID;
                        msg.amount = itemUseNum;
                        SingleInstance<TCPConnection>.Instance.Send(206008, msg);
                    }
                    else
                    {
                        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips,
                            Helper.GetLanguage(50010115));
                    }
                }
                // Hides after sending, and also in the talent branch when no bag item was found.
                HideSelf();
            }
        }

        // - 天赋
        private enum Type : int
        {
            Reset = 1,
            Talent = 2
        }
    }
}
