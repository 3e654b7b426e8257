/*
 * Rebuilds a list of aptitude rows from the hidden template aptitudeItem. The grow-up aptitude
 * goes to textGrowUp instead of into a row. UpdateUpDown then marks each row with an up or down
 * arrow by comparing its saved value with its unsaved value, so it should run after UpdateUI.
 */
using Game;
using ProtoMessage;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace UI
{
    public class UIPetAptitudeVerticalLayout : MonoBehaviour
    {
        public bool isShowMax = false;
        public Text textGrowUp;
        public UIPetAptitudeItem aptitudeItem;

        void Awake()
        {
            // The template stays hidden, and rows are made by cloning it.
            aptitudeItem.gameObject.SetActive(false);
        }
        public void UpdateUI(List<PetAptitude> petAptitudes)
        {
            // Old rows are destroyed, except any named "Item" and the template itself. Destroy
            // runs at the end of the frame, so in the same frame these rows can still be found.
            foreach (var item in GetComponentsInChildren<UIPetAptitudeItem>())
            {
                if (item.name == "Item")
                {
                    continue;
                }
                if (aptitudeItem.GetInstanceID() == item.GetInstanceID())
                {
                    continue;
                }
                UnityEngine.Object.Destroy(item.gameObject);
            }
            foreach (var item in petAptitudes)
            {
                // Grow-up makes no row. When isShowMax is set, "/max" is added to it; without
                // textGrowUp it is skipped.
                if (item.type == PetAptitudeType.Aptitude_Grow_Up)
                {
                    if (textGrowUp != null)
                    {
                        if (isShowMax)
                        {
                            textGrowUp.text = Helper.GetLanguage(50010080) + "：" + item.value +"/"+ item.maxValue;
                        }
                        else
                        {
                            textGrowUp.text = Helper.GetLanguage(50010080) + "：" + item.value;
                        }

                    }
                    continue;
                }
                if(aptitudeItem!=null)
                {
                    aptitudeItem.gameObject.SetActive(false);
                }
                // Each clone is parented under this layout, filled, and then shown, because the
                // template it copies is inactive.
                UIPetAptitudeItem comp = UIPetAptitudeItem.Instantiate(aptitudeItem);
                Helper.AddChild(this.transform, comp.transform);
                comp.UpdateUI(item);
                comp.gameObject.SetActive(true);
            }
        }

        public void UpdateUpDown(PetInfo petInfo)
        {
            foreach (var item in GetComponentsInChildren<UIPetAptitudeItem>())
            {
                if (item.name == "Item")
                {
                    continue;
                }
                PetAptitudeType petAptitudeType = item.petAptitudeType;
                // Both values are read for the type stored on the row. The up arrow shows if the
                // unsaved value is higher, the down arrow if it is lower, and neither if they are
                // equal.
                int value = PetManager.instance.GetAptitudeValue(petInfo.aptitude, petAptitudeType);
                int valueNotSave = PetManager.instance.GetAptitudeValue(petInfo.aptitudeNotSave, petAptitudeType);
                if (item.imageDown != null)
                {
                    item.imageDown.gameObject.SetActive(valueNotSave <value);
                }
                if (item.imageUp != null)
                {
                    item.imageUp.gameObject.SetActive(valueNotSave > value);
                }
            }
        }
    }
}
