/*
 * Fills one aptitude row with its name, its value against its maximum, and a progress bar whose
 * sprite PetManager picks from the aptitude. The type is stored so that
 * UIPetAptitudeVerticalLayout.UpdateUpDown can later match this row to a pet's aptitude values.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;

namespace UI
{
    public class UIPetAptitudeItem : MonoBehaviour
    {
        public Text textAttrName;
        public Text values;
        public Image imageProgress;
        public Image imageUp;
        public Image imageDown;

        public ProtoMessage.PetAptitudeType petAptitudeType;

        public void UpdateUI(PetAptitude petAptitude)
        {
            petAptitudeType = petAptitude.type;
            // The name's language id is 10011000 plus the enum value of the type, followed by a
            // shared suffix text.
            int textId = 10011000 + (int)petAptitude.type;
            textAttrName.text = Helper.GetLanguage(textId) + Helper.GetLanguage(50010077)  + ":";
            values.text = petAptitude.value + "/" + petAptitude.maxValue;
            // For example, value 30 with maxValue 120 fills a quarter of the bar.
            imageProgress.fillAmount = petAptitude.value * 1f / petAptitude.maxValue;

            string color = BaseManager<PetManager>.Instance.GetAptitudeColor(petAptitude);
            ResourceManager.Instance.LoadSpriteAsset(color, (_sprite) =>
            {
                imageProgress.sprite = _sprite;
            });

        }
    }
}
