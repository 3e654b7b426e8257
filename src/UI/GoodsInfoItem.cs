/*
 * Item cell built from a goods ID: it shows the quality frame, icon, name and count. Clicking the
 * frame opens the simple item tip, unless the three-argument overload replaces that handler with
 * its own action.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Resources;

namespace UI
{
    public class GoodsInfoItem : MonoBehaviour
    {
        public Image imageQuality = null;
        public Image imageIcon = null;
        public Image imageBGNum = null;
        public Text textName = null;
        public Text textNum = null;

        protected GoodsDef goodsDef = null;

        public void UpdateUI(int goodsId, string num)
        {
            goodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(goodsId);
            // An unknown ID is logged and returns before anything is changed, leaving goodsDef
            // null so OnClickTips shows nothing.
            if (goodsDef == null)
            {
                Debug.Log("goodsId配置错误 " + goodsId);
                return;
            }
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(Game.ItemBagPack.GetItemQualityRes(goodsDef.m_quality),
                                                                    (Sprite sprite) => { imageQuality.sprite = sprite; });
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(goodsDef.m_icon,
                                                                    (Sprite sprite) => { imageIcon.sprite = sprite; });
            if (textName != null)
            {
                textName.text = goodsDef.m_name;
            }
            // Empty, "0" and "1" hide the count and its background; larger counts go through
            // FormatCopper.
            bool bShowNum = !(string.IsNullOrEmpty(num) || num == "0" || num == "1");
            if (imageBGNum != null)
            {
                imageBGNum.gameObject.SetActive(bShowNum);
            }
            if(textNum != null)
            {
                textNum.text = bShowNum ? Helper.FormatCopper(num) : string.Empty;
                // The count text is not a raycast target, so it does not catch clicks over the
                // cell.
                textNum.raycastTarget = false; 
            }
            UIEventListener.Get(imageQuality.gameObject).OnClick = OnClickTips;
        }

        public void UpdateUI(int goodsId, string num, System.Action<GameObject> action)
        {
            // The custom action is assigned after the base call and overwrites its OnClickTips
            // handler, even when the ID was unknown.
            UpdateUI(goodsId, num);
            UIEventListener.Get(imageQuality.gameObject).OnClick = action;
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
