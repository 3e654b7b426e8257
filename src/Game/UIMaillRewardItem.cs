/*
 * Fills one mail reward slot. UpdateInfo loads the icon and quality-background sprites
 * asynchronously, shows the formatted count and the received mark, and rebinds the button so a
 * click opens item tips for the given id.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Util;
using Util.Resources;
using Util.DebugTools;
using Util.Network;
using Util.SingleInstance;
using ProtoMessage;

namespace Game
{
    public class UIMaillRewardItem : MonoBehaviour
    {
        [SerializeField]
        private Image m_back;
        [SerializeField]
        private Image m_itemIcon;
        [SerializeField]
        private Image m_itemRecieve;
        [SerializeField]
        private Text m_num;
        [SerializeField]
        private Text m_name;

        public void UpdateInfo(int id, string m_iconName, int m_quality, int count, bool bRecieve)
        {
            int defId = id;
            ResourceManager.Instance.LoadSpriteAsset(m_iconName, (Sprite _sprite) =>
            {
                m_itemIcon.sprite = _sprite;
            }, false);
            // The background sprite name comes from the quality through
            // ItemBagPack.GetItemQualityRes.
            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(m_quality), (Sprite _sprite) =>
            {
                m_back.sprite = _sprite;
            }, false);
            m_num.text = Helper.FormatCopper(count);
            m_itemRecieve.gameObject.SetActive(bRecieve);
            // Removing listeners first keeps a reused slot from also opening tips for an earlier
            // item; defId is captured for the click.
            GetComponent<Button>().onClick.RemoveAllListeners();
            GetComponent<Button>().onClick.AddListener(() =>
            {
                OnClickGood(defId);
            });
        }

        void OnClickGood(int id)
        {
            UIItemSimpleTips.Show(id);
        }
    }
}
