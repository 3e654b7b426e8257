/*
 * Item cell that shows a goods definition's quality frame, icon and optional count, and wires a
 * select callback. The protocol overload resolves the model ID to a GoodsDef and delegates to the
 * GoodsDef overload. It then adds a quality-colored name and routes the child Button's click to
 * the same callback.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Resources;

namespace UI
{
    public class GoodsChildItem : MonoBehaviour
    {
        public Image imageQuality = null;
        public Image imageIcon = null;
        public Image imageBGNum = null;
        public Text textNum = null;
        public Text textName = null;

        public void UpdateUI(GoodsDef goodsDef, string num, System.Action action = null)
        {
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(Game.ItemBagPack.GetItemQualityRes(goodsDef.m_quality),
                                                                    (Sprite sprite) => { imageQuality.sprite = sprite; });
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(goodsDef.m_icon,
                                                                    (Sprite sprite) => { imageIcon.sprite = sprite; });
            // Counts that are empty, "0" or "1" are hidden along with their background, so "1"
            // shows only the icon while "12" is formatted and shown.
            bool bShowNum = !(string.IsNullOrEmpty(num) || num == "0" || num == "1");
            if(imageBGNum != null)
            {
                imageBGNum.gameObject.SetActive(bShowNum);
            }
            if(textNum != null)
            {
                textNum.text = bShowNum ? Helper.FormatCopper(num) : string.Empty;
            }
            // Old toggle listeners are cleared on every call, so a reused cell never fires an
            // earlier callback; the new one runs only when the toggle turns on.
            Toggle toggle = imageQuality.GetComponent<Toggle>();
            if (toggle != null)
            {
                toggle.onValueChanged.RemoveAllListeners();
            }
            if (toggle != null && action != null)
            {
                toggle.onValueChanged.AddListener((bool value) =>
                {
                    if (value)
                    {
                        action();
                    }
                });
            }
        }

        public void UpdateUI(ProtoMessage.ItemAttribute itemAttr, System.Action action)
        {
            GoodsDef goodsDef = SingleInstance<GoodsDefManager>.instance.GetDataByID(itemAttr.modelId);
            // An unknown model ID leaves sprites, count and toggle as they were, but the button
            // below is still rewired.
            if (goodsDef != null)
            {
                UpdateUI(goodsDef, itemAttr.count.ToString(), action);
            }

            if (textName != null && goodsDef != null)
            {
                string colorStr = Game.ItemBagPack.GetItemQualityColorStr(goodsDef.m_quality);
                // The name is wrapped in a rich-text color tag built from the quality's color
                // string.
                textName.text = string.Format("<color=#{0}>{1}</color>", colorStr, goodsDef.m_name);
            }          

            Button btn = GetComponentInChildren<Button>();
            if (btn != null)
            {
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(()=> 
                {
                    if (action != null)
                    {
                        action();
                    }
                });
            }
        }
    }
}
