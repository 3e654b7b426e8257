/*
 * Shows one pet slot in three states: locked, empty, or holding a pet. A lockLevel of -1 means the
 * slot is open. Any other value shows the lock image and a text made from that level. An open slot
 * with a pet shows its icon, its name and at most one state badge.
 */
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;

namespace UI
{
    public class UIPetPanelItem : MonoBehaviour
    {

        public Toggle toggle;
        public Image icon;
        public GameObject imageLock;
        public Text textName;
        public Image[] textState;
        public void UpdateUI(PetInfo petInfo, int lockLevel)
        {
            // Every badge is hidden first, so a reused slot does not keep the badge of the pet it
            // showed before.
            foreach (var item in textState)
            {
                item.gameObject.SetActive(false);
            }
            if (lockLevel == -1)
            {
                imageLock.SetActive(false);
                if (petInfo != null)
                {
                    icon.gameObject.SetActive(true);
                    PetDef petDef = PetDefManager.Instance.GetDataByID(petInfo.modelId);
                    // A null icon name is swapped for an empty string before loading.
                    string iconName = petDef.m_iconName == null ? string.Empty : petDef.m_iconName;
                    ResourceManager.Instance.LoadSpriteAsset(iconName, (_sprite) =>
                    {
                        icon.sprite = _sprite;
                    });
                    textName.text = petInfo.name;
                    // Only Fight and Reviveing show a badge, at textState[0] and textState[1].
                    // Rest and any other state show none.
                    switch (petInfo.state)
                    {
                        case Pet_State.Rest:
                            break;
                        case Pet_State.Fight:
                            textState[0].gameObject.SetActive(true);
                            break;
                        case Pet_State.Reviveing:
                            textState[1].gameObject.SetActive(true);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    icon.gameObject.SetActive(false);
                    textName.text = string.Empty;
                }
               
            }
            else
            {
                // The language text is a format string, and the lock level goes into its
                // placeholder.
                textName.text = string.Format(Helper.GetLanguage(50010418), lockLevel);
                imageLock.SetActive(true);
                icon.gameObject.SetActive(false);
            }
        }
    }
}
