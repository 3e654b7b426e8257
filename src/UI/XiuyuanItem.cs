/*
 * Draws a LingYuan cell with a quality background, an icon and a count. A null LingYuan puts the
 * quality-1 sprite in both images and clears the count. Otherwise the sprites come from the
 * YuanDef's quality and icon fields. Sprites arrive through ResourceManager callbacks, so they
 * appear when loading completes rather than when UpdateUI returns.
 */
namespace UI
{
    using Game;
    using ProtoMessage;
    using UIFrameWork;
    using UnityEngine;
    using UnityEngine.UI;
    using Util;
    using Util.Resources;
    using Util.SingleInstance;

    public partial class XiuyuanItem : MonoBehaviour
    {
        /// <summary>
        /// 品阶背景图
        /// </summary>
        public Image imageQuality;

        /// <summary>
        /// 图标
        /// </summary>
        public Image imageIcon;

        /// <summary>
        /// 数量文本
        /// </summary>
        public Text textNum;

        public void UpdateUI(LingYuan lingYuan)
        {
            if (lingYuan == null)
            {
                // The empty cell reuses the quality-1 background for the icon too, so no item icon
                // is shown.
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(1), (Sprite _sprite) =>
                {
                    imageQuality.sprite = _sprite;
                });

                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(1), (Sprite _sprite) =>
                {
                    imageIcon.sprite = _sprite;
                });

                textNum.text = string.Empty;
            }
            else
            {
                YuanDef yuanDef = SingleInstance<YuanDefManager>.Instance.GetDataByID(lingYuan.modelId);
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(yuanDef.m_quality), (Sprite _sprite) =>
                {
                    imageQuality.sprite = _sprite;
                });

                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(yuanDef.m_icon, (Sprite _sprite) =>
                {
                    imageIcon.sprite = _sprite;
                });

                // A count of 0 is also left blank; 2 shows "2".
                if (lingYuan.num < 2)
                {
                    textNum.text = string.Empty;
                }
                else
                {//数量大于1才显示
                    textNum.text = lingYuan.num.ToString();
                }

            }
        }
    }
}
