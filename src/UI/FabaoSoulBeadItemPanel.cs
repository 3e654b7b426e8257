/*
 * Shows one soul bead goods item with its quality frame, icon and name. Unless isFashion is set,
 * it also shows the count FaBaoManager reports and handles a click that asks to use a bead and
 * then shows its tips.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class FabaoSoulBeadItemPanel : MonoBehaviour
    {
        public Image imageQuality;
        public Image imageIcon;
        public Text textNum;
        public Text textName;
        public GameObject imageAdd;
        public void UpdateUI(string goodsId, bool isFashion = false)
        {
            int itemId;
            // A failed parse gives id 0, which is looked up like any other id.
            int.TryParse(goodsId, out itemId);
            var def = SingleInstance<GoodsDefManager>.Instance.GetDataByID(itemId);
            // Both sprites load in callbacks, so they may appear after the text.
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(Game.ItemBagPack.GetItemQualityRes(def.m_quality), delegate(Sprite sprite)
            {
                imageQuality.sprite = sprite;
            }, true);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(def.m_icon, delegate(Sprite sprite)
            {
                imageIcon.sprite = sprite;
            }, true);
            textName.text = def.m_name;
            var havaNum = BaseManager<Game.ItemBagPack>.GetInstance().GetItemNumber(itemId, ProtoMessage.Bag_Type.Bag);
            // The add marker shows when the bag holds at least one of this goods.
            imageAdd.SetActive(havaNum > 0);

            // With isFashion set, the count text and the click handler are left as they were.
            if (!isFashion)
            {
                textNum.text = BaseManager<Game.FaBaoManager>.instance.GetFaBaoSoulBeadNum(itemId).ToString();
                UIEventListener.Get(imageQuality.gameObject).OnClick = delegate(GameObject obj)
                {
                    // havaNum is taken when UpdateUI runs, so the click uses that count until
                    // UpdateUI is called again. The tips show whether or not a use request is
                    // sent.
                    if (havaNum > 0)
                    {
                        BaseManager<Game.FaBaoManager>.instance.ReqSoulBeadUse(itemId);
                    }
                    UIItemSimpleTips.Show(itemId);
                };
            }
        }
    }
}
