/*
 * Shows teammates on the minimap, rebuilding their pins at most once per refreshDuration unless an
 * immediate refresh is asked for. Each rebuild destroys the old pins and clones PlayerPrefab for
 * every teammate in the current map except the main player. Each pin is placed from the network
 * position through Helper.NetV3ToV3 and the transfer delegate.
 */
using System.Collections.Generic;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace UI
{
    public class TeamPlayerPinList : MonoBehaviour
    {
        private GameObject prefab;

        private List<GameObject> objList = new List<GameObject>();
        
        private float refreshDeltaTime;
        private float refreshDuration = 1.0f;

        private void Awake()
        {
            this.prefab = this.transform.Find("PlayerPrefab").gameObject;
        }

        public void UpdateWithList(List<RelationObject> playerList, LocatorTransferDelegate transfer, bool immediaty = false)
        {
            // Time only accumulates on calls, so a caller at 60 fps rebuilds about every 60th
            // call.
            this.refreshDeltaTime += Time.deltaTime;
            if (this.refreshDeltaTime >= this.refreshDuration || immediaty)
            {
                // The timer resets to 0 rather than subtracting, so a 1.02 s gap carries no
                // leftover time into the next interval.
                this.refreshDeltaTime = 0;
                foreach (var obj in this.objList)
                {
                    Object.Destroy(obj);
                }
                this.objList.Clear();
                if (this.prefab == null)
                {
                    this.prefab = this.transform.Find("PlayerPrefab").gameObject;
                }

                var curScene = Util.SingleInstance.SingleInstance<SceneManager>.instance.CurScene;
                var mainPlayer = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
                foreach (var data in playerList)
                {
                    // Without a current scene the map filter is skipped, and every other teammate
                    // is pinned.
                    if (curScene != null)
                    {
                        if (data.mapModelId != curScene.MapID)
                        {
                            continue;
                        }
                    }
                    // The main player has its own pin, so their team entry is skipped by id.
                    if (data.id == mainPlayer.mInfo.id)
                    {
                        continue;
                    }
                    var newPin = UnityEngine.Object.Instantiate(this.prefab);
                    Util.Helper.AddChild(this.transform, newPin.transform);
                    
                    var rectTransform = (newPin.GetComponent<RectTransform>());
                    rectTransform.anchoredPosition = transfer(Util.Helper.NetV3ToV3(data.position, false));

                    var text = newPin.GetComponentInChildren<Text>(true);
                    text.text = data.name;
                    
                    newPin.SetActive(true);
                    this.objList.Add(newPin);
                }
            }
        }
    }
}
