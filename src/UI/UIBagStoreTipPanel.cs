/*
 * Fills a tooltip for an item that sits in either the bag or the storage. PreShow expects args[0]
 * to be the Item and args[1] its Bag_Type, then UpdateContent draws the header and picks the body
 * by the item's main type: an equipment attribute list, a jewel description, pet aptitudes and
 * skills, or the plain detail text. Each branch also sets the height of anchorParent, so the panel
 * frame fits its content. Both move buttons share one callback, which hides the panel and asks
 * ItemBagPack to move the item out of the bag type it was opened with.
 */
using System.Text;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Game;
using ProtoMessage;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class UIBagStoreTipPanel : UIBase
    {
        [SerializeField] private Text textName;
        [SerializeField] private Text textLevel;
        [SerializeField] private Text textType;
        [SerializeField] private Image imageQuality01;
        [SerializeField] private Image imageQuality02;
        [SerializeField] private Image imageIcon;

        /// <summary>
        /// UpdateAttribute writes to indices 0, 1 and 2 (base, additional and five-element blocks),
        /// so at least three entries are needed.
        /// </summary>
        [SerializeField] private UIEquipAttributeItem[] p1_attrItems;

        [SerializeField] private Button buttonBagToStore;
        [SerializeField] private Button buttonStoreToBag;
        [SerializeField] private Text textDescription;

        [SerializeField] private GameObject anchorEquip;
        [SerializeField] private RectTransform anchorParent;

        private Item curitem;
        /// <summary>
        /// The bag the item currently sits in; it is sent unchanged with the move request.
        /// </summary>
        private Bag_Type bagType;


        public override void OnLoaded()
        {
            base.OnLoaded();
            buttonBagToStore.onClick.AddListener(ButtonClickCallback);
            buttonStoreToBag.onClick.AddListener(ButtonClickCallback);
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // Argument order is fixed: the Item first, then the Bag_Type.
            curitem = _args[0] as Item;
            bagType = (Bag_Type) _args[1];
            UpdateContent();
        }

        private void UpdateContent()
        {
            // The refine-level prefix is placed before the item's configured name.
            textName.text = EquipRefineUtils.Instance.GetEquipRefineName(curitem.refineLevel) + curitem.m_defInfo.m_name;
            textName.color = ItemBagPack.GetItemQualityColor(curitem.m_defInfo.m_quality);
            textLevel.text = curitem.m_defInfo.m_uselevel + Helper.GetLanguage(50020002);

            // Sprites arrive through callbacks, so each Image is updated when its load completes
            // rather than during this call.
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(curitem.m_defInfo.m_quality),
                sprite => { imageQuality01.sprite = sprite; }, true);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityTopRes(curitem.m_defInfo.m_quality),
                sprite => { imageQuality02.sprite = sprite; }, true);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(curitem.m_defInfo.m_icon, sprite => { imageIcon.sprite = sprite; },
                true);
            // Only subtypes 0 to 9 have a part name; any other value clears the text.
            if ((curitem.m_defInfo.m_subType >= 0) && (curitem.m_defInfo.m_subType < 10))
            {
                textType.text = SingleInstance<StringMananger>.instance.GetPartsName(curitem.m_defInfo.m_subType);
            }
            else
            {
                textType.text = string.Empty;
            }

            // Bag shows the bag-to-store button and puts the panel at x 20; Store shows the
            // reverse button at x -420. Any other bag type leaves both buttons and the position as
            // they were last set.
            if (bagType == Bag_Type.Bag)
            {
                buttonBagToStore.gameObject.SetActive(true);
                buttonStoreToBag.gameObject.SetActive(false);
                anchorParent.anchoredPosition = new Vector2(20, 0);
            }
            else if (bagType == Bag_Type.Store)
            {
                buttonBagToStore.gameObject.SetActive(false);
                buttonStoreToBag.gameObject.SetActive(true);
                anchorParent.anchoredPosition = new Vector2(-420, 0);
            }

            // Every branch decides whether the description text or the equipment anchor is
            // visible, so switching between item kinds on reuse does not leave the wrong block
            // showing.
            if (curitem.m_defInfo.m_type == (int)Item_MainType.Equip)
            {
                textDescription.gameObject.SetActive(false);
                anchorEquip.SetActive(true);
                UpdateAttribute(curitem);
            }
            else if (curitem.m_defInfo.m_type == (int)Item_MainType.JEWEL)
            {
                textDescription.gameObject.SetActive(true);
                anchorEquip.SetActive(false);
                textDescription.text = UIBagPanel.GetStoneAttribte(curitem);
                anchorParent.sizeDelta = new Vector2(anchorParent.sizeDelta.x, 320);
            }
            // 根据宠物显示属性
            else if (curitem.m_defInfo.m_type == (int)Item_MainType.PET)
            {
                textDescription.gameObject.SetActive(true);
                anchorEquip.SetActive(false);

                // petDef is dereferenced only inside the aptitude branch, for its description.
                var petDef = SingleInstance<PetDefManager>.Instance.GetDataByID(curitem.configID);
                var petAttribute = curitem.itemAttribute.petAttribute;
                // With aptitude data, the level text is overwritten with the pet's own level and
                // the body becomes rich text: description, one line per aptitude, then skill
                // names.
                if (petAttribute != null && petAttribute.aptitude.Count > 0)
                {
                    textLevel.text = petAttribute.level + Helper.GetLanguage(50020002);
                    var sb = new StringBuilder();
                    sb.Append(string.Format("<color=#32F29F>{0}</color>\n", petDef.m_desc));
                    foreach (var data in petAttribute.aptitude)
                    {
                        // Growth is shown as a single value, while the other aptitudes are shown
                        // as value/max.
                        if (data.type == PetAptitudeType.Aptitude_Grow_Up)
                        {
                            sb.Append(Helper.GetLanguage(50010080) + "：" + data.value + "\n");
                            continue;
                        }

                        // The label ID is the type added to 10011000; for example, type 3 gives
                        // 10011003.
                        int langID = 10011000 + (int) data.type;
                        sb.Append(Helper.GetLanguage(langID) + Helper.GetLanguage(50010077) + "：" + data.value + "/" + data.maxValue + "\n");
                    }
                    sb.Append(Helper.GetLanguage(504) + ":\n");
                    sb.Append("<color=#F0DC58>");
                    // Fixed skills come first, then random skills, all inside one color span.
                    foreach (var skillId in petAttribute.skillInfo.fixedSkill)
                    {
                        var skillDef = PetAPI.instance.GetSkillDef(skillId);
                        sb.Append("【" + skillDef.m_name + "】 ");
                    }
                    foreach (var skillId in petAttribute.skillInfo.randomSkill)
                    {
                        var skillDef = PetAPI.instance.GetSkillDef(skillId);
                        sb.Append("【" + skillDef.m_name + "】 ");
                    }
                    sb.Append("</color>");
                    textDescription.text = sb.ToString();
                    // The pet body uses a taller text box (332) and frame (525) than the 320 frame
                    // used elsewhere.
                    textDescription.rectTransform.sizeDelta = new Vector2(textDescription.rectTransform.sizeDelta.x, 332);
                    anchorParent.sizeDelta = new Vector2(anchorParent.sizeDelta.x, 525);
                }
                else
                {
                    textDescription.text = curitem.m_defInfo.m_detail_des;
                    anchorParent.sizeDelta = new Vector2(anchorParent.sizeDelta.x, 320);
                }
            }
            else
            {
                textDescription.gameObject.SetActive(true);
                anchorEquip.SetActive(false);
                textDescription.text = curitem.m_defInfo.m_detail_des;
                anchorParent.sizeDelta = new Vector2(anchorParent.sizeDelta.x, 320);
            }
        }

        /// <summary>
        /// Stacks three text blocks vertically. offsetY sums the heights placed so far, at 30 units
        /// per line plus a 30 gap before each later block, and the final total sets the frame
        /// height.
        /// </summary>
        private void UpdateAttribute(Item item)
        {
            var sb = new StringBuilder();
            int count = 0;
            int langID = 0;
            float UIAttributeItemHeight = 30f;
            float offsetY = 0f;

            //---基础属性开始
            sb.Clear();
            sb.Append("<color=#b8cae0>");
            foreach (var data in item.baseAttr)
            {
                langID = 10010000 + (int) data.type;
                string prefix = Helper.GetLanguage(langID);
                sb.Append(prefix);
                sb.Append("：");
                int attrValue = data.attrValue;
                // 精炼
                if (item.refineLevel > 0)
                {
                    // The refine bonus is computed from the unrefined value and added to it.
                    attrValue += EquipRefineUtils.Instance.GetRefineAttr(attrValue, item.refineLevel);
                }

                sb.Append(attrValue.ToString());
                sb.Append('\n');
                count++;
            }
            sb.Append("</color>");
            p1_attrItems[0].textAttr.text = sb.ToString();
            // For example, four base attributes give a height of 120, and offsetY becomes 120.
            p1_attrItems[0].anchor.sizeDelta = new Vector2(0, UIAttributeItemHeight * count);
            offsetY += p1_attrItems[0].anchor.sizeDelta.y;
            //---基础属性结束

            //---附加属性开始
            count = 0;
            sb.Clear();
            sb.Append("<color=#3ba8e6>");
            foreach (var data in item.addiAttr)
            {
                langID = 10010000 + (int) data.type;
                string prefix = Helper.GetLanguage(langID);
                sb.Append(prefix);
                sb.Append("：");
                int attrValue = data.attrValue;
                // 精炼
                if (item.refineLevel > 0)
                {
                    attrValue += EquipRefineUtils.Instance.GetRefineAttr(attrValue, item.refineLevel);
                }

                sb.Append(attrValue.ToString());
                sb.Append('\n');
                count++;
            }
            sb.Append("</color>");
            p1_attrItems[1].textAttr.text = sb.ToString();
            // This block starts 30 below the previous one; with offsetY 120 it sits at y -150.
            p1_attrItems[1].anchor.anchoredPosition = new Vector2(0, -offsetY - 30);
            p1_attrItems[1].anchor.sizeDelta = new Vector2(0, UIAttributeItemHeight * count);
            // When there are no additional attributes, offsetY is not advanced, so the
            // five-element block takes the same position.
            if (count != 0)
            {
                offsetY += p1_attrItems[1].anchor.sizeDelta.y + 30;
            }
            //---附加属性结束

            count = 0;
            //---五行属性开始
            if (item.fiveAttr != null)
            {
                sb.Clear();
                sb.Append("<color=#3ba8e6>");
                langID = 10010000 + (int) item.fiveAttr.type;
                sb.Append(Helper.GetLanguage(langID));
                sb.Append("：");
                sb.Append(item.fiveAttr.attrValue.ToString());
                sb.Append('\n');
                count++;
                sb.Append("</color>");
            }
            p1_attrItems[2].textAttr.text = sb.ToString();
            p1_attrItems[2].anchor.anchoredPosition = new Vector2(0, -offsetY - 30);
            p1_attrItems[2].anchor.sizeDelta = new Vector2(0, UIAttributeItemHeight * count);
            // Unlike the additional block, the 30 gap is added even when the block is empty.
            offsetY += p1_attrItems[2].anchor.sizeDelta.y + 30;
            //---五行属性结束

            count = 0;

            // For example, four base lines, two additional lines and a five-element line give
            // offsetY 120 + 90 + 60 = 270, so the height is 510.
            anchorParent.sizeDelta = new Vector2(anchorParent.sizeDelta.x, 240 + offsetY);
        }

        /// <summary>
        /// The panel hides first; the move is requested only if an item was set.
        /// </summary>
        private void ButtonClickCallback()
        {
            HideSelf();

            if (curitem == null)
            {
                return;
            }

            ItemBagPack.Instance.RequestItemMove(curitem.ID, bagType);
        }
    }
}
