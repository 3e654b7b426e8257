/*
 * Runtime parts of a visual effect. EffectUnit is the root object the effect manager places:
 * LoadResource instantiates the prefab as a zeroed child carrying EffectParticleControl, and the
 * setters pick a PlayType. Update then calls UpdateEffect every frame to follow a bone, fly along
 * a curve or count down a lifetime, destroying its own GameObject when it ends.
 * EffectParticleControl estimates a play time from the prefab's particle systems and animator
 * clips. PreSkillEffect fixes particle lifetime and layer on Awake, also in the editor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Util;
using Util.Pool;
using Util.Resources;
using Util.SingleInstance;

/// <summary>
/// ExecuteInEditMode lets Awake run in the editor as well, so particle systems pick up 持续时间 and the
/// fixed layer there too. GetComponentsInChildren includes this object and, by default, only active
/// children.
/// </summary>
[ExecuteInEditMode]
public class PreSkillEffect : MonoBehaviour
{
    public float 持续时间 = 3f;
    private void Awake()
    {
        ParticleSystem[] systems = transform.GetComponentsInChildren<ParticleSystem>();
        foreach(ParticleSystem p in systems)
        {
            p.startLifetime = 持续时间;
            p.gameObject.layer = 22;
        }
    }
}

namespace Game
{
    public class EffectParticleControl : GameObjectUnit, IPoolObjectBase
    {
        public string m_resName;

        List<Animator> m_animatorList = new List<Animator>();
        List<ParticleSystem> m_particleList = new List<ParticleSystem>();
        private float m_time;

        public float Time
        {
            get
            {
                return m_time;
            }
        }

        /// <summary>
        /// The pool hooks only toggle the object's active state.
        /// </summary>
        public void PoolInitObject()
        {
            this.gameObject.SetActive(true);
        }

        public void PoolUnInitObject()
        {
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// Estimates a play time into m_time. Each emitting particle system assigns rather than
        /// takes a maximum, so the last one scanned wins: startDelay 0.5, duration 2 and
        /// startLifetime 1 give 0.5 + 2 + 1 = 3.5, or 0.5 + 1 + 1 = 2.5 when emissionRate is 0.
        /// Animator clips then raise m_time to the longest clip length.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            List<Transform> _transformChildList = Helper.GetAllChildTransform(this.transform);
            for (int i = 0; i < _transformChildList.Count; ++i)
            {
                Transform transform = _transformChildList[i];
                ParticleSystem particle = transform.gameObject.GetComponent<ParticleSystem>();
                Animator animator = transform.gameObject.GetComponent<Animator>();
                if (particle != null)
                {
                    m_particleList.Add(particle);
                    if (particle.enableEmission)
                    {
                        if (particle.emissionRate <= 0)
                        {
                            m_time = particle.startDelay + particle.startLifetime + 1.0f;
                        }
                        else
                        {
                            m_time = particle.startDelay + Mathf.Max(particle.duration, particle.startLifetime) + 1.0f;
                        }
                    }
                }
                if (animator != null)
                {
                    RuntimeAnimatorController controller = animator.runtimeAnimatorController;
                    if (controller == null)
                    {
                        // Leaves Awake entirely, so children after an animator without a
                        // controller are not scanned.
                        return;
                    }
                    AnimationClip[] _clips = controller.animationClips;
                    foreach (AnimationClip _clip in _clips)
                    {
                        m_time = m_time > _clip.length ? m_time : _clip.length;
                    }
                    m_animatorList.Add(animator);
                }
            }
        }

        public void RePlay()
        {

        }
    }

    public class EffectUnit : GameObjectUnit, IPoolObjectBase
    {
        public EffectDef m_config = null;

        public EffectUnit() { }

        private string m_resName;
        public string ResName
        {
            get
            {
                return m_resName;
            }
            set
            {
                m_resName = value;
            }
        }

        private EffectParticleControl m_controller = null;
        protected Vector3 m_offset = Vector3.zero;
        protected Quaternion m_rotation = Quaternion.identity;

        /// <summary>
        /// Flight endpoints: m_start is an optional moving start, m_end the Track target, m_end_pos
        /// the Motion target.
        /// </summary>
        protected Transform m_start = null;
        protected Transform m_end = null;
        protected Vector3 m_end_pos;
        protected Transform m_bindBone;
        protected float m_duration;
        /// <summary>
        /// UpdateEffect treats any value at or below float.Epsilon as no time limit, which holds
        /// until SetLifeTime is called.
        /// </summary>
        protected float m_life_time = float.Epsilon;

        protected Action m_action;

        /// <summary>
        /// Elapsed play time; Init resets it to float.Epsilon and OnEnable to 0.
        /// </summary>
        protected float m_cur_time = float.Epsilon;

        protected bool m_move;

        /// <summary>
        /// Turns m_offset for BindPosition, and the arc offsets for Track and Motion, into the
        /// caster's facing.
        /// </summary>
        protected Quaternion m_casterRotation = Quaternion.identity;

        /// <summary>
        /// Selects the UpdateEffect branch; the setters assign Track, Motion and BindPosition, and
        /// any other value only runs the lifetime countdown.
        /// </summary>
        public PlayType m_type;
        protected override void Awake()
        {
            base.Awake();
        }

        public virtual void Init(string name)
        {
            LoadResource(name);
            m_cur_time = float.Epsilon;
        }

        /// <summary>
        /// Also records the point as the fallback start for a flight.
        /// </summary>
        public void SetPostion(Vector3 pos)
        {
            m_transform.position = pos;
            m_track_startPos = pos;
        }

        /// <summary>
        /// Parents to t, then places the unit offer units along t's local Y axis.
        /// </summary>
        public void BindBone(Transform t,float offer = 0f)
        {
            Helper.AddChild(t, m_transform);
            this.m_transform.localPosition = Vector3.zero + new Vector3(0f, offer, 0f);
        }
        public void SetOffer(Vector3 offer)
        {
            m_transform.localPosition = offer;
        }

        public void LeaveBone()
        {
            this.m_transform.SetParent(null);
        }

        public void SetLifeTime(float life)
        {
            m_life_time = life;
        }

        /// <summary>
        /// Does not parent: UpdateEffect recomputes the world position from the bone each frame,
        /// while the rotation is set only once, here.
        /// </summary>
        public void SetBindPosition(Transform bone,Vector3 offer,Quaternion rotation,Quaternion casterRotation)
        {
            m_bindBone = bone;
            m_offset = offer;
            m_rotation = rotation;
            m_casterRotation = casterRotation;
            m_transform.localRotation = casterRotation * rotation;
            m_type = PlayType.BindPosition;
        }


        /// <summary>
        /// Starts a Track flight toward a moving transform. The current position becomes the fixed
        /// start and seeds lastPosition, so the unit must be placed before this call.
        /// </summary>
        public void SetMove(Transform target,Vector3 offer,float duration,Quaternion rotation,AnimationCurve curve,
            Action action,Transform start = null)
        {
            m_duration = duration;
            m_end = target;
            m_start = start;
            m_action = action;
            m_offset = offer;
            m_casterRotation = rotation;
            m_curveSpeed = curve;
            m_track_startPos = this.transform.position;
            lastPosition = m_track_startPos;
            m_type = PlayType.Track;
        }

        /// <summary>
        /// Motion variant toward a fixed point; fields and call order match the Track overload.
        /// </summary>
        public void SetMove(Vector3 target, Vector3 offer, float duration, Quaternion rotation, AnimationCurve curve,
          Action action, Transform start = null)
        {
            m_duration = duration;
            m_end_pos = target;
            m_start = start;
            m_action = action;
            m_offset = offer;
            m_casterRotation = rotation;
            m_curveSpeed = curve;
            m_track_startPos = this.transform.position;
            lastPosition = m_track_startPos;
            m_type = PlayType.Motion;
        }

        float m_motionOffsetX;

        float m_motionOffsetY;

        AnimationCurve m_curveMotionOffsetX;

        AnimationCurve m_curveMotionOffsetY;

        Vector3 m_track_startPos;

        Vector3 lastPosition;
        AnimationCurve m_curveSpeed;
        /// <summary>
        /// UpdateEffect skips the curve of a zero amplitude, so that curve may then be null.
        /// </summary>
        public void SetMoveOffset(float x,float y,AnimationCurve xCurve,AnimationCurve yCurve)
        {
            m_motionOffsetX = x;
            m_motionOffsetY = y;
            m_curveMotionOffsetX = xCurve;
            m_curveMotionOffsetY = yCurve;
        }

        /// <summary>
        /// Restarts a pooled or new unit: stores the config, restarts the timer, moves to the firer
        /// and asks the loaded child, if any, to replay.
        /// </summary>
        public virtual void Init(EffectDef _config, CharacterUnitBase _firer,
            CharacterUnitBase _target, Vector3 _pos)
        {
            m_config = _config;
            m_cur_time = float.Epsilon;
            BindPosition(_config, _firer, _target, _pos);
            if (m_controller != null)
            {
                m_controller.RePlay();
            }
        }

        public virtual void UpdateEffect()
        {
            switch (m_type)
            {
                case PlayType.Track:
                    if (m_end == null)
                    {
                        this.PoolUnInitObject();
                        return;
                    }
                    // Duration is floored at 0.001 to avoid dividing by zero; with duration 0.5
                    // and 0.25 seconds elapsed the ratio is 0.5, halfway on a linear curve.
                    // Vector3.Lerp clamps the curve value to 0..1.
                    float ratio = m_cur_time / Mathf.Max(0.001f, m_duration);
                    float lastSpeed = m_curveSpeed.Evaluate(ratio);
                    Vector3 _start = m_start != null ? m_start.position : m_track_startPos;
                    // The target point is one unit above the target's position.
                    Vector3 _nextPos = Vector3.Lerp(_start , m_end.position + Vector3.up , m_curveSpeed.Evaluate(ratio));
                    Vector3 _offerPos = Vector3.zero;
                    if(m_motionOffsetX != 0f)
                    {
                        // Track arcs sample their curves at the speed-curve value, not at the time
                        // ratio as Motion does.
                        _offerPos += Vector3.right * m_curveMotionOffsetX.Evaluate(lastSpeed) * m_motionOffsetX;
                    }
                    if(m_motionOffsetY != 0f)
                    {
                        _offerPos += Vector3.up * m_curveMotionOffsetY.Evaluate(lastSpeed) * m_motionOffsetY;
                    }
                    transform.position = _nextPos + m_casterRotation * _offerPos;
                    // Facing changes only after a real move, so a zero vector is never normalized.
                    if(!lastPosition.Equals(transform.position))
                    {
                        transform.forward = (transform.position - lastPosition).normalized;
                        lastPosition = transform.position;
                    }
                    // The check comes after placement, so the final frame is drawn at the end
                    // point before action runs and the unit is destroyed.
                    if (m_cur_time >= m_duration)
                    {
                        if (m_action != null)
                        {
                            m_action();
                        }
                        this.PoolUnInitObject();
                        return;
                    }
                    m_cur_time += Time.deltaTime;
                    break;
                case PlayType.Motion:
                    float ratio1 = m_cur_time / Mathf.Max(0.001f, m_duration);
                    Vector3 _start1 = m_start != null ? m_start.position : m_track_startPos;
                    Vector3 _nextPos1 = Vector3.Lerp(_start1, m_end_pos + Vector3.up, m_curveSpeed.Evaluate(ratio1));
                    Vector3 _offerPos1 = Vector3.zero;
                    if (m_motionOffsetX != 0f)
                    {
                        _offerPos1 += Vector3.right * m_curveMotionOffsetX.Evaluate(ratio1) * m_motionOffsetX;
                    }
                    if (m_motionOffsetY != 0f)
                    {
                        _offerPos1 += Vector3.up * m_curveMotionOffsetY.Evaluate(ratio1) * m_motionOffsetY;
                    }
                    transform.position = _nextPos1 + m_casterRotation * _offerPos1;
                    if (!lastPosition.Equals(transform.position))
                    {
                        transform.forward = (transform.position - lastPosition).normalized;
                        lastPosition = transform.position;
                    }
                    if (m_cur_time >= m_duration)
                    {
                        if (m_action != null)
                        {
                            m_action();
                        }
                        this.PoolUnInitObject();
                        return;
                    }
                    m_cur_time += Time.deltaTime;
                    break;
                default:
                    // BindPosition follows the bone's current position each frame, with the offset
                    // in the caster facing captured earlier.
                    if (m_type == PlayType.BindPosition && m_bindBone != null)
                    {
                        m_transform.position = m_bindBone.position + m_casterRotation * m_offset;
                    }
                    if (m_life_time <= float.Epsilon)
                    {
                        return;
                    }
                    if (m_cur_time >= m_life_time)
                    {
                        PoolUnInitObject();
                        return;
                    }
                    m_cur_time += Time.deltaTime;
                    break;
            }

        }

        /// <summary>
        /// Runs on each enable and clears the Track target, so a re-enabled unit needs SetMove
        /// before it can fly; a Track unit with no target destroys itself.
        /// </summary>
        private void OnEnable()
        {
            m_cur_time = 0f;
            m_end = null;
        }

        /// <summary>
        /// Stores the name that ResName and recycling use, then loads the prefab. The callback
        /// stops if the prefab is missing or this unit was destroyed in the meantime, since Unity's
        /// == reports a destroyed object as null.
        /// </summary>
        public override void LoadResource(string name)
        {
            m_resName = name;
            ResourceManager.GetInstance().LoadGameObject(m_resName, (go) =>
            {
                if (go == null || this == null)
                {
                    return;
                }
                GameObject gInst = GameObject.Instantiate(go);
                m_controller = gInst.GetComponent<EffectParticleControl>();
                if (m_controller == null)
                {
                    m_controller = gInst.AddComponent<EffectParticleControl>();
                }
                // The child is re-zeroed after parenting, so its transform is reset to identity
                // relative to the effect root.
                Helper.AddChild(m_transform, m_controller.transform);
                // Falls back to the component's own transform when m_transform is still unset.
                if (m_controller.m_transform == null)
                {
                    m_controller.m_transform = m_controller.transform;
                }
                m_controller.m_transform.localPosition = Vector3.zero;
                m_controller.m_transform.localScale = Vector3.one;
                m_controller.m_transform.localRotation = Quaternion.identity;
                LoadOver();
            }, false);
        }

        public void PoolInitObject()
        {
            LoadResource(this.m_resName);
        }

        /// <summary>
        /// Destroys the whole GameObject at once; every end of a flight or lifetime in UpdateEffect
        /// comes through here.
        /// </summary>
        public void PoolUnInitObject()
        {
            GameObject.DestroyImmediate(this.gameObject);
        }

        private void Update()
        {
            UpdateEffect();
        }

        /// <summary>
        /// Uses only the firer, through the transform its mesh control returns for an empty bone
        /// name. When that is found, the unit is detached with worldPositionStays false and takes
        /// that transform's position and rotation with unit scale; otherwise it keeps its current
        /// placement.
        /// </summary>
        public void BindPosition(EffectDef _config, CharacterUnitBase _firer,
            CharacterUnitBase _target, Vector3 _pos)
        {
            Transform firer_transform = _firer.meshControl.GetBoneByName(string.Empty);
            if (firer_transform != null)
            {
                this.transform.SetParent(null, false);
                this.transform.position = firer_transform.position;
                this.transform.localScale = Vector3.one;
                this.transform.rotation = firer_transform.rotation;
            }
        }

        /// <summary>
        /// Returns the configured lifetime, or float.Epsilon if SetLifeTime was never called.
        /// </summary>
        public float GetLiftTime()
        {
            return m_life_time;
        }


        private void OnTriggerEnter(Collider other)
        {
        }
    }
}
