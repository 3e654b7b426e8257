/*
 * Fills one reward slot from a RewardItem: a quantity label, a name tinted by quality, and icon
 * and quality-background sprites that load asynchronously. UpdateInfo is the only entry point, and
 * it also wires a click handler that opens an item tips panel for the item's goods definition.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace Game
{
    public class UIItemCircle : MonoBehaviour
    {
        [SerializeField]
        Image m_back;

        [SerializeField]
        Image m_itemIcon;

        [SerializeField]
        Text m_num;

        [SerializeField]

        Text m_name;

        [SerializeField]
        Image m_IconBg;

        public void UpdateInfo(RewardItem item)
        {
            // Turns the component itself back on before the slot is filled.
            enabled = true;
            int goodid = item.m_id;
            // Items carrying experience show no count, and a zero count shows none; only a nonzero
            // m_num with no experience is formatted through Helper.FormatCopper.
            if (item.m_exp > 0)
            {
                m_num.text = string.Empty;
            }
            else if (item.m_num != 0)
            {
                m_num.text = Helper.FormatCopper(item.m_num);
            }
            else
            {
                m_num.text = string.Empty;
            }
            // The count background is shown only when count text was written, so it follows the
            // three branches above; m_IconBg is optional and may be unassigned.
            if (null == m_num.text || string.IsNullOrEmpty(m_num.text))
            {
                if (m_IconBg != null)
                {
                    m_IconBg.gameObject.SetActive(false);
                }
            }
            else
            {
                if (m_IconBg != null)
                {
                    m_IconBg.gameObject.SetActive(true);
                }
            }

            if (m_name != null)
            {
                m_name.text = item.m_name;
                m_name.color = ItemBagPack.GetItemQualityColor(item.m_quality);
            }
            // Both sprites are set inside load callbacks, so the icon and background can change
            // after UpdateInfo has returned.
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(item.m_itemIcon, (Sprite _sprite) =>
            {
                m_itemIcon.sprite = _sprite;
            });

            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(item.m_quality), (Sprite _sprite) =>
            {
                m_back.sprite = _sprite;
            });
            // The GameObject is renamed from the item id; for example, id 42 gives "Item_42".
            name = "Item_" + goodid;
            Button button = m_itemIcon.GetComponent<Button>();
            if (null != button)
            {
                // Old listeners are cleared first so that a reused slot opens tips only for its
                // latest item id.
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() => OnClickGood(goodid));
            }
        }

        public void OnClickGood(int goodid)
        {
            // An id with no goods definition opens nothing.
            GoodsDef item = SingleInstance<GoodsDefManager>.instance.GetDataByID(goodid);
            if (null != item)
            {
                UIManager.Instance.ShowUI("ui_item_simple_tips_panel", item);
            }
        }
    }
}
