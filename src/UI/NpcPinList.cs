/*
 * Rebuilds the NPC map pins under this transform on each UpdateWithList call. Old pins are
 * destroyed first, then every visible entry is cloned from NpcPrefab, placed through the transfer
 * delegate and labelled with NpcName.
 */
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Util;

namespace UI
{
    public class NpcPinList : MonoBehaviour
    {
        private Transform prefab;

        private List<GameObject> objList = new List<GameObject>();
        
        private void Awake()
        {
            this.prefab = this.transform.Find("NpcPrefab");
        }
        
        public void UpdateWithList(List<NpcInfo> npcList, LocatorTransferDelegate transfer)
        {
            foreach (var obj in this.objList)
            {
                Object.Destroy(obj);
            }
            this.objList.Clear();
            if (this.prefab == null)
            {
                this.prefab = this.transform.Find("NpcPrefab");
            }

            // A null list is treated as empty, so the call just clears the existing pins.
            if (npcList == null)
            {
                npcList = new List<NpcInfo>();
            }
            
            foreach (var data in npcList)
            {
                // Entries flagged disableOnMap get no pin. If NpcPrefab is still missing, no pins
                // are added at all.
                if (data.disableOnMap) continue;
                if (this.prefab == null) continue;
                var newPin = UnityEngine.Object.Instantiate(this.prefab.gameObject);
                Util.Helper.AddChild(this.transform, newPin.transform);
                
                var rectTransform = (newPin.GetComponent<RectTransform>());
                rectTransform.anchoredPosition = transfer(data.position);

                var text = newPin.GetComponentInChildren<Text>(true);
                text.text = data.NpcName;
                
                newPin.SetActive(true);
                this.objList.Add(newPin);
            }
        }
    }
}
