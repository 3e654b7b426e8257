/*
 * Binds one colour swatch to a fashion item. UpdateItem copies the item's standby colour and lock
 * state into the images and keeps the item, returning false for null. When the swatch turns on,
 * SelectSeries logs the config id and raises FashionItem_OnSelect with the item.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UIFashionColorItem : MonoBehaviour
    {
        public Game.FashionItem targetItem;
        public Image imageColorItem;
        public Image imageLock;

        public bool UpdateItem(Game.FashionItem item)
        {
            if (item == null)
            {
                return false;
            }

            targetItem = item;
            imageColorItem.color = item.colorStandby;
            imageLock.enabled = item.IsLock;

            return true;
        }
        public void SelectSeries(bool state)
        {
            if(state)
            {
                if (targetItem != null)
                {
                    Util.DebugTools.DebugHelper.Log("时装颜色的ModeId" + targetItem.ConfigIdStr, Util.DebugTools.DebugTypeEnum.Base);
                }
                Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.OnEvent(Game.GameEventEnum.FashionItem_OnSelect, targetItem);
            }
        }
    }
}
