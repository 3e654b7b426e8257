/*
 * Base for pooled in-scene characters. Subclasses supply the state machine, skill control,
 * character type, click handling and runtime info, while this class loads the model and ground
 * shadow, reacts to hits, knockback and death, and orders characters by distance. LoadResource
 * uses a pooled object when it already carries a CharacterMeshContrll; otherwise it loads and
 * instantiates the model asynchronously, then parents it, fires getMesh and calls LoadOver.
 * PoolUnInitObject returns the model and shadow to ResourcePoolManager under the same keys used to
 * fetch them.
 */
using ProtoMessage;
using System;
using System.Collections.Generic;
using Util;
using Util.Pool;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.Rendering;
using Util.DebugTools;
using Util.Resources;
using Util.SingleInstance;

namespace Game
{
    //角色单元基类
    public abstract class CharacterUnitBase : GameObjectUnit, IPoolObjectBase, IComparable<CharacterUnitBase>
    {
        /// <summary>
        /// 资源名称
        /// </summary>
        protected string m_resName;
        /// <summary>
        /// 美术角色
        /// </summary>
        public CharacterMeshContrll meshControl;
        /// <summary>
        /// 寻路控制
        /// </summary>
        public NavPathControl m_navControl;
        /// <summary>
        /// 阴影
        /// </summary>
        public GameObject m_shadow;
        /// <summary>
        /// 动态数据
        /// </summary>
        public abstract CharacterBaseInfo mInfoBase { get; }
        /// <summary>
        /// 是否预备死亡状态（即血量rpc下来最后一个为0，下一步切换成死亡状态的判断依据）
        /// </summary>
        public bool m_bWillDead;

        /// <summary>
        /// Awake的时候调用
        /// </summary>
        public Action<CharacterMeshContrll> getMesh;

        /// <summary>
        /// Set by PoolInitObject after the first Init call, so later pool reuse skips Init; nothing
        /// here clears it.
        /// </summary>
        protected bool m_bInit;

        public string ResName
        {
            set
            {
                m_resName = value;
            }
            get
            {
                return m_resName;
            }
        }
        protected override void Awake()
        {
            base.Awake();
        }

        protected virtual void Start()
        {

        }

        //状态机
        public abstract void ChangeState(CharacterStateType type, params object[] args);
        public abstract CharacterStateType GetState();
        //释放技能控制接口
        public abstract ICharacterSkillControl GetSkillControl();
        public abstract CharacterType GetCharacterType();
        //射线检测被点击
        public abstract void OnRayClick();
        public abstract void OnClickRelease();
        //播放泡泡
        public virtual void PlayPopTalk(string content) { }
        //播放HUD接口
        public virtual void PlayHUD(HUDShowMode mode = HUDShowMode.NoChange) { }
        //刷新BUFF接口
        public virtual void OnUpdateBuff(BuffInfo info)
        {
        }
        //攻击时间点触发接口
        public virtual void OnAttack(SkillDef skillInfo, CharacterUnitBase caster, List<HurtResult> damageList)
        {
            // Never changed below, so OnAttackHit runs on every call, whether or not a hit effect
            // was played.
            bool ifPlayHitEffectAfterDamageResult = true;
            if (skillInfo != null)
            {
                var Info = skillInfo.skillEffectInfo;
                // The hit effect plays only for a skill whose effect info names a non-empty hit
                // effect.
                if (Info != null && Info.m_hitEffect != null)
                {
                    if (!string.IsNullOrEmpty(Info.m_hitEffect.m_effectName))
                    {
                        SingleInstance<EffectManager>.instance.PlayHitEffect(skillInfo, this);
                    }
                }
            }

            if (ifPlayHitEffectAfterDamageResult)
            {
                OnAttackHit();
            }
        }

        //攻击命中接口
        public void OnAttackHit()
        {
            if (meshControl != null)
            {
                meshControl.AttackHit();
            }
        }

        //被击退接口
        public void OnHitBack(PersonRepel repel, SkillDef skillInfo)
        {
            // A knockback without a destination is ignored, and so is one that arrives after
            // death.
            if (repel == null || repel.destination == null)
            {
                return;
            }
            //判断死亡
            if (GetState() == CharacterStateType.DEAD_STATE)
                return;
            Vector3 endPos = Helper.NetV3ToV3(repel.destination, false);
            // A zero Y direction together with a destination at the origin is treated as an empty
            // knockback.
            if (repel.dircetionY == 0 && endPos == Vector3.zero)
                return;
            // Turns the unit to face back along the push, flattened to the ground plane. Standing
            // at (0,0,0) and pushed to (0,0,-2) gives dir (0,0,2), so forward becomes +Z while the
            // unit moves toward -Z.
            Vector3 dir = m_transform.position - endPos;
            if(dir != Vector3.zero)
            {
                dir.y = 0;
                dir.Normalize();
                m_transform.forward = dir;
            }
            // The hit-back state receives the destination first and the skill second.
            ChangeState(CharacterStateType.HITBACK_STATE, new object[] { endPos, skillInfo });
        }

        public void LoadShadow()
        {
            //玩家角色不用资源异步阴影
            if(GetCharacterType()==CharacterType.MainCharacter)
            {
                return;
            }
            // Each unit gets one shadow; once a shadow is attached, further calls do nothing.
            if (null != m_shadow)
                return;
            // The pool is tried first. On a miss, the prefab is loaded asynchronously and a new
            // instance is made in the callback.
            GameObject go = ResourcePoolManager.instance.GetGameObject("Shadow");
            if (go == null)
            {
                ResourceManager.GetInstance().LoadGameObject("Shadow", (GameObject asset) =>
                {
                    if (asset == null)
                    {
                         UnityEngine.Debug.LogWarning("shadow asset is null");
                        return;
                    }

                    GameObject shadow = GameObject.Instantiate(asset);
                    if (shadow == null)
                    {
                        DebugHelper.LogError("shadow is null");
                        return;
                    }

                    // Attaching and placing the shadow matches the pooled branch: 0.1 above the
                    // unit's origin and turned 90 degrees about the local X axis.
                    m_shadow = shadow;
                    Helper.AddChild(m_transform, m_shadow.transform);
                    Transform shadowTransform = m_shadow.transform;
                    shadowTransform.localPosition = new Vector3(0, 0.1f, 0);
                    shadowTransform.localRotation = Quaternion.Euler(90, 0, 0);
                },true);
            }
            else
            {
                m_shadow = go;
                Helper.AddChild(m_transform, m_shadow.transform);
                Transform shadowTransform = m_shadow.transform;
                shadowTransform.localPosition = new Vector3(0, 0.1f, 0f);
                shadowTransform.localRotation = Quaternion.Euler(90, 0, 0);
            }
        }

        public override void LoadResource(string name)
        {
            // Stored first because the load callback reads it, and PoolUnInitObject later uses it
            // as the pool key when recycling the model.
            m_resName = name;

            GameObject go = ResourcePoolManager.instance.GetGameObject(m_resName);
            CharacterMeshContrll mesh = null;
            if (go != null)
            {
                mesh = go.GetComponent<CharacterMeshContrll>();
            }

            // A pooled object without a CharacterMeshContrll is not used, and the resource is
            // loaded afresh instead.
            if (mesh == null)
            {
                ResourceManager.GetInstance().LoadGameObject(m_resName, (GameObject asset) =>
                {
                    if (asset == null)
                    {
                        DebugHelper.LogError("res not have " + m_resName);
                        return;
                    }

                    GameObject model = GameObject.Instantiate(asset);
                    meshControl = model.GetComponent<CharacterMeshContrll>();
                    if (meshControl == null)
                    {
                        // A loaded model that lacks the controller gets one added, so meshControl
                        // is non-null from here on.
                        meshControl = model.AddComponent<CharacterMeshContrll>();
                    }

                    // Renames the instance's GameObject to the resource name.
                    meshControl.name = m_resName;

                    Transform t = meshControl.transform;
                    Helper.AddChild(m_transform, t);
                    // Resets the local transform so the model sits exactly on the unit's origin at
                    // unit scale.
                    t.localPosition = Vector3.zero;
                    t.localScale = Vector3.one;
                    t.localRotation = Quaternion.identity;
                    // getMesh sees the attached controller before LoadOver runs, and the pooled
                    // branch keeps the same order.
                    getMesh?.Invoke(meshControl);
                    LoadOver();
                },true);
            }
            else
            {
                meshControl = mesh;
                Transform t = meshControl.transform;
                Helper.AddChild(m_transform, t);
                t.localPosition = Vector3.zero;
                t.localScale = Vector3.one;
                t.localRotation = Quaternion.identity;
                getMesh?.Invoke(meshControl);
                LoadOver();
            }

        }

        /// <summary>
        /// 美术动画事件
        /// </summary>
        /// <param name="index"></param>
        protected virtual void OnAnimationEvent(int index)
        {
        }

        /// <summary>
        /// 角色身上的BUFF列表，用于取buff的图标
        /// </summary>
        /// <returns></returns>
        public virtual Dictionary<long, BuffAttribute> GetBuffs()
        {
            // Base units report no buffs, so callers must allow for null.
            return null;
        }


        /// <summary>
        /// Only two MessageCharacter instances are ordered, by ascending DistanceToMainCharacter,
        /// so a sort puts the nearest first; distances 3 and 5 give -1. Any other pairing compares
        /// as equal.
        /// </summary>
        public int CompareTo(CharacterUnitBase other)
        {
            MessageCharacter mc = this as MessageCharacter;
            MessageCharacter omc = other as MessageCharacter;

            if (mc != null && omc != null)
            {
                return mc.DistanceToMainCharacter.CompareTo(omc.DistanceToMainCharacter);
            }

            return 0;            
        }


        /// <summary>
        /// 获取角色交互目标的类型
        /// </summary>
        /// <returns></returns>
        public virtual BattleTargetType GetBattleTargetType()
        {
            return BattleTargetType.Interactive_Able;
        }
        public virtual bool GetNinjaState() { return false; }

        public virtual void OnStateDead(bool b)
        {
            // Only true switches to the dead state; false leaves the current state unchanged.
            if (b)
            {
                ChangeState(CharacterStateType.DEAD_STATE);
            }
           
        }

        public virtual void OnFlagStateImmobilize(bool b)
        {
        }
        public virtual void OnFlagStateHiding(bool b)
        {
        }
        public virtual void OnFlagStateDizziness(bool b)
        {
        }
        public virtual void OnFlagStateSilence(bool b)
        {
        }
        public virtual void OnFlagStateCruel(bool b)
        {
        }
        public virtual void OnFlagStateShield(bool b)
        {
        }
        public virtual void OnFlagStatePuzzle(bool b)
        {
        }
        public virtual void OnFlagStateSkillDrift(bool b)
        {
        }
  
        protected virtual void Init()
        {

        }

        
        /// <summary>
        /// 在对象池中初始化时调用
        /// </summary>
        public virtual void PoolInitObject()
        {
            if (m_bInit)
            {
                return;
            }

            Init();

            m_bInit = true;

        }

        /// <summary>
        /// 在对象池中销毁时调用
        /// </summary>
        public virtual void PoolUnInitObject()
        {
            // The model is recycled only when LoadResource has recorded a resource name.
            if (meshControl != null && !string.IsNullOrEmpty(m_resName))
            {
                ResourcePoolManager.instance.Recycle(m_resName, meshControl.gameObject);
            }
            if (m_shadow != null)
            {
                // Returned under the same "Shadow" key that LoadShadow fetches with. It is then
                // cleared so a reused unit gets a shadow again.
                ResourcePoolManager.instance.Recycle("Shadow", m_shadow);
                m_shadow = null;
            }
        }

        public NavPathControl GetNavPathControl()
        {
            return m_navControl;
        }

        public Transform GetTransform()
        {
            return m_transform;
        }

        public GameObject GetGameObject()
        {
            return this.gameObject;
        }

    }
}
