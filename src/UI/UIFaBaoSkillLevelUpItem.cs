/*
 * Shows one cost entry for a skill upgrade or unlock. Given a goods definition and a required
 * count, it reads the owned count from the bag and colours that count red when it falls short. It
 * shows the Add marker only when the count is short, and loads the item icon and the quality
 * frame. Clicking the entry opens the simple item tips when the requirement is met, or the
 * get-ways panel with the item id when it is not.
 */
using UI;
using UnityEngine;
using Util;
using Util.SingleInstance;
using Util.Resources;
using UnityEngine.UI;
using UIFrameWork;
using Game;

namespace UI
{
    public class UIFaBaoSkillLevelUpItem : MonoBehaviour
    {
        Image mIcon;
        Image mAdd;
        Image mQuality;
        Text mNum;
        /// <summary>
        /// Set by UpdateItem from the owned-versus-needed comparison; decides which panel
        /// OnClickAdd opens.
        /// </summary>
        bool bEnough;
        GoodsDef mDef;
        bool bInit = false;
        void Init()
        {
            mIcon = UITools.RecursionSearch(transform, "Image").GetComponent<Image>();
            mAdd = UITools.RecursionSearch(transform, "Add").GetComponent<Image>();
            mNum = UITools.RecursionSearch(transform, "Text").GetComponent<Text>();
            // The quality frame is the Image on this object itself, not on a child.
            mQuality = transform.GetComponent<Image>();
        }

        public void UpdateItem(GoodsDef def, int need)
        {
            if (!bInit)
            {
                Init();
            }
            bInit = true;
            mDef = def;
            int num = BaseManager<ItemBagPack>.instance.GetItemNumber(def.m_id, ProtoMessage.Bag_Type.Bag);
            if (num >= need)
            {
                bEnough = true;
            }
            else
            {
                bEnough = false;
            }

            // Owning 3 of a required 5 gives a red "3" and a white "/5" with Add shown; owning 5
            // or more turns both parts white and hides Add.
            if (num >= need)
            {
                mNum.text = string.Format("<color=#FFFFFFFF>{0}</color><color=#FFFFFFFF>/{1}</color>", num, need);
                mAdd.gameObject.SetActive(false);
            }
            else
            {
                mNum.text = string.Format("<color=#FF0000FF>{0}</color><color=#FFFFFFFF>/{1}</color>", num, need);
                mAdd.gameObject.SetActive(true);
            }

            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(def.m_icon, (sprite) =>
            {
                mIcon.sprite = sprite;
            }, true);

            // The quality frame sprite is resolved from the def's quality through ItemBagPack and,
            // like the icon, is assigned when its load completes.
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(def.m_quality), (sprite) =>
            {
                mQuality.sprite = sprite;
            }, true);
        }

        public void OnClickAdd()
        {
            // Owning enough opens the item tips; being short opens the get-ways panel keyed by the
            // goods id.
            if (bEnough)
            {
                if (mDef != null)
                {
                    UIManager.Instance.ShowUI("ui_item_simple_tips_panel", mDef);
                }
            }
            else
            {
                UIManager.Instance.ShowUI("ui_get_ways_panel", mDef.m_id);
            }
        }
    }
}
