/*
 * Holds the references and runtime data for one lineup slot. The slot index, battle flag and pet
 * id are not serialized, so the code sets them at runtime.
 */
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace UI
{
    public class UIPetLineupPanelItem : MonoBehaviour
    {
        public Image imageQuality;
        public Image imageIcon;
        public Image imageMask;
        public Text text;
        public Button buttonDel;

        [System.NonSerialized]
        public int index;
        [System.NonSerialized]
        public bool isBattle;
        [System.NonSerialized]
        public long petId;
    }
}
