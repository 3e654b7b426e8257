/*
 * Lets a collectible or fishing-area object react to clicks and tells CollectionManager when the
 * main character is in range of it. On each left click, every instance casts its own ray against
 * the "Collection" layer and calls OnClick with its item only when the ray hits its own object.
 * Ordinary collectibles add or remove themselves in collectTrigerEnterList, keyed by instance ID,
 * each frame by distance to the main character. Objects tagged "FishingArea" skip that check and
 * use trigger enter and exit instead. There they build an item from the character's current skill
 * level and adjust CollectionManager.isFishing.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using System;
using UIFrameWork;
using Util.SingleInstance;
using Game;

public class CollectionClick : MonoBehaviour
{
    /// <summary>
    /// Set by CollectionManager when it attaches this component to a spawned mesh, or built here on
    /// the first fishing-area trigger entry.
    /// </summary>
    [HideInInspector]
    public CollectionManager.CollectionData item = null;

    public Action<CollectionManager.CollectionData> OnClick = null;
    Ray ray;
    RaycastHit hit;
    private void OnEnable() {
        GameEventManager.Instance.AddEvent(GameEventEnum.MainCharacterMapEnter, OnMapChanged);
    }
    private void OnDisable() {
        GameEventManager.Instance.RemoveEvent(GameEventEnum.MainCharacterMapEnter, OnMapChanged);
    }
    /// <summary>
    /// On a map change, fishing-area objects switch their collider off and on so Unity checks
    /// trigger overlaps for it again.
    /// </summary>
    private void OnMapChanged() {
        if (this.gameObject.tag == "FishingArea") {
            Collider c = GetComponent<Collider>();
            c.enabled = false;
            c.enabled = true;
        }
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Clicks are ignored while this panel is open.
            if (UIManager.Instance.IsShowPanel("ui_lifeplate_panel"))
                return;
            // Goes on when the pointer is not over UI, or when ZoomAndRotateDetector.isPointDown
            // is set even though the pointer is over UI.
            if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject() == false || ZoomAndRotateDetector.isPointDown)
            {
                if (Camera.main != null)
                {
                    ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                }
                // The mask has only the bit at the "Collection" layer's index, so the 1000-unit
                // ray can only hit colliders on that layer.
                int layerMask = 1 << LayerMask.NameToLayer("Collection");

                if (Physics.Raycast(ray, out hit, 1000f, layerMask))
                {
                    if (hit.collider != null)
                    {
                        // Every instance raycasts on its own, so the instance ID check lets only
                        // the clicked object's component call OnClick.
                        if (hit.collider.gameObject.GetInstanceID() == this.gameObject.GetInstanceID())
                        {
                            if(item != null)
                            {
                                OnClick(item);
                            }
                        }
                    }
                }
            }
        }

        CheckDistance();
    }
    private void CheckDistance() {
        if (gameObject.tag == "FishingArea")
            return;
        // Example: at 3.5 units the entry is added, and ContainsKey stops it being added again
        // later. At 4.2 units it is removed.
        if (Vector3.Distance(this.transform.position, MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.transform.position) <= 4) {
            var dic = MonoSingleInstanceDontDestroy<CollectionManager>.instance.collectTrigerEnterList;
            if (!dic.ContainsKey(this.gameObject.GetInstanceID())) {
                dic.Add(this.gameObject.GetInstanceID(), item);
            }
        }else {
            var dic = MonoSingleInstanceDontDestroy<CollectionManager>.instance.collectTrigerEnterList;
            if (dic.ContainsKey(this.gameObject.GetInstanceID())) {
                dic.Remove(this.gameObject.GetInstanceID());
            }
        }
    }
    private void OnTriggerEnter(Collider other) {
        if (other.gameObject.layer == LayerMask.NameToLayer("maincharacter") && gameObject.tag == "FishingArea") {
            // Reads the character's lifeskill record for type DY. Its level selects the CollectDef
            // used for this fishing spot.
            ProtoMessage.Lifeskills l = Util.BaseManager<SecondaryManager>.Instance.GetExpData((int)SecondaryManager.Type.DY);

            CollectDef cd = Util.BaseManager<SecondaryManager>.Instance.GetDataByLevel(SecondaryManager.Type.DY, l.level);
            var dic = MonoSingleInstanceDontDestroy<CollectionManager>.instance.collectTrigerEnterList;
            if (!dic.ContainsKey(this.gameObject.GetInstanceID())) {
                // This item has no transform. CollectionManager.FindNearestMe returns such entries
                // directly while isFishing is above zero.
                item = new CollectionManager.CollectionData();
                item.def = cd;
                dic.Add(this.gameObject.GetInstanceID(), item);
                MonoSingleInstanceDontDestroy<CollectionManager>.instance.isFishing++;
            }
        }
    }
    private void OnTriggerExit(Collider other) {
        if (other.gameObject.layer == LayerMask.NameToLayer("maincharacter") && gameObject.tag == "FishingArea") {
            var dic = MonoSingleInstanceDontDestroy<CollectionManager>.instance.collectTrigerEnterList;
            if (dic.ContainsKey(this.gameObject.GetInstanceID())) {
                // Clears the collection tip before the entry is removed and the fishing count goes
                // down.
                Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.OnEvent<CollectionManager.CollectionData>(Game.GameEventEnum.ShowCollectionTips,null);
                dic.Remove(this.gameObject.GetInstanceID());
                MonoSingleInstanceDontDestroy<CollectionManager>.instance.isFishing--;
            }
        }
    }
}
