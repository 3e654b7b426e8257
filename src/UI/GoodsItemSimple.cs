/*
 * Minimal item cell: a goods ID sets the frame and icon sprites and the raw count text, and
 * clicking the frame opens the simple item tip.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Resources;

namespace UI
{
    public class GoodsItemSimple : MonoBehaviour
    {
        public Image imageQuality = null;
        public Image imageIcon = null;
        public Text textNum = null;
        GoodsDef goodsDef = null;

        public void UpdateUI(int goodsId, string num)
        {
            goodsDef = SingleInstance<GoodsDefManager>.instance.GetDataByID(goodsId);
            // An unknown ID returns early, leaving the cell as it was and goodsDef null.
            if (goodsDef == null)
            {
                return;
            }
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(Game.ItemBagPack.GetItemQualityRes(goodsDef.m_quality),
                                                        (Sprite sprite) => { imageQuality.sprite = sprite; });
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(goodsDef.m_icon,
                                                        (Sprite sprite) => { imageIcon.sprite = sprite; });
            if (textNum != null)
            {
                // The count is shown as given: unformatted, and even when it is "0" or "1".
                textNum.text = num;
            }
            UIEventListener.Get(imageQuality.gameObject).OnClick = OnClickTips;
        }

        void OnClickTips(GameObject obj)
        {
            if (goodsDef != null)
            {
                UIItemSimpleTips.Show(goodsDef.m_id);
            }
        }
    }
}
