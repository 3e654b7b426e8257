/*
 * Holds an open-state image and a text for one list item.
 */
using Util;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class RealmPanelItem : MonoBehaviour
    {
        public GameObject imageOpen;
        public Text text;
    }
}
