/*
 * Base for the name label shown over a unit. Initialize attaches it to a parent at a local offset
 * and sets its text. Update turns it to match the main camera's rotation every frame, and Awake
 * sets the type the pool matches it by.
 */
using System;
using UnityEngine;
using Util;

namespace Game
{
    /// <summary>
    /// 头顶名字UI基类
    /// </summary>
    public class HeadTitleBase : GameObjectUnit
    {
        [HideInInspector()]
        public HeadTitleType Type;

        [SerializeField]
        private TextMesh m_name_text;

        protected override void Awake()
        {
            Type = HeadTitleType.Name;
        }

        public virtual void Initialize(Transform _parent, Vector3 _offset, string _name, params object[] _args)
        {
            // worldPositionStays is false, so _offset is taken relative to the parent.
            m_transform.SetParent(_parent, false);
            m_transform.localPosition = _offset;
            m_name_text.text = _name;
        }

        public virtual void UpdateHp(int _cur, int _max)
        {

        }

        void Update()
        {
            // Without a main camera, the rotation is skipped for that frame.
            if (Camera.main == null)
                return;
            transform.rotation = Camera.main.transform.rotation;
        }
    }
}
