/*
 * Head title with an HP bar: the sprite's width follows the HP ratio on a bar 2 units wide.
 */
using System;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 头顶带血条的名字
    /// </summary>
    public class HeadTitleWithHp : HeadTitleBase
    {
        [SerializeField]
        private SpriteRenderer m_hp_render;

        protected override void Awake()
        {
            Type = HeadTitleType.NameWithHp;
        }

        /// <summary>
        /// The extra _args are not forwarded to the base.
        /// </summary>
        public override void Initialize(Transform _parent, Vector3 _offset, string _name, params object[] _args)
        {
            base.Initialize(_parent, _offset, _name);
        }

        public override void UpdateHp(int _cur, int _max)
        {
            // Width is 2 × cur/max, and the sprite is shifted so its left edge stays at -1: 50 of
            // 100 gives width 1 at x -0.5, spanning -1 to 0.
            m_hp_render.size = new Vector2(2.0f * _cur / _max, m_hp_render.size.y);
            m_hp_render.transform.localPosition = new Vector3(m_hp_render.size.x / 2.0f - 1.0f, 0.0f, 0.0f);
        }
    }
}
