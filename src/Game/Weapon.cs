/*
 * Places a weapon model at its parent's origin and keeps its renderer on a chosen layer, whether
 * SetLayer runs before or after the model finishes loading.
 */
using Util;
using UnityEngine;

namespace Game
{
    public class Weapon : GameObjectUnit
    {
        private Renderer render;
        private int m_layer;
        private void Start()
        {
            // Zeroed so the weapon sits on its parent's origin with no offset, rotation or scale
            // change.
            m_transform.localPosition = Vector3.zero;
            m_transform.localRotation = Quaternion.identity;
            m_transform.localScale = Vector3.one;
        }

        /// <summary>
        /// The layer stored by SetLayer is applied to the renderer found, on a child or on this
        /// object itself.
        /// </summary>
        protected override void LoadOver()
        {
            base.LoadOver();
            // The lookup runs only while no renderer is cached, so the renderer is found once.
            if (render == null)
            {
                render = m_transform.GetComponentInChildren<Renderer>();
                if (render == null)
                {
                    render = m_transform.GetComponent<Renderer>();
                }
                if (render != null)
                {
                    render.gameObject.layer = m_layer;
                }
            }
        }

        public void SetLayer(int layer)
        {
            // Applied now if the renderer already exists, and kept for LoadOver otherwise.
            if (render != null)
            {
                render.gameObject.layer = layer;
            }
            m_layer = layer;
        }
    }
}
