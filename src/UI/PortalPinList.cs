/*
 * Rebuilds the portal map pins under this transform on each UpdateWithList call. Pins from the
 * previous call are destroyed, then a clone of PortalPrefab is created per entry, positioned
 * through the transfer delegate and labelled with PortalName.
 */
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Util;

namespace UI
{
    public class PortalPinList : MonoBehaviour
    {
        private GameObject prefab;

        private List<GameObject> objList = new List<GameObject>();

        private void Awake()
        {
            this.prefab = this.transform.Find("PortalPrefab").gameObject;
        }

        public void UpdateWithList(List<PortalInfo> portalList, LocatorTransferDelegate transfer)
        {
            foreach (var obj in this.objList)
            {
                Object.Destroy(obj);
            }
            this.objList.Clear();
            // The prefab is looked up again in case this runs before Awake.
            if (this.prefab == null)
            {
                this.prefab = this.transform.Find("PortalPrefab").gameObject;
            }
            foreach (var data in portalList)
            {
                var newPin = UnityEngine.Object.Instantiate(this.prefab);
                Util.Helper.AddChild(this.transform, newPin.transform);
                
                var rectTransform = (newPin.GetComponent<RectTransform>());
                rectTransform.anchoredPosition = transfer(data.position);

                var text = newPin.GetComponentInChildren<Text>(true);
                text.text = data.PortalName;
                
                // Clones are switched on explicitly because they copy the template's active state.
                newPin.SetActive(true);
                this.objList.Add(newPin);
            }
        }
    }
}
