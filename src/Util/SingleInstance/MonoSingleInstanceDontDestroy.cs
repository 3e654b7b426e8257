/*
 * Singleton that survives scene loads. Awake records the T component and marks it
 * DontDestroyOnLoad. GetInstance creates a named GameObject on first access. DestroyThis destroys
 * the object and clears the static, so a later access builds a new one. sTransform returns a
 * transform only for an instance created through GetInstance.
 */
using UnityEngine;
namespace Util.SingleInstance
{
    public class MonoSingleInstanceDontDestroy<T> : MonoBehaviour where T : MonoBehaviour
    {

        protected static T s_instance;
        static bool m_bDestroy = false;
        protected static Transform s_transform;

        protected virtual void Awake()
        {
            s_instance = GetComponent<T>();
            if (s_instance != null)
            {
                // DontDestroyOnLoad on a component applies to its whole GameObject, and it only
                // takes effect for root objects.
                DontDestroyOnLoad(s_instance);
            }
        }


        /// <summary>
        /// 获得单实例对象，如果场景中存在,就返回，如果不存在就自动创建一个
        /// </summary>
        /// <returns></returns>
        public static T GetInstance()
        {

            if (s_instance == null)
            {
                if (m_bDestroy)
                {
                    return s_instance;
                }
                // Any exception during creation is ignored, and whatever s_instance holds is
                // returned.
                try
                {
                    GameObject go = new GameObject();
                    go.name = typeof(T).Name.ToString();

                    s_transform = go.transform;
                    // AddComponent runs Awake immediately, which sets s_instance again and calls
                    // DontDestroyOnLoad on the component.
                    s_instance = go.AddComponent<T>();
                    DontDestroyOnLoad(go);
                }
                catch (System.Exception)
                {
                }
               
            }


            return s_instance;
        }

        public static Transform sTransform()
        {
            return s_transform;
        }


        public static T instance
        {
            get
            {
                return GetInstance();
            }
        }


        /// <summary>
        /// 销毁自身
        /// </summary>
        public static void DestroyThis()
        {
            if (s_instance != null)
            {
                Destroy(s_instance.gameObject);
            }
            // Destroy takes effect at the end of the frame, but the static is cleared now, so a
            // GetInstance call in the same frame creates another object.
            s_instance = null;
        }

        protected virtual void OnDestroy()
        {
        }
    }

}
