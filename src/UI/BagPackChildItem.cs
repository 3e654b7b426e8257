/*
 * Fills one bag cell from an item in the temporary bag, or resets it when given ID 0. Sprites are
 * set through load callbacks, and the Toggle on the quality image is enabled only for a real item.
 */
namespace UI
{
    using UnityEngine;
    using UnityEngine.UI;
    
    public class BagPackChildItem : MonoBehaviour
    {
        public Image imageQuality = null;
        public Image imageIcon = null;
        public Text textNum = null;

        private void Start()
        {

        }

        /// <summary>
        /// itemId 0 means an empty slot; any other ID is looked up in Bag_Temp and must exist
        /// there, since item is used without a null check.
        /// </summary>
        public void UpdateUI(long itemId)
        {
            if (itemId != 0)
            {
                Game.Item item = Util.BaseManager<Game.ItemBagPack>.Instance.GetItemById(ProtoMessage.Bag_Type.Bag_Temp, itemId);

                Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(
                Game.ItemBagPack.GetItemQualityRes(item.m_defInfo.m_quality),
                (Sprite sprite) => { imageQuality.sprite = sprite; });

                Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(
                    item.m_defInfo.m_icon,
                    (Sprite sprite) => { imageIcon.sprite = sprite; });

                textNum.text = item.number.ToString();

                imageQuality.GetComponent<Toggle>().interactable = true;
            }
            else
            {
                // An empty slot disables the toggle, loads the quality-0 sprite into both the
                // frame and the icon, and clears the count.
                imageQuality.GetComponent<Toggle>().interactable = false;

                Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(
                    Game.ItemBagPack.GetItemQualityRes(0),
                    (Sprite sprite) => { imageQuality.sprite = sprite; });

                Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(
                    Game.ItemBagPack.GetItemQualityRes(0),
                    (Sprite sprite) => { imageIcon.sprite = sprite; });

                textNum.text = string.Empty;
            }
        }
    }
}
