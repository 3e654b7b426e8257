/*
 * Base for the pooled skill indicators. The constructor instantiates the type's prefab from
 * SkillIndicatorManager and keeps it across scene loads. Show and Hide switch State between Using
 * and Idle together with the object's active flag. Update raises offsetIsValid once 0.3 seconds of
 * frame time have built up since the last Show.
 */
using System;
using UnityEngine;
using Util.SingleInstance;

namespace Game
{
    [Serializable]
    public class SkillIndicatorBase
    {
        public SkillIndicatorType Type;
        public SkillIndicatorState State;
        public float MaxRange;

        protected Transform m_origin;
        protected GameObject m_go;

        [SerializeField] public bool offsetIsValid;

        public virtual Vector3 vector3 { get; protected set; }
        protected float deltaTime;

        public SkillIndicatorBase(SkillIndicatorType _type)
        {
            Type = _type;
            // GetPrefab indexes a dictionary, so this type's prefab must already be loaded or this
            // throws KeyNotFoundException.
            m_go = UnityEngine.Object.Instantiate(SingleInstance<SkillIndicatorManager>.Instance.GetPrefab(Type)) as GameObject;
            GameObject.DontDestroyOnLoad(m_go);
        }

        public virtual void Show(params object[] _args)
        {
            State = SkillIndicatorState.Using;
            m_go.SetActive(true);
            deltaTime = 0f;
            offsetIsValid = false;
        }

        public void Hide()
        {
            State = SkillIndicatorState.Idle;
            m_go.SetActive(false);
        }

        public virtual void OnCancelState(bool isCancel)
        {
        }

        public virtual void Update()
        {
            deltaTime += Time.deltaTime;
            if (deltaTime >= 0.3f)
            {
                offsetIsValid = true;
            }
        }

        public virtual void Move(Vector3 dir, float ratio)
        {
        }
    }
}
