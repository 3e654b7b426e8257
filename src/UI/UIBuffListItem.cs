/*
 * Draws one icon in the compact buff strip. Each overload fills the icon and stack count from a
 * different source. The BuffAttribute overload is the only one that can return false, which tells
 * the list to drop the icon.
 */
using Game;
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;

namespace UI
{
    public class UIBuffListItem : MonoBehaviour
    {
        [HideInInspector]
        public bool willRemoved;

        public Image buffIcon;
        public Text textNumber;

        public int buffShowType = 0;

        /// <summary>
        /// For type 0, a missing definition still keeps the icon, with no sprite loaded, while an
        /// expired timed buff is rejected. Other types just clear the count.
        /// </summary>
        public bool UpdateItem(BuffAttribute buff)
        {
            if (buffShowType == 0)
            {
                BuffDef buffDef = BuffDefManager.instance.GetDataByID(buff.modelId);
                if (buffDef != null)
                {
                    int remain = (int)((buff.remain - Util.TimeHelper.UnixTimeMSec()) * 0.001f);
                    if (buffDef.m_time != -1 && remain < 0)
                    {
                        return false;
                    }

                    ResourceManager.instance.LoadSpriteAsset(buffDef.m_icon, (Sprite sprite) =>
                    {
                        // Unity's bool check on buffIcon skips the assignment if the Image was
                        // destroyed before the async load finished, or if no sprite came back.
                        if (buffIcon && sprite)
                        {
                            buffIcon.sprite = sprite;
                        }
                    });
                }

                if (buff.overlay <= 1)
                {
                    textNumber.text = string.Empty;
                }
                else
                {
                    textNumber.text = buff.overlay.ToString();
                }
            }
            else
            {
                textNumber.text = string.Empty;
            }

            return true;
        }

        public bool UpdateItem()
        {
            textNumber.text = string.Empty;
            return true;
        }

        /// <summary>
        /// Loads the quality frame into this GameObject's own Image and the item icon into
        /// buffIcon; the response must not be null.
        /// </summary>
        public bool UpdateItem(JuLingPillTimeResponse juLingPillTimeResponse)
        {
            GoodsDef item = GoodsDefManager.GetInstance().GetDataByID(juLingPillTimeResponse.modelId);
            if (item != null)
            {
                Image imageQuality = GetComponent<Image>();
                ResourceManager.instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(item.m_quality), (Sprite sprite) =>
                {
                    imageQuality.sprite = sprite;
                });
                ResourceManager.instance.LoadSpriteAsset(item.m_icon, (Sprite sprite) =>
                {
                    buffIcon.sprite = sprite;
                });
            }
            return true;
        }

        /// <summary>
        /// Returns true without changing anything.
        /// </summary>
        public bool UpdateItem(OpenPrivilegeTimeResponse openPrivilegeTimeResponse)
        {
            return true;
        }

        /// <summary>
        /// Loads the sprite named by the realm definition's m_buffName; an unknown id changes
        /// nothing.
        /// </summary>
        public bool UpdateItem(int realmId)
        {
            BoundaryDef item = BoundaryDefManager.instance.GetDataByID(realmId);
            if (item != null)
            {
                ResourceManager.instance.LoadSpriteAsset(item.m_buffName, (Sprite sprite) =>
                {
                    buffIcon.sprite = sprite;
                });
            }
            return true;
        }
    }
}
