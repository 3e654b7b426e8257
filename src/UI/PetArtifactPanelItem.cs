/*
 * Draws one row of the artifact panel's pet list in one of two modes, chosen by petId. A petId of
 * 0 means the pet is not owned. The row then shows fragment progress against the definition's
 * fragment cost and shows a synthesis button only when enough fragments are held. Otherwise the
 * row shows whether the pet is in PetManager's out-show list, along with its fight value and
 * level. GetImageQualityText maps a definition's quality to a sprite name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ProtoMessage;
using Util;
using Game;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    /// <summary>
    /// 左侧宠物神器列表Item
    /// </summary>
    public class PetArtifactPanelItem : MonoBehaviour
    {
        public Image imageIcon;
        public Image imageLevel;
        public Image imageQuality;
        public Image imageOutshow;
        public Text textName;
        public Text textFight;
        /// <summary>
        /// 激活进度条
        /// </summary>
        public Image imageProgress;
        public Button button;


        public void UpdateUI(PetInfo petInfo)
        {
            var info = SingleInstance<PetDefManager>.Instance.GetDataByID(petInfo.modelId);

            // A placeholder built by PetArtifactPanel sets only modelId, so its name comes from
            // the definition record.
            textName.text = petInfo.petId == 0 ? info.m_name : petInfo.name;
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(info.m_iconName, (_sprite) => { imageIcon.sprite = _sprite; });
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(GetImageQualityText(info.m_quality), (_sprite) => { imageQuality.sprite = _sprite; });
            // Rows are reused across refreshes, so old listeners are cleared first. Without this,
            // one click would also send requests for pets the row showed before.
            button.onClick.RemoveAllListeners();
            if (petInfo.petId == 0) //未拥有
            {
                imageOutshow.gameObject.SetActive(false);
                textFight.gameObject.SetActive(false);
                button.gameObject.SetActive(true);
                imageProgress.gameObject.SetActive(true);
                //碎片=》合成按钮
                string[] _strItems = info.m_fragmentNum.Split(',');
                // m_fragmentNum is read as "fragmentItemId,requiredCount".
                int _itemTempalteId, _itemValue;
                int.TryParse(_strItems[0], out _itemTempalteId);
                int.TryParse(_strItems[1], out _itemValue);
                int _hechengState = BaseManager<ItemBagPack>.Instance.GetItemNumber(_itemTempalteId, Bag_Type.Bag);
                imageProgress.transform.Find("Text").GetComponent<Text>().text = (_hechengState + "/" + _itemValue);
                // The button is visible only once the held count reaches the requirement. For
                // example, 8 of 10 hides it and 10 of 10 shows it.
                button.gameObject.SetActive(_hechengState >= _itemValue);
                // The fill is held divided by required, so 8 of 10 gives 0.8. Image.fillAmount
                // clamps any result to the range 0 to 1.
                imageProgress.transform.Find("ProgressValue").GetComponent<Image>().fillAmount = _hechengState * 1.0f / _itemValue;
                imageLevel.gameObject.SetActive(false);

                // The lambda captures petInfo, so the synthesis request uses this row's model id.
                button.onClick.AddListener(() =>
                {
                    BaseManager<PetManager>.Instance.RequestetSynthesis(petInfo.modelId);
                });
            }
            else    //拥有
            {
                // The badge shows when this petId appears among the pet ids in PetManager's
                // out-show list.
                imageOutshow.gameObject.SetActive(BaseManager<PetManager>.Instance.GetOutShowList().Select(o => o.petId).Contains(petInfo.petId));
                textFight.gameObject.SetActive(true);
                textFight.text = "战力：" + BaseManager<PetManager>.Instance.GetPetAttrTypeValue(petInfo.petId, AttributeType.FIGHT);
                button.gameObject.SetActive(false);
                imageProgress.gameObject.SetActive(false);
                imageLevel.gameObject.SetActive(true);
                imageLevel.transform.Find("Text").GetComponent<Text>().text = petInfo.level.ToString();

            }
        }


        public string GetImageQualityText(int quality)
        {
            string _qualityText;
            switch (quality)
            {
                // Qualities 1 to 4 each map to their own sprite name. Any other value falls back
                // to the quality-4 name.
                case 1:
                    _qualityText = "text_cw_putong";
                    break;
                case 2:
                    _qualityText = "text_cw_jingying";
                    break;
                case 3:
                    _qualityText = "text_cw_xiyou";
                    break;
                case 4:
                    _qualityText = "text_cw_shenshou";
                    break;
                default:
                    _qualityText = "text_cw_shenshou";
                    break;
            }
            return _qualityText;
        }
    }
}
