/*
 * Represents one fashion series in a selectable list. UpdateItem stores the series, loads its icon
 * and shows the lock marker when the series is locked, returning false for null. When selected,
 * SelectSeries sorts the series' items and raises FashionSlot_OnSelect with the series.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UIFashionSeriesItem : MonoBehaviour
    {
        [HideInInspector]
        public Game.FashionSeries targetSeries;
        public Image imageIcon;
        public GameObject anchorLock;

        public bool UpdateItem(Game.FashionSeries series)
        {
            if (series == null)
            {
                return false;
            }

            targetSeries = series;
            Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(series.iconName, (Sprite sprite) =>
            {
                imageIcon.sprite = sprite;
            });
            bool showlock = series.isLock;
            anchorLock.gameObject.SetActive(showlock);

            return true;
        }
        public void SelectSeries(bool state)
        {
            if(state)
            {
                // 按星级排序
                targetSeries.itemList.Sort();

                Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.OnEvent(Game.GameEventEnum.FashionSlot_OnSelect, targetSeries);
            }
        }
        
    }
}
