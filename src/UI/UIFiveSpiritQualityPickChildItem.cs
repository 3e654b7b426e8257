/*
 * Shows one stone in a pick grid by looking up its definition from the model id and loading two
 * sprites: a quality frame chosen by the definition's quality, and the stone's icon. imageChecked
 * is not set here.
 */
using Game;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Resources;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI
{
    public class UIFiveSpiritQualityPickChildItem : MonoBehaviour
    {
        public Image imageQuality;
        public Image imageIcon;
        public Image imageChecked;

        public UIFiveSpiritQualityPickChildItem()
        {
        }

        public void UpdateItem(ProtoMessage.FiveSpirit fiveSpirit)
        {
            Five_spirit_stoneDef five_spirit_stoneDef = SingleInstance<Five_spirit_stoneDefManager>.Instance.GetDataByID(fiveSpirit.modelId);
            // ItemBagPack maps the quality value to a frame resource name. Each sprite is assigned
            // inside its load callback rather than from a return value.
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(five_spirit_stoneDef.m_quality), delegate (Sprite sprite)
            {
                this.imageQuality.sprite = sprite;
            }, true);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(five_spirit_stoneDef.m_icon, delegate (Sprite sprite)
            {
                this.imageIcon.sprite = sprite;
            }, true);
        }

        private void Start()
        {
        }

        private void Update()
        {
        }
    }
}
