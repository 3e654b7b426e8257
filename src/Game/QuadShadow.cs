using UnityEngine;

namespace Game
{
    /// <summary>
    /// The scene's shadow object, created once per Scene and named "QuadShadow". EffectFit shows or
    /// hides its shadow camera and quad once each has loaded.
    /// </summary>
    public class QuadShadow : MonoBehaviour
    {
        public Camera m_camera;
        public GameObject m_quad;
    }
}
