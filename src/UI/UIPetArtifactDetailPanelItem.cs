/*
 * Shows one artifact level as a title, an icon, its attribute rows and a fight value, all taken
 * from a PetArtifactDef. The attribute rows are existing UIPetAttrItem children that are filled by
 * index from PetManager's attribute list for the def. FightUtils sums that same list into the
 * fight value.
 */
using Game;
using Google.Protobuf.Collections;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;

namespace UI
{
    public class UIPetArtifactDetailPanelItem : MonoBehaviour
    {
        public Text textName;
        public Image imageIcon;
        public Text textFight;
        public VerticalLayoutGroup verticalLayout;
        public void UpdateUI(PetArtifactDef petArtifactDef)
        {
            // The title joins the order number and the level, each followed by a language text.
            textName.text = petArtifactDef.m_order_number + Helper.GetLanguage(50020010) + petArtifactDef.m_level + Helper.GetLanguage(50020002);
            // The icon comes from the artifact-list def with the same order number.
            var petArtifactlistDef = PetArtifactlistDefManager.Instance.GetDataByID(petArtifactDef.m_order_number);
            ResourceManager.Instance.LoadSpriteAsset(petArtifactlistDef.m_iconName, (_sprite) =>
            {
                imageIcon.sprite = _sprite;
            });

            UIPetAttrItem[] uIPetAttrItems = verticalLayout.GetComponentsInChildren<UIPetAttrItem>();
            var baseAttrs = BaseManager<PetManager>.Instance.GetPetArtifactAttrs(petArtifactDef);
            // Rows are filled by position, so the attribute list needs at least as many entries as
            // there are active rows. Extra attributes are not shown but still count toward the
            // fight value.
            for (int i = 0; i < uIPetAttrItems.Length; i++)
            {
                uIPetAttrItems[i].UpdateUI2(baseAttrs[i]);
            }
            textFight.text = FightUtils.Instance.GetBaseAttrsFight(baseAttrs).ToString();
        }

        private void btr(Sprite _sprite)
        {
            imageIcon.sprite = _sprite;
        }
    }

}
