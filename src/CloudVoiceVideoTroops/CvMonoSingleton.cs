/*
 * Gives each subclass T one shared component instance. Instance first reuses any T already in the
 * scene and only otherwise creates a new GameObject that carries T.
 */
using UnityEngine;

namespace CloudVoiceVideoTroops
{
    public abstract class CvMonoSingleton<T> : MonoBehaviour
        where T : CvMonoSingleton<T>
    {
        static T m_Instance = null;

        public static T Instance
        {

            get
            {
                // Init runs only for an instance created here, not for one that was found already
                // in the scene.
                if (m_Instance == null)
                {
                    //如果没有
                    m_Instance = FindObjectOfType(typeof(T)) as T;
                    //如果还没有
                    if (m_Instance == null)
                    {
                        //如果 m_Instance 为空那么创建一个新的gameObject
                        m_Instance = new GameObject("YvSingleton of " + typeof(T).ToString(),
                                                    typeof(T)).GetComponent<T>();

                        //Call the initialization script
                        m_Instance.Init();
                    }
                }
                return m_Instance;
            }
        }

        public virtual void Init()
        {

        }

        private void OnApplicationQuit()
        {
        }
    }
}
