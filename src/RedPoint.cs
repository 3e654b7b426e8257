/*
 * Base class for the per-feature red-point handlers. OnRedPointChange stores the lists passed by
 * AutoRedPointCheck and then calls the subclass's UpdateRed, which can use SetStaticRedObj and
 * SetDynamicRedObj to toggle each marker against RedPointsDataManager.RedData for the marker's
 * type. A static marker shows when any data entry's type is in its belongType. A dynamic marker
 * shows when a data entry's key equals its key. The stored lists are replaced on every change
 * call.
 */
using System.Collections.Generic;
using Util;
using System.Linq;

/// <summary>
/// 红点类
/// </summary>
public abstract class RedPoint
{
    /// <summary>
    /// 挂静态红点点对象数据结构
    /// </summary>
    protected List<AutoRedPointCheck.RedObject> staticObjects;
    /// <summary>
    /// 动态挂动态红点点对象数据结构
    /// </summary>
    protected List<AutoRedPointCheck.RedObject> dynamicObjects;

    /// <summary>
    /// 子类实现的虚方法。响应消息后更新红点
    /// </summary>
    public abstract void UpdateRed();

    /// <summary>
    /// 根据名字从静态红点对象数据结构获取对象
    /// </summary>
    /// <param name="name">红点名字</param>
    /// <param name="isDynamic">是否为动态红点</param>
    /// <returns></returns>
    protected AutoRedPointCheck.RedObject GetRedObject(string name, bool isDynamic = false)
    {
        if (isDynamic)
        {
            // The dynamic list is null when the component never added a dynamic marker.
            if (dynamicObjects == null) return null;
            foreach (var item in dynamicObjects)
            {
                if (item.name == name)
                {
                    return item;
                }
            }
        }
        else
        {
            foreach (var item in staticObjects)
            {
                if (item.name == name)
                {
                    return item;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 刷新计算
    /// </summary>
    /// <param name="staticObjects"></param>
    /// <param name="dynamicObjects"></param>
    public virtual void OnRedPointChange(List<AutoRedPointCheck.RedObject> staticObjects, List<AutoRedPointCheck.RedObject> dynamicObjects)
    {
        // These are the component's own lists, not copies, so entries added or removed there are
        // visible here on the next change call.
        this.staticObjects = staticObjects;
        this.dynamicObjects = dynamicObjects;
        UpdateRed();
    }
    /// <summary>
    /// 设置静态红点
    /// </summary>
    protected void SetStaticRedObj()
    {
        foreach (var item in staticObjects)
        {
            item.redPoint.SetActive(GetRed(item));
        }
    }
    /// <summary>
    /// 返回静态红点是否显示（根据类型匹配当前功能下所有具备红点）
    /// </summary>
    /// <param name="redInfo">红点信息</param>
    /// <returns></returns>
    protected bool GetRed(AutoRedPointCheck.RedObject redInfo)
    {
        List<RedPointsDataManager.Red> data;
        if (BaseManager<RedPointsDataManager>.Instance.RedData.TryGetValue(redInfo.type, out data))
        {
            var belongType = redInfo.belongType;
            // An empty belongType, or one whose first element is NONE, keeps the marker hidden
            // whatever the data holds.
            if (belongType.Count > 0 && redInfo.belongType[0] != RedType.NONE)
            {
                return IsContains(data, belongType);
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true when at least one type appears in both lists. For example, data types {A,B,B}
    /// give the distinct set {A,B}; removing y={B,C} leaves {A}, and since 1 &lt; 2 the result is
    /// true. With y={C}, both counts stay at 2 and the result is false.
    /// </summary>
    private bool IsContains(List<RedPointsDataManager.Red> list, List<RedType> y)
    {
        List<RedType> types = new List<RedType>();
        foreach (var item in list)
        {
            types.Add(item.type);
        }
        var distinctTypes = types.Distinct().ToList<RedType>();
        var diffResult = distinctTypes.Except(y).ToList<RedType>();
        if (diffResult.Count < distinctTypes.Count)
        {
            return true;
        }
        return false;
    }

    protected void SetDynamicRedObj()
    {
        if (dynamicObjects == null) return;

        foreach (var item in dynamicObjects)
        {
            item.redPoint.SetActive(GetDynamicRed(item));
        }
    }

    protected bool GetDynamicRed(AutoRedPointCheck.RedObject redInfo)
    {
        List<RedPointsDataManager.Red> data;
        if (BaseManager<RedPointsDataManager>.Instance.RedData.TryGetValue(redInfo.type, out data))
        {
            // A linear search over the type's data entries; the first matching key is enough to
            // show the marker.
            foreach (var item in data)
                if (item.key == redInfo.key)
                {
                    return true;
                }
            return false;
        }
        return false;
    }
}
