/*
 * Generic MonoBehaviour singleton. The static holds the T component that last ran Awake; if none
 * has, the first access creates a new GameObject named after T.
 */
using UnityEngine;
namespace Util.SingleInstance
{
    public class MonoSingleInstance<T> : MonoBehaviour where T : MonoBehaviour
    {

        private static T s_instance;

        protected virtual void Awake()
        {
            // Each Awake overwrites the static, so the most recently woken T becomes the instance.
            s_instance = GetComponent<T>();
        }

        /// <summary>
        /// 获得单实例对象，如果场景中存在,就返回，如果不存在就自动创建一个
        /// </summary>
        /// <returns></returns>
        public static T GetInstance()
        {
            if (s_instance == null)
            {
                GameObject go = new GameObject();
                s_instance = go.AddComponent<T>();
                go.name = typeof(T).Name.ToString();
            }
            return s_instance;
        }

        public static T instance
        {
            get
            {
                return GetInstance();
            }
        }



    }
}
