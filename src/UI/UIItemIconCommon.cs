/*
 * Shows a goods icon from a config id: a quality frame, the icon sprite, a binding marker, and a
 * count shown only above 1. UpdateItem remembers the id so OnClickGood can later open a simple
 * tips panel for the same definition.
 */
using UnityEngine;
using UnityEngine.UI;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Game;
using UIFrameWork;
using Util.Resources;

namespace UI
{
    /// <summary>
    /// 通用物品图标
    /// </summary>
    public class UIItemIconCommon : MonoBehaviour
    {
        public Image imageQuality;
        public Image imageIcon;
        public Image imageBinding;
        public Text textNumber;

        private int goodid;


        /// <summary>
        /// 根据配置id更新，道具背包中我们有所有物品的信息
        /// </summary>
        /// <param name="configId"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        public bool UpdateItem(int configId, int number, int binding)
        {
            // For an unknown id it returns false and leaves the previous id and images untouched.
            GoodsDef defInfo = SingleInstance<GoodsDefManager>.instance.GetDataByID(configId);
            if (defInfo == null)
            {
                return false;
            }
            goodid = configId;

            // Sprites load asynchronously and are assigned in the callbacks when ready.
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(defInfo.m_quality), (Sprite sprite) =>
            {
                this.imageQuality.sprite = sprite;
            }, true);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(defInfo.m_icon, (Sprite sprite) =>
            {
                this.imageIcon.sprite = sprite;
            }, true);
            // Only a binding value of exactly 1 shows the marker.
            if (binding == 1)
                imageBinding.enabled = true;
            else
                imageBinding.enabled = false;
            // Counts of 0 or 1 hide the number, so a single item shows no "1".
            if (number <= 1)
            {
                textNumber.enabled = false;
            }
            else
            {
                textNumber.enabled = true;
                textNumber.text = number.ToString();
            }
            return true;
        }

        public void OnClickGood()
        {
            // Opens the tips panel only when the remembered id still resolves to a definition.
            GoodsDef defInfo = SingleInstance<GoodsDefManager>.instance.GetDataByID(goodid);
            if (defInfo != null)
            {
                UIManager.Instance.ShowUI("ui_item_simple_tips_panel", defInfo);
            }
        }

    }
}
