/*
 * Shows one five-spirit stone slot as a quality frame and an icon button. UpdateUI finds the
 * stone's definition by modelId, loads its quality frame and icon, and sets a click handler that
 * opens the five-element tips panel at the frame's position for that stone. ResetUI loads the
 * quality 0 sprite into both images and removes the click handler.
 */
using UnityEngine;
using UnityEngine.UI;
using ProtoMessage;
using Util.Resources;
using Util;

namespace UI
{
    public class UIFiveSpiritChildItem : MonoBehaviour
    {

        public Image imageQuality;
        public Image imageIcon;

        void Start()
        {
            // Replaces any icon set in the inspector with the Image on the child named Image.
            imageIcon = transform.Find("Image").GetComponent<Image>();
        }
        public void ResetUI()
        {

            Util.SingleInstance.SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(Game.ItemBagPack.GetItemQualityRes(0), (Sprite sprite) =>
            {
                imageQuality.sprite = sprite;
            });
            Util.SingleInstance.SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(Game.ItemBagPack.GetItemQualityRes(0), (Sprite sprite) =>
            {
                imageIcon.sprite = sprite;
            });
            this.GetComponent<Button>().onClick.RemoveAllListeners();
        }
        public void UpdateUI(FiveSpirit fiveSpirit)
        {
            Five_spirit_stoneDef spirit = Util.SingleInstance.SingleInstance<Five_spirit_stoneDefManager>.Instance.GetDataByID(fiveSpirit.modelId);
            Util.SingleInstance.SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(Game.ItemBagPack.GetItemQualityRes(spirit.m_quality), (Sprite sprite) =>
            {
                imageQuality.sprite = sprite;
            });
            Util.SingleInstance.SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(spirit.m_icon, (Sprite sprite) =>
{
    imageIcon.sprite = sprite;
});
            // Listeners are cleared first, so repeated UpdateUI calls leave only the handler for
            // the latest stone.
            this.GetComponent<Button>().onClick.RemoveAllListeners();
            this.GetComponent<Button>().onClick.AddListener(() =>
            {
                UIFrameWork.UIManager.Instance.ShowUI("ui_fiveelement_tips_panel",0, imageQuality.GetComponent<RectTransform>().position,fiveSpirit);
            });
        }

        void Update()
        {

        }
    }
}
