/*
 * Lazy singleton for plain classes. The first access through GetInstance, Instance or instance
 * creates T with Activator. Destroy clears the static, so the next access builds a fresh T.
 */
using System;
namespace Util.SingleInstance
{
    public class SingleInstance<T> where T : class, new()
    {

        protected static T s_instance;

        public static T GetInstance()
        {
            if (s_instance == null)
            {
                s_instance = Activator.CreateInstance<T>();
            }
            return s_instance;
        }

        public static T Instance
        {
            get
            {
                return GetInstance();
            }
        }
            

        public static T instance
        {
            get
            {
                return GetInstance();
            }
        }

        public void Destroy()
        {
            s_instance = null;
        }
    }
}
