/*
 * MonoBehaviour singleton that never creates its own GameObject. The instance is whichever T last
 * ran Awake. GetInstance returns null before that and after OnDestroy.
 */
using UnityEngine;
namespace Util.SingleInstance
{
    public class MonoSingleInstanceNoCreate<T> : MonoBehaviour where T : MonoBehaviour
    {

        protected Transform m_transform;

        private static T s_instance;
        public Transform mTransform
        {
            get
            {
                return m_transform;
            }
        }

        protected virtual void Awake()
        {

            s_instance = GetComponent<T>();
            if (s_instance == null)
            {
                // If this GameObject has no T, one is added, and its own Awake then sets
                // s_instance again.
                s_instance = gameObject.AddComponent<T>();
            }
            m_transform = transform;
        }

        /// <summary>
        /// 获得单实例对象
        /// </summary>
        /// <returns></returns>
        public static T GetInstance()
        {
            return s_instance;
        }

        public static T instance
        {
            get
            {
                return GetInstance();
            }
        }

        public void OnDestroy()
        {
            // Any destroyed instance clears the static, even one that is no longer the current
            // instance.
            s_instance = null;
            m_transform = null;
        }

    }
}
