/*
 * Shows one guild auction slot and reports when it is picked. UpdateItem fills the icon, quality
 * frame, binding mark and count from an auction item, and SetImageEnable shows or hides all of
 * these visuals. OnToggleSelect and OnClickGood react to input using the ids stored by UpdateItem.
 * Selection reads the item again from GuildInfoManager's current auction list rather than from the
 * message that filled the slot.
 */
using Game;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UIFrameWork;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class UIGuildAuctionItem : MonoBehaviour
    {
        long targetItemId = 0;

        public Image imageIcon;
        public Image imageQuality;
        public Text textNumber;
        public Image imageBinding;

        /// <summary>
        /// Only SetImageEnable changes this flag, so OnClickGood opens tips only after
        /// SetImageEnable(true) has run.
        /// </summary>
        bool goodState = false;
        int defId = 0;
        public bool UpdateItem(ProtoMessage.GuildAuctionItem item)
        {
            // A null item is an empty slot: its visuals are hidden and the call still reports
            // success.
            if(item == null)
            {
                SetImageEnable(false);
                return true;
            }
            targetItemId = item.item.id;
            defId = item.item.modelId; 
            GoodsDef def = GoodsDefManager.instance.GetDataByID(defId);
            // The ids are already stored when this lookup fails, and false is returned with the
            // slot's visuals unchanged.
            if (def == null)
            {
                return false;
            }

            ResourceManager.instance.LoadSpriteAsset(def.m_icon,
                       delegate(Sprite sprite)
                       {
                           imageIcon.sprite = sprite;
                       }
           );

            ResourceManager.instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(def.m_quality),
               delegate (Sprite sprite)
               {
                   imageQuality.sprite = sprite;
               }
           );

            // The binding mark shows when the item is bound.
            imageBinding.enabled = item.item.bind;
            // Counts of 1 or less show no number.
            if (item.item.count <= 1)
            {
                textNumber.text = string.Empty;
            }
            else
            {
                textNumber.text = item.item.count.ToString();
            }
            return true;
        }

        public void SetImageEnable(bool state)
        {
            imageIcon.enabled = state;
            imageQuality.enabled = state;
            imageBinding.enabled = state;
            textNumber.enabled = state;
            goodState = state;
        }

        public void OnToggleSelect(bool state)
        {
            // Only turning the toggle on has an effect; if the stored id is no longer in the
            // auction list, nothing is selected and no event fires.
            if(state == true)
            {
                Dictionary<long, ProtoMessage.GuildAuctionItem> dic = GuildInfoManager.instance.GetAuctionItemList();
                ProtoMessage.GuildAuctionItem item;
                if (dic.TryGetValue(targetItemId, out item))
                {
                    GuildInfoManager.instance.SetAuctionItemSelect(item);
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Guild_Auction_Item_Select);
                }
            }
        }


        public void OnClickGood()
        {
            if (goodState)
            {
                GoodsDef def = GoodsDefManager.instance.GetDataByID(defId);
                if (def != null)
                {
                    UIManager.Instance.ShowUI("ui_item_simple_tips_panel", def);
                }
            }
        }
    }
}
