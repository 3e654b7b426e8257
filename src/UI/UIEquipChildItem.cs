/*
 * Fills one equipment-slot cell for the slot index equipPosType. For an empty slot it shows the
 * placeholder image, a slot-name caption and the quality-1 frame. For a filled slot it shows the
 * item's icon, quality frame and quality color, and makes the frame's button open the tips panel
 * for that item. Both paths then show the item's intensify level. Both also rewire the cell's
 * Toggle so that switching it on passes the slot index and item to actionChange. Listeners are
 * cleared before being added, so repeated UpdateUI calls on a reused cell keep a single handler
 * each.
 */
using Game;
using System;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;

namespace UI
{
    public class UIEquipChildItem : MonoBehaviour
    {
        public UnityEngine.UI.Image imageQuality;
        public UnityEngine.UI.Image imageIcon;
        public UnityEngine.UI.Image imageDefault;
        public UnityEngine.UI.Image imageZhuangbei;
        public UnityEngine.UI.Text textName;
        public UnityEngine.UI.Text textAttr;
        public UnityEngine.UI.Image imageRedPoint;

        public void UpdateUI(int equipPosType, Item item, Action<int, Item> actionChange)
        {
            // Clearing first matters when a cell goes from filled to empty, since otherwise the
            // frame would still open the previous item's tips.
            imageQuality.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
            if (item==null)
            {
                imageDefault.gameObject.SetActive(true);
                imageIcon.gameObject.SetActive(false);
                imageZhuangbei.gameObject.SetActive(false);
                // equipPosType must be a valid index into both s_parts_name and s_parts_icon,
                // since the empty branch reads both.
                textName.text = StringMananger.instance.s_parts_name[equipPosType] + "(" + Helper.GetLanguage(50010251) + ")";
                textName.color = ItemBagPack.ParseColor("#000000AE");
                textAttr.text = string.Empty;

                // Sprites arrive through callbacks, so the images keep their old sprites until
                // each load completes.
                ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(1), (UnityEngine.Sprite _sprite) =>
                {
                    imageQuality.sprite = _sprite;
                });
                ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.s_parts_icon[equipPosType], (UnityEngine.Sprite _sprite) =>
                {
                    imageDefault.sprite = _sprite;
                });
            }
            else//打开装备详情
            {
                imageQuality.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
                {
                    // The item is stored as the bag's current selection before the panel opens,
                    // and it is also passed to ShowUI as an argument.
                    BaseManager<ItemBagPack>.Instance.curSelectItem = item;
                    UIManager.Instance.ShowUI("ui_equip_tips2_panel", 1, item);
                });
                imageDefault.gameObject.SetActive(false);
                imageIcon.gameObject.SetActive(true);
                imageZhuangbei.gameObject.SetActive(true);
                textName.text = StringMananger.instance.s_parts_name[equipPosType] + "·" + Helper.GetLanguage(50010252); ;
                textName.color = ItemBagPack.GetItemQualityColor(item.m_defInfo.m_quality);
                ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(item.m_defInfo.m_quality), (UnityEngine.Sprite _sprite) =>
                {
                    imageQuality.sprite = _sprite;
                });
                ResourceManager.Instance.LoadSpriteAsset(item.m_defInfo.m_icon, (UnityEngine.Sprite _sprite) =>
                {
                    imageIcon.sprite = _sprite;
                });
            }
            // This runs after both branches, so for an empty slot GetIntensifyLevel is called with
            // a null item. A nonzero level such as 5 shows as the label text followed by "+5", and
            // zero leaves the text empty.
            int firstAttrValue =EquipIntensifyManager.Instance.GetIntensifyLevel( item);
            textAttr.color = EquipIntensifyManager.GetIntensifyLevelColor(firstAttrValue);
            if (firstAttrValue!=0)
            {
                textAttr.text = Helper.GetLanguage(60000022) + "+" + firstAttrValue;
            }
            else
            {
                textAttr.text = string.Empty;
            }
            // Only a change to on invokes actionChange, so turning the toggle off reports nothing.
            GetComponent<Toggle>().onValueChanged.RemoveAllListeners();
            GetComponent<Toggle>().onValueChanged.AddListener((value) => {
                if (value)
                {
                    actionChange.Invoke(equipPosType, item);
                }
            });

        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
