/*
 * Fills one reward cell from a goods id: it loads the quality frame and icon sprites
 * asynchronously, toggles the imageLingqu marker, formats the count, and stores the id so that
 * clicking the frame opens the item tip for it.
 */
using Game;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util.Resources;

namespace UI
{
    public class UIFirstChargeGoodItem:MonoBehaviour
    {
        public Image imageQuality;
        public Image imageIcon;
        public Text  textCount;
        public Image imageLingqu;

        private int itemId;
        
        public void UpdateUI(int itemId,string num,bool isLingqu)
        {
            this.itemId = itemId;
            imageLingqu.gameObject.SetActive(isLingqu);
            var goodDef = GoodsDefManager.Instance.GetDataByID(itemId);
            
            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goodDef.m_quality), delegate(Sprite _sprite) { imageQuality.sprite = _sprite; },false);
            ResourceManager.Instance.LoadSpriteAsset(goodDef.m_icon, delegate(Sprite _sprite) { imageIcon.sprite = _sprite; },false);

            // A count of "1" or "0" leaves the label blank, so only larger amounts go through the
            // copper formatter and are shown.
            if (num == "1" || num == "0")
            {
                textCount.text = string.Empty;
            }
            else
            {
                textCount.text = Util.Helper.FormatCopper(num);    
            }
            UIEventListener.Get(imageQuality.gameObject).OnClick = OnClickTips;
        }

        private void OnClickTips(GameObject obj)
        {
            UIItemSimpleTips.Show(itemId);
        }
    }
}
