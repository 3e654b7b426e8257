/*
 * Shows a map effect object. On creation, the info looks up a skill definition by modelID, and
 * that definition's keep effect name becomes the prefab to load. The loaded prefab is parented
 * under the object and its particles and animators are restarted. The object gets a collider, but
 * its click handlers do nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using Util;
using Util.Resources;

//地图特效

namespace Game
{
    //地图上的机关
    class SceneEffect : MessageCharacter
    {
        Transform m_effect = null;

        SceneEffectInfo m_info = new SceneEffectInfo();
        public override CharacterBaseInfo mInfoBase { get { return m_info; } }

        public override void CreateByMessage(ProtoMessage.MapObject message)
        {
            base.CreateByMessage(message);
            m_info.CreateByMessage(message);
            // An empty effect name skips loading, but the collider is still created, with size at
            // least 1.
            if (m_info.MeshName != string.Empty)
                LoadResource(m_info.MeshName);

            InitCollider(Mathf.Max(1, m_info.Size));
        }

        public override void PoolUnInitObject()
        {
            base.PoolUnInitObject();
        }

        protected override void OnRelease()
        {
            base.OnRelease();
            if (m_effect != null)
            {
                Object.DestroyImmediate(m_effect.gameObject);
            }
        }

        public override void LoadResource(string name)
        {
            // Any earlier effect instance is destroyed first, so a reload replaces it instead of
            // adding a second one.
            if (m_effect != null)
            {
                Object.DestroyImmediate(m_effect.gameObject);
                m_effect = null;
            }

            Util.SingleInstance.SingleInstance<ResourceManager>.GetInstance().LoadGameObject(name,
                (go) =>
                {
                    GameObject effectGo = Object.Instantiate(go);
                    m_effect = effectGo.transform;

                    Helper.AddChild(m_transform, m_effect);
                    m_effect.localPosition = Vector3.zero;

                    List<Transform> effectTransformList = Helper.GetAllChildTransform(m_effect);
                    // Each child ParticleSystem is stopped and then played, and each Animator's
                    // object is deactivated and then reactivated, so the new instance starts its
                    // particles and animations from the beginning.
                    foreach (Transform obj in effectTransformList)
                    {
                        ParticleSystem particle = obj.gameObject.GetComponent<ParticleSystem>();
                        Animator animator = obj.gameObject.GetComponent<Animator>();
                        if (particle != null)
                        {
                            particle.Stop();
                            particle.Play();
                        }

                        if (animator != null)
                        {
                            animator.gameObject.SetActive(false);
                            animator.gameObject.SetActive(true);
                        }
                    }
                }, true);
        }

        public override CharacterType GetCharacterType()
        {
            return CharacterType.SceneEffect;
        }

        public override void OnRayClick()
        {

        }

        public override void OnClickRelease()
        {

        }
    }

    //场景特效的属性
    public class SceneEffectInfo : CharacterBaseInfo
    {
        /// <summary>
        /// Set in CreateByMessage; MeshName reads it, so MeshName must not be read before
        /// CreateByMessage has run.
        /// </summary>
        SkillDef m_def;

        public void CreateByMessage(ProtoMessage.MapObject message)
        {
            this.id = message.id;
            m_def = SkillDefManager.instance.GetDataByID(message.modelID, 1);
        }

        public override string MeshName
        {
            get
            {
                if (m_def.skillEffectInfo != null)
                {
                    return m_def.skillEffectInfo.m_keepEffect.m_effectName;
                }
                return string.Empty;
            }
            // Assignments are ignored; the name always comes from m_def.
            protected set
            {
            }
        }
    }
}
