/*
 * Fills one wheel grid cell from a reward entry "x,modelId,count". It looks up the goods
 * definition, loads the quality and icon sprites, and shows the count and, for listed ids, the
 * effect. It then copies id, definition and count into the caller's DrawItem, which the wheel
 * later uses to total prizes. Tapping the quality frame opens the item tips.
 */
using System.Linq;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util.Resources;

namespace UI
{
    public class ItemInfoType4Item : MonoBehaviour
    {
        public Image imageQuality;
        public Image imageIcon;
        public Text textCount;
        public Image imageMask;
        public GameObject FX_ui;

        private int goodsId;

        public void UpdateUI(string str, ref DrawItem drawItem, string[] effectIds)
        {
            var strs = str.Split(',');
            int.TryParse(strs[1], out var modelID);
            int.TryParse(strs[2], out var count);
            GoodsDef goodsDef = GoodsDefManager.Instance.GetDataByID(modelID);
            if (goodsDef == null)
            {
                Debug.Log("item " + modelID + " 不存在");
                // With no definition, the cell and drawItem are left as they were, yet the caller
                // still records drawItem.
                return;
            }
            
            // effectIds holds strings, so the id is compared as text.
            FX_ui.SetActive(effectIds.Contains(modelID.ToString()));
            
            goodsId = goodsDef.m_id;
            ResourceManager.Instance.LoadSpriteAsset(
                ItemBagPack.GetItemQualityRes(goodsDef.m_quality),
                _sprite => { imageQuality.sprite = _sprite; });

            ResourceManager.Instance.LoadSpriteAsset(goodsDef.m_icon, _sprite => { imageIcon.sprite = _sprite; });
            // Counts 0 and 1 show no number; any other count shows the raw config text.
            if (count == 1 || count == 0)
            {
                textCount.text = string.Empty;
            }
            else
            {
                textCount.text = strs[2];
            }

            drawItem.modelId = modelID;
            drawItem.goodsDef = goodsDef;
            drawItem.count = count;

            // Assigned with =, so it replaces any handler set by an earlier call.
            UIEventListener.Get(imageQuality.gameObject).OnClick = OnClickTips;
        }

        private void OnClickTips(GameObject obj)
        {
            UIItemSimpleTips.Show(goodsId);
        }
    }
}
