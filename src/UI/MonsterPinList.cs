/*
 * Keeps one map pin per monster under this transform. Each UpdateWithList call destroys the pins
 * it made before, then clones the MonsterPrefab child for every entry. Each clone is placed
 * through the transfer delegate and labelled with MonsterName. The template itself is never in
 * objList, so it survives every rebuild.
 */
using System.Collections.Generic;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Util;
using Util.Resources;

namespace UI
{
    public class MonsterPinList : MonoBehaviour
    {
        private GameObject prefab;

        private List<GameObject> objList = new List<GameObject>();

        private void Awake()
        {
            this.prefab = this.transform.Find("MonsterPrefab").gameObject;
        }

        public void UpdateWithList(List<MonsterInfo> monsterList, LocatorTransferDelegate transfer)
        {
            foreach (GameObject obj in this.objList)
            {
                Object.Destroy(obj);
            }
            this.objList.Clear();
            // The prefab is resolved again here in case the locator calls in before this object's
            // Awake has run.
            if (this.prefab == null)
            {
                this.prefab = this.transform.Find("MonsterPrefab").gameObject;
            }

            foreach (var data in monsterList)
            {
                var newPin = UnityEngine.Object.Instantiate(this.prefab);
                Util.Helper.AddChild(this.transform, newPin.transform);

                var rectTransform = (newPin.GetComponent<RectTransform>());
                rectTransform.anchoredPosition = transfer(data.position);

                var text = newPin.GetComponentInChildren<Text>(true);
                text.text = data.MonsterName;

                newPin.SetActive(true);
                this.objList.Add(newPin);
            }
        }
    }
}
