/*
 * Runs the lifetime and picking of one dropped item object in the scene. Start runs a timer chosen
 * by the item's pickType: click-picked items are hidden after 30 seconds, and other items are
 * destroyed after a duration read from their drop config. While the object is enabled, it listens
 * for finished collections and removes itself when the finished object is its own collect root. On
 * each left mouse press it casts a ray against the DropItem layer and hands a hit on this item to
 * OnClick.
 */
using System.Collections;
using Game;
using System.Collections.Generic;
using UnityEngine;
using Util;
using Util.SingleInstance;
using ProtoMessage;
using Util.Resources;

public class DropItemClick : MonoBehaviour
{
    [HideInInspector]
    public DropItemLocal item;
    public System.Action<DropItemLocal, Transform> OnClick;

    /// <summary>
    /// Ray and hit are kept as fields and overwritten on every mouse press.
    /// </summary>
    Ray ray;
    RaycastHit hit;
    IEnumerator Start()
    {
        if (item.pickType == DropPickType.Click)
        {
            // Start is a coroutine, so this wait delays only this object's timer and not the
            // frame.
            yield return new WaitForSeconds(30);
            gameObject.SetActive(false);
            // This branch only deactivates the object and does not call Remove, so the dicDropItem
            // entry stays. Deactivation also runs OnDisable, which unsubscribes the collection
            // handler. The manager's IsRewardingForFB counter drops by one.
            BaseManager<DropItemManager>.Instance.IsRewardingForFB--;
        }
        else
        {
            Monster_dropDef def = SingleInstance<Monster_dropDefManager>.Instance.GetDataByID(item.dropConfigID);
            // The configured duration is divided by 1000 before the wait. If both values are
            // integers the division truncates, so 2500 waits 2 seconds.
            yield return new WaitForSeconds(def.m_draution / 1000);
            Remove();
        }
    }

    private void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps the handler registered only while
        // the object is active.
        SingleInstance<GameEventManager>.Instance.AddEvent<CollectionManager.CollectionData>(GameEventEnum.CollectionFinish, OnRemove);
    }

    private void OnDisable()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent<CollectionManager.CollectionData>(GameEventEnum.CollectionFinish, OnRemove);
    }
    private void OnRemove(CollectionManager.CollectionData obj)
    {
        GameObject result = CheckRootPoint();
        if (result == null || obj == null)
            return;
        // Removal happens only when the finished collection's own object is this item's collect
        // root, compared by instance ID. Other collections, or a missing root, are ignored.
        if (obj.transform.gameObject.GetInstanceID() == result.GetInstanceID())
        {
            Remove();
        }
    }

    private GameObject CheckRootPoint()
    {
        // Finds the root by name. It is this object if its own name contains "_dead_collect",
        // otherwise the parent if the parent's name contains it, otherwise a log line and null.
        if (name.Contains("_dead_collect"))
        {
            return gameObject;
        }
        else if (transform.parent.name.Contains("_dead_collect"))
        {
            return transform.parent.gameObject;
        }
        else
        {
            Debug.Log(string.Format("对象{0}的父节点不是该采集物的根节点", name));
        }
        return null;
    }

    private void Remove()
    {
        // Removes the manager entry by dropId, then the trigger entry keyed by this object's
        // instance ID, and only then destroys the object.
        BaseManager<DropItemManager>.Instance.dicDropItem.Remove(item.dropId);
        Dictionary<int, CollectionManager.CollectionData> collectTrigerEnterList = MonoSingleInstanceDontDestroy<CollectionManager>.instance.collectTrigerEnterList;
        if (collectTrigerEnterList.ContainsKey(gameObject.GetInstanceID()))
        {
            collectTrigerEnterList.Remove(gameObject.GetInstanceID());
        }
        Destroy(gameObject);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Every DropItemClick casts on each click, and OnClick runs only on the item
            // whose own collider was hit.
            if ((Physics.Raycast(ray, out hit, 1000, 1 << LayerMask.NameToLayer("DropItem")) && hit.collider != null))
            {
                // The item must exist and be click-picked, and the collider that was hit must be
                // this transform or one of its children.
                if (item != null && item.pickType == DropPickType.Click && hit.collider.transform.IsChildOf(transform))
                {
                    OnClick(item, hit.collider.transform);
                }
            }
        }
    }
}
