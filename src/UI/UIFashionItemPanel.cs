/*
 * Shows a fashion series' name and icon. The name comes from the first timer of its first item, so
 * both lists must be non-empty, and the sprite is set when the load calls back.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UIFashionItemPanel : MonoBehaviour
    {
        public Text textName;
        public Toggle toggle;
        public Image imageIcon;

        public void UpdateUI(Game.FashionSeries fashionSeries)
        {
            textName.text = fashionSeries.itemList[0].fashionTimerList[0].itemName;
            Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(fashionSeries.iconName, (Sprite sprite) =>
            {
                imageIcon.sprite = sprite;
            });
        }
    }
}
