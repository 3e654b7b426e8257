/*
 * Shows one input slot in the compound view. An item id of 0 draws an empty slot with the add
 * marker and a placeholder name. Any other id draws that item's quality frame, icon and name from
 * the goods table. The quality frame's button is rebound on every call so that it runs the
 * supplied action.
 */
using UnityEngine;
using UnityEngine.UI;
using Util.Resources;
using Util;
using UIFrameWork;
using Game;
using ProtoMessage;

namespace UI
{
    public class UICompoundAddItem : MonoBehaviour
    {
        public Image imageQuality;
        public Image imageIcon;
        public Text textCount;
        public Text textName;
        public GameObject imageAdd;
        public GameObject effect;

        public void UpdateUI(int itemId, System.Action action)
        {
            effect.gameObject.SetActive(false);
            if (itemId == 0)
            {
                imageAdd.gameObject.SetActive(true);
                // The empty slot uses the quality-1 frame sprite for both the frame image and the
                // icon image.
                Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(1), delegate (Sprite _sprite)
                {
                    imageQuality.sprite = _sprite;
                }, false);
                Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(1), delegate (Sprite _sprite)
                {
                    imageIcon.sprite = _sprite;
                }, false);
                textName.text = Helper.GetLanguage(50010235);
            }
            else
            {
                // The lookup result is used directly, so a non-zero itemId must exist in the goods
                // table.
                GoodsDef goodsDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.Instance.GetDataByID(itemId);
                imageAdd.gameObject.SetActive(false);
                Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goodsDef.m_quality), delegate (Sprite _sprite)
                {
                    imageQuality.sprite = _sprite;
                }, false);
                Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(goodsDef.m_icon, delegate (Sprite _sprite)
                {
                    imageIcon.sprite = _sprite;
                }, false);
                textName.text = goodsDef.m_name;
            }
            // Clearing the listeners first leaves exactly one handler after repeated UpdateUI
            // calls; a null action makes the click do nothing.
            imageQuality.GetComponent<Button>().onClick.RemoveAllListeners();
            imageQuality.GetComponent<Button>().onClick.AddListener(() =>
            {
                action?.Invoke();
            });
        }
    }
}
