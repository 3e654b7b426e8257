/*
 * Pools head titles by type. Initialize loads the Name and NameWithHp prefabs. ShowTitle takes an
 * idle title of the requested type, or instantiates a new one, and initialises it. RecycleTitle
 * detaches and hides a title and returns it to the idle list. Titles persist across scene loads
 * and are reused rather than destroyed here.
 */
using Util.SingleInstance;
using System.Collections.Generic;
using System;
using UnityEngine;
using Util.Resources;

namespace Game
{
    public class HeadTitleManagerInstance : SingleInstance<HeadTitleManager>
    {
    }

    /// <summary>
    /// 头顶名字管理器
    /// </summary>
    public class HeadTitleManager
    {
        //空闲使用中的UI
        private List<HeadTitleBase> m_idle_title = new List<HeadTitleBase>();

        /// <summary>
        /// Filled by asynchronous load callbacks. A type can be instantiated only after its prefab
        /// has arrived, otherwise the lookup in _getIdleTitle throws. A second Initialize throws on
        /// the duplicate Add.
        /// </summary>
        private Dictionary<HeadTitleType, UnityEngine.Object> m_prefabs = new Dictionary<HeadTitleType, UnityEngine.Object>();

        public void Initialize()
        {
            ResourceManager.Instance.LoadGameObject("HeadTitleBase", (GameObject go) =>
            {
                m_prefabs.Add(HeadTitleType.Name, go);
            }, true);

            ResourceManager.Instance.LoadGameObject("HeadTitleWithHp", (GameObject go) =>
            {
                m_prefabs.Add(HeadTitleType.NameWithHp, go);
            }, true);
        }

        //显示名字
        public HeadTitleBase ShowTitle(HeadTitleType _type, Transform _parent, Vector3 _offset, string _name, params object[] _args)
        {
            //获取UI
            HeadTitleBase title = _getIdleTitle(_type);
            //显示
            title.Initialize(_parent, _offset, _name, _args);

            return title;
        }

        //回收头顶名字
        public void RecycleTitle(HeadTitleBase _title)
        {
            // Unparenting keeps the pooled title alive when its former parent is destroyed.
            _title.transform.SetParent(null);
            _title.gameObject.SetActive(false);

            m_idle_title.Add(_title);
        }

        //获取一个空闲UI
        private HeadTitleBase _getIdleTitle(HeadTitleType _type)
        {
            // Scans from the end so that RemoveAt works at the tail and the indices still to visit
            // stay valid. The Type compared is the one set in the prefab class's Awake.
            for (int index = m_idle_title.Count - 1; index >= 0; --index)
            {
                if (m_idle_title[index].Type == _type)
                {
                    HeadTitleBase title = m_idle_title[index];
                    m_idle_title.RemoveAt(index);
                    title.gameObject.SetActive(true);
                    return title;
                }
            }

            GameObject go = UnityEngine.Object.Instantiate(m_prefabs[_type]) as GameObject;
            // New titles survive scene changes, matching the pool's lifetime.
            GameObject.DontDestroyOnLoad(go);
            return go.GetComponent<HeadTitleBase>();
        }
    }
}
