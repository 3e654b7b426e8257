/*
 * Reuses prefab clones for plain logic objects that do not derive from MonoBehaviour. ItemPoolEx
 * keeps idle items in Pool and active ones in Items. Get reuses the first idle item, or wraps a
 * new clone placed under the prefab's parent with the prefab's local position and scale.
 * RemoveItem and RemoveAll hide items and move them back to Pool, while ClearPool destroys every
 * root and empties both lists. PoolExItemBase owns the root GameObject and switches it on or off.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 用于没有继承 Mono 的 loginc脚本
/// 优化池
/// </summary>
public class ItemPoolEx<T> where T : PoolExItemBase, new()
{
    public List<T> Pool;
    public List<T> Items;
    public GameObject Pfab;
    public ItemPoolEx(GameObject _Pfab)
    {
        Pool = new List<T>();
        Items = new List<T>();
        this.Pfab = _Pfab;
    }

    public virtual T Get()
    {
        T m_newItem = null;
        if (Pool.Count > 0)
        {
            // The item stays in Pool here; AddUse moves it from Pool to Items.
            m_newItem = Pool[0];
        }
        else
        {
            m_newItem = new T();
            var m_gameobj = GameObject.Instantiate(Pfab);
            m_gameobj.transform.SetParent(Pfab.transform.parent);
            m_gameobj.transform.localPosition = Pfab.transform.localPosition;
            m_gameobj.transform.localScale = Pfab.transform.localScale;
            m_newItem.InitRoot(m_gameobj);
        }
        AddUse(m_newItem);
        return m_newItem;
    }

    protected virtual void AddUse(T _item)
    {
        if (Pool.Contains(_item))
        {
            Pool.Remove(_item);
        }
        _item.OnUse();
        Items.Add(_item);
    }

    /// <summary>
    /// 通常需要把该obj隐藏
    /// </summary>
    public virtual void RemoveItem(T _Item)
    {
        // Items not in use are ignored, so returning an item twice does not put it in Pool twice.
        if (Items.Contains(_Item))
        {
            _Item.OnHide();
            Pool.Add(_Item);
            Items.Remove(_Item);
        }
    }
    /// <summary>
    /// 通常需要把该obj隐藏
    /// </summary>
    public virtual void RemoveAll()
    {
        foreach (var item in this.Items)
        {
            item.OnHide();
            Pool.Add(item);
        }
        // Cleared after the loop, because changing Items during the foreach would throw.
        Items.Clear();
    }

    /// <summary>
    /// 通常需要把该obj destroy掉
    /// </summary>
    public virtual void ClearPool()
    {
        foreach (var item in Pool)
        {
            item.OnDisable();
        }
        foreach (var item in this.Items)
        {
            item.OnDisable();
        }
        Pool.Clear();
        Items.Clear();
    }


}

/// <summary>
/// 池公共 item 类
/// </summary>
public class PoolExItemBase
{
    public PoolExItemBase()
    {

    }

    public GameObject root { get; private set; }
    public virtual void InitRoot(GameObject root)
    {
        this.root = root;
    }

    public virtual void OnUse()
    {
        SetItemActive(true);
    }

    public virtual void OnHide()
    {
        SetItemActive(false);
    }

    public virtual void OnDisable()
    {
        // Skips items whose InitRoot was never called.
        if (null == root)
        {
            return;
        }
        GameObject.Destroy(root);
    }

    void SetItemActive(bool _IsActive)
    {
        if (null == root)
        {
            return;
        }
        root.SetActive(_IsActive);
    }

}

/// <summary>
/// UI专用的对象池
/// </summary>
public class UIItemPoolEx<T> : ItemPoolEx<T> where T : PoolExItemBase, new()
{
    public UIItemPoolEx(GameObject _Pfab) : base(_Pfab)
    {

    }
}
