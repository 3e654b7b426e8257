/*
 * Keeps one UI object's red-point markers in step with the data for a single TrackPointType. On
 * enable, and on every UpdatePoint event for its type, it passes its static and dynamic RedObject
 * lists to the handler registered for that type in RedPointsDataManager.core, and that handler
 * decides which markers to show. Static entries come from the inspector and have their type set in
 * Awake. Dynamic entries are added, removed and cleared at runtime by key.
 */
using System.Collections.Generic;
using UnityEngine;
using Util.SingleInstance;
using ProtoMessage;
using Util;
using Game;

/// <summary>
/// 红点自动管理脚本， 用于刷新挂载的静态与动态红点
/// 
/// </summary>
public class AutoRedPointCheck : MonoBehaviour
{
    /// <summary>
    /// 红点数据类型
    /// </summary>
    [Header("红点数据类型")]
    public TrackPointType type;

    /// <summary>
    /// 静态红点引用对象
    /// </summary>
    [SerializeField]
    [Header("静态红点引用对象")]
    private List<RedObject> staticRedPoints;
    /// <summary>
    /// 动态红点引用对象
    /// </summary>
    private List<RedObject> dynamicRedPoints;

    private void Awake()
    {
        foreach (var item in staticRedPoints)
        {
            // Sets the component's type on each static entry, because RedPoint.GetRed looks up
            // RedData by the entry's own type, not by this component's type.
            item.type = type;
        }
        // This subscription is paired with the RemoveEvent call in OnDestroy, so the manager never
        // calls back into a destroyed object.
        GameEventManager.Instance.AddEvent<TrackPointType>(GameEventEnum.UpdatePoint, OnCheck);
    }

    private void OnDestroy()
    {
        GameEventManager.Instance.RemoveEvent<TrackPointType>(GameEventEnum.UpdatePoint, OnCheck);
    }


    private void OnEnable()
    {
        OnCheck(type);

    }

    public void OnCheck(TrackPointType funtionType)
    {
        // Every checker receives every UpdatePoint broadcast, so each one reacts only to its own
        // type.
        if (funtionType != type)
            return;

        // With no registered handler for the type, no marker is touched and the lookup is only
        // logged.
        if (BaseManager<RedPointsDataManager>.Instance.core.ContainsKey(type))
        {
            BaseManager<RedPointsDataManager>.Instance.core[type].OnRedPointChange(staticRedPoints, dynamicRedPoints);
        }
        else
        {
            Debug.Log(string.Format("挂载对象:{0}没有在RedPointsDataManager.Init方法注册方法类代理", name));
        }
    }

    /// <summary>
    /// 添加动态红点实例对象
    /// </summary>
    public void AddDynamicRed(GameObject red, string key)
    {
        // The dynamic list stays null until the first add, and the RedPoint helpers return early
        // on a null dynamic list.
        if (dynamicRedPoints == null)
            dynamicRedPoints = new List<RedObject>();
        var redObject = new RedObject();
        redObject.redPoint = red;
        redObject.type = this.type;
        redObject.key = key;

        dynamicRedPoints.Add(redObject);
    }

    /// <summary>
    /// 删除动态红点实例对象
    /// </summary>
    public void RemoveDynamicRed(string key)
    {
        if (dynamicRedPoints == null)
            dynamicRedPoints = new List<RedObject>();

        // Removes only the first entry whose key matches, so an entry added twice under the same
        // key needs two calls to remove.
        for (int i = 0; i < dynamicRedPoints.Count; i++)
        {
            RedObject redObject = dynamicRedPoints[i];
            if (redObject.key == key)
            {
                dynamicRedPoints.RemoveAt(i);
                break;
            }
        }
    }

    public void ClearContainsKeyRed(string contains)
    {
        if (dynamicRedPoints == null)
            dynamicRedPoints = new List<RedObject>();

        // Walks backwards so that RemoveAt does not shift an unchecked entry into the current
        // index; for example, with keys "a1" and "a2", the argument "a" removes both. An empty
        // argument matches every key.
        for (int i = dynamicRedPoints.Count - 1; i >= 0; i--)
        {
            RedObject redObject = dynamicRedPoints[i];
            if (redObject.key.Contains(contains))
            {
                dynamicRedPoints.RemoveAt(i);
            }            
        }
    }

    /// <summary>
    /// Only the list is emptied: the marker GameObjects keep their current active state until
    /// something else changes them.
    /// </summary>
    public void ClearAllDynamicRed()
    {
        if (dynamicRedPoints != null)
            dynamicRedPoints.Clear();
    }

    void Update()
    {
    }


    /// <summary>
    /// 引用红点信息数据结构；
    /// </summary>
    [System.Serializable]
    public class RedObject
    {
        /// <summary>
        /// 红点名字
        /// </summary>
        [SerializeField]
        public string name;
        /// <summary>
        /// Used only by dynamic entries; RedPoint.GetDynamicRed shows the marker when a RedData
        /// entry carries the same key.
        /// </summary>
        [HideInInspector]
        public string key;   //可指定的动态添加key
        [Header("引用对象")]
        /// <summary>
        /// 对应红点对象
        /// </summary>
        public GameObject redPoint;
        /// <summary>
        /// 红点所属归类
        /// </summary>
        public List<RedType> belongType;
        /// <summary>
        /// 红点类型
        /// </summary>
        [HideInInspector]
        public TrackPointType type;
    }
}
