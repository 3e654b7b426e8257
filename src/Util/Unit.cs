/*
 * Plain wrapper class that loads a prefab, instantiates it and exposes the copy's component of
 * type T as Controller. Controller stays null until the load callback has run, and LoadOver is
 * called after that.
 */
namespace Util
{
    using System;
    using UnityEngine;
    using Util.Resources;
    using Util.SingleInstance;

    public abstract class Unit<T> where T : MonoBehaviour
    {
        private T m_control;

        protected Unit()
        {
        }

        public abstract void LoadOver();

        public T Controller
        {
            get
            {
                return this.m_control;
            }
        }

        public virtual void LoadResource(string resName)
        {
            SingleInstance<ResourceManager>.GetInstance().LoadGameObject(resName, delegate (GameObject go) {
                GameObject clone = UnityEngine.Object.Instantiate<GameObject>(go);
                // Uses the clone's existing T component when it has one, and otherwise adds one.
                this.m_control = clone.GetComponent<T>();
                if (this.m_control == null)
                {
                    this.m_control = clone.AddComponent<T>();
                }
                this.LoadOver();
            }, true);
        }
    }
}
