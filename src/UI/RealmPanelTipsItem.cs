/*
 * Fills one reward row from a goods definition and a count string. The quality frame and icon
 * sprites load asynchronously, and the name is set at once.
 */
using Game;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class RealmPanelTipsItem : MonoBehaviour
    {
        public Image imageQuality;
        public Image imageIcon;
        public Text textNum;
        public Text textName;

        public void UpdateUI(GoodsDef goodsDef, string num)
        {
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goodsDef.m_quality), (sprite) =>
            {
                imageQuality.sprite = sprite;
            });

            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(goodsDef.m_icon, (sprite) =>
            {
                imageIcon.sprite = sprite;
            });
            textName.text = goodsDef.m_name;
            // The count is compared as text, so only exactly "0" hides it, while "5" shows as ×5.
            if (num == "0")
            {
                textNum.text = string.Empty;
            }
            else
            {
                textNum.text = "×" + num;
            }
        }
    }
}
