/*
 * Base MonoBehaviour for scene objects that load a prefab asynchronously and attach a copy of it
 * as a child. LoadResource asks ResourceManager for the prefab. ResourceLoadOver then instantiates
 * it under this object with a reset local transform and calls the LoadOver hook. OnDestroy
 * forwards to the OnRelease hook.
 */
namespace Util
{
    using System;
    using UnityEngine;
    using Util.Resources;
    using Util.SingleInstance;

    public class GameObjectUnit : MonoBehaviour
    {
        [HideInInspector]
        public Transform m_transform;
        private Behaviour m_beh;

        /// <summary>
        /// Caches the transform and this component. Subclasses that override Awake should call
        /// base.Awake, because AddChild, ResourceLoadOver and SetEnable use these fields.
        /// </summary>
        protected virtual void Awake()
        {
            this.m_transform = base.transform;
            this.m_beh = this;
        }

        public void AddChild(Transform c)
        {
            Helper.AddChild(this.m_transform, c);
        }

        private void OnDestroy()
        {
            this.OnRelease();
        }

        protected virtual void OnRelease()
        {
        }

        public virtual void LoadResource(string name)
        {
            SingleInstance<ResourceManager>.GetInstance().LoadGameObject(name, new Action<GameObject>(this.ResourceLoadOver), true);
        }

        public virtual void ResourceLoadOver(GameObject go)
        {
            // When no prefab arrives, nothing is created and LoadOver is not called.
            if (go != null)
            {
                GameObject clone = UnityEngine.Object.Instantiate<GameObject>(go);
                Helper.AddChild(this.m_transform, clone.transform);
                clone.transform.localPosition = Vector3.zero;
                clone.transform.localScale = Vector3.one;
                clone.transform.localRotation = Quaternion.identity;
                this.LoadOver();
            }
        }

        protected virtual void LoadOver()
        {
        }

        public virtual void SetEnable(bool b)
        {
            // m_beh is this component, so only its own enabled flag changes, not the GameObject's
            // active state.
            this.m_beh.enabled = b;
        }
    }
}
