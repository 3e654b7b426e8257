/*
 * Creates, places and times skill and hit visual effects, and returns an EffectUnit that then
 * updates itself each frame. The hit-effect methods and PlayEffect first ask ResourcePoolManager
 * for an object under the effect name. When none comes back, they build a new GameObject whose
 * EffectUnit loads the prefab as a child; the cast-effect methods always build a new one. The
 * skill and hit methods read an effect record, pick a parent from a bone name or the character
 * root, then parent the unit, place it in world space, or start a flight with SetMove.
 * PlayCommonEffect bypasses EffectUnit: it instantiates a prefab under a transform and destroys it
 * after a delay.
 */
using System;
using Util;
using Util.Pool;
using Util.SingleInstance;
using Util.Resources;
using UnityEngine;
using Util.DebugTools;

namespace Game
{
    /// <summary>
    /// Has no fields, so every method works only from its arguments, the effect records and the
    /// shared resource and pool managers.
    /// </summary>
    class EffectManager : SingleInstance<EffectManager>
    {
        public EffectManager()
        {

        }

        public void PreLoadEffect()
        {
        }

        /// <summary>
        /// Fires a prefab that neither EffectUnit nor the pool manages: when the load callback
        /// delivers the prefab, a fresh instance is made, parented under bind and removed after
        /// duration seconds through Helper.AddDelayAction.
        /// </summary>
        public void PlayCommonEffect(string effectName,float duration,Transform bind,Vector3 offset)
        {
            ResourceManager.instance.LoadGameObject(effectName, (g) =>
            {
                GameObject effect = GameObject.Instantiate(g);
                Helper.AddChild(bind, effect.transform);
                // Set after parenting, so offset is a local position under bind; for example
                // offset (0, 2, 0) puts the effect two local units up from bind's origin, scaled
                // by bind's scale.
                effect.transform.localPosition = offset;
                Helper.AddDelayAction(duration, ()=>
                {
                    // The closure captures this call's instance, so overlapping calls each destroy
                    // only their own copy.
                    GameObject.Destroy(effect);
                });
            }, true);
        }

        /// <summary>
        /// Plays the configured hit effect on info.m_target and returns its unit, or null when the
        /// skill has no effect info, no hit effect, an empty effect name or no caster. The unit
        /// faces along the target's forward, gets the configured lifetime, and is then attached to
        /// or placed at the target's root or named bone.
        /// </summary>
        public EffectUnit PlayHitEffect(SkillUseInfo info)
        {
            EffectUnit effectUnityBase = null ;
            if (info.m_skillInfo.skillEffectInfo == null || info.m_skillInfo.skillEffectInfo.m_hitEffect == null)
            {
                return effectUnityBase;
            }
            if (string.IsNullOrEmpty(info.m_skillInfo.skillEffectInfo.m_hitEffect.m_effectName))
            {
                return effectUnityBase;
            }
            string effName = info.m_skillInfo.skillEffectInfo.m_hitEffect.m_effectName;
            string boneName = info.m_skillInfo.skillEffectInfo.m_hitEffect.m_boneName;
            bool isBind = info.m_skillInfo.skillEffectInfo.m_hitEffect.m_isBind;
            bool isPos = info.m_skillInfo.skillEffectInfo.m_hitEffect.m_isPosition;
            // Only the caster is tested here; the code below reads info.m_target's transform and
            // mesh control, so callers must supply a target.
            if (!string.IsNullOrEmpty(effName) && info.m_caster != null)
            {
                // A pooled object gets only GetComponent and so must already carry an EffectUnit;
                // a new object gets the component added, and Init loads the prefab named effName
                // as its child and resets the timer.
                GameObject effect = ResourcePoolManager.instance.GetGameObject(effName);
                if (effect == null)
                {
                    effect = new GameObject();
                    effect.name = effName;
                    effectUnityBase = effect.AddComponent<EffectUnit>();
                    effectUnityBase.Init(effName);
                }
                else
                {
                    effectUnityBase = effect.GetComponent<EffectUnit>();
                }

                effectUnityBase.m_transform.forward = info.m_target.m_transform.forward;
                // The lifetime is counted in UpdateEffect; a length of 0 is not above
                // float.Epsilon, so the lifetime check returns early every frame and the unit is
                // never removed by time.
                effectUnityBase.SetLifeTime(info.m_skillInfo.skillEffectInfo.m_hitEffect.m_effectTimeLength);

                Transform effParent = null;
                // An empty bone name means the target's root transform; otherwise the named bone
                // is looked up on the target's mesh.
                if (string.IsNullOrEmpty(boneName))
                {
                    effParent = info.m_target.m_transform;
                }
                else
                {
                    effParent = info.m_target.meshControl.GetBoneByName(boneName);
                }

                // Three placements: bind with position stores the bone and offset so UpdateEffect
                // recomputes the world position each frame without parenting; bind alone parents
                // the unit at the bone's origin so it moves with the bone; no bind copies the
                // bone's position once, so the effect stays at that spot.
                if (isBind)
                {
                    if (isPos)
                    {
                        effectUnityBase.SetBindPosition(effParent,
                            info.m_skillInfo.skillEffectInfo.m_hitEffect.m_offer,
                            info.m_skillInfo.skillEffectInfo.m_hitEffect.m_rotation,
                            info.m_caster.m_transform.rotation);
                    }
                    else  
                    {
                        effectUnityBase.BindBone(effParent);
                    }
                }
                else
                {
                    effectUnityBase.SetPostion(effParent.position);
                }
            }
            return effectUnityBase;
        }

        /// <summary>
        /// Variant for a SkillDef and one character, which supplies both facing and parent. Bound
        /// effects are parented to the bone and then moved to m_offer in bone space, ignoring
        /// m_isPosition; unbound ones are placed one unit above the parent, so a bone at (3, 0, 5)
        /// gives (3, 1, 5). Returns null when there is no effect info, no hit effect, an empty name
        /// or no character.
        /// </summary>
        public EffectUnit PlayHitEffect(SkillDef def,CharacterUnitBase character)
        {
            EffectUnit effectUnityBase = null;
            SkillEffectInfo _skillInfo = def.skillEffectInfo;
            if (_skillInfo == null || _skillInfo.m_hitEffect == null)
            {
                return effectUnityBase;
            }
            string effName = _skillInfo.m_hitEffect.m_effectName;
            string boneName = _skillInfo.m_hitEffect.m_boneName;
            bool isBind = _skillInfo.m_hitEffect.m_isBind;
            if (!string.IsNullOrEmpty(effName) && character != null)
            {
                GameObject effect = ResourcePoolManager.instance.GetGameObject(effName);
                if (effect == null)
                {
                    effect = new GameObject();
                    effect.name = effName;
                    effectUnityBase = effect.AddComponent<EffectUnit>();
                    effectUnityBase.Init(effName);
                }
                else
                {
                    effectUnityBase = effect.GetComponent<EffectUnit>();
                }

                effectUnityBase.m_transform.forward = character.m_transform.forward;
                effectUnityBase.SetLifeTime(_skillInfo.m_hitEffect.m_effectTimeLength);

                Transform effParent = null;
                if (string.IsNullOrEmpty(boneName))
                {
                    effParent = character.m_transform;
                }
                else
                {
                    effParent = character.meshControl.GetBoneByName(boneName);
                }

                if (isBind)
                {
                    effectUnityBase.BindBone(effParent);
                    if (_skillInfo.m_hitEffect != null)
                    {
                        // SetOffer replaces the zero local position that BindBone just set.
                        effectUnityBase.SetOffer(def.skillEffectInfo.m_hitEffect.m_offer);
                    }
                }
                else
                {
                    if(_skillInfo.m_hitEffect != null)
                    {
                        effectUnityBase.SetPostion(effParent.position + Vector3.up);
                    }
                }
            }
            return effectUnityBase;
        }

        /// <summary>
        /// Builds a new effect for a cast phase without using the pool, and returns null when data
        /// is null, the name is empty or caster is null. Only Fixed and Ground placements are
        /// applied; for Track, Motion and any m_type that matches no case, the unit keeps only its
        /// facing and lifetime and stays at the world origin where a new GameObject starts.
        /// </summary>
        public EffectUnit PlayPreSkillEffect(SkillEffectData data, CharacterUnitBase caster, Vector3 attackPoint)
        {
            EffectUnit effectUnityBase = null;
            if(data == null)
            {
                return null;
            }
            string effName = data.m_effectName;
            string boneName = data.m_boneName;
            bool isBind = data.m_isBind;
            bool isPos = data.m_isPosition;
            if (!string.IsNullOrEmpty(effName) && caster != null)
            {
                GameObject effect = new GameObject();
                effect.name = effName;
                effectUnityBase = effect.AddComponent<EffectUnit>();
                effectUnityBase.Init(effName);

                // Turns the caster's facing by the configured rotation; with the caster facing +Z
                // and m_rotation a 90 degree turn about Y, the effect faces +X.
                effectUnityBase.m_transform.forward = data.m_rotation * caster.m_transform.forward;
                effectUnityBase.SetLifeTime(data.m_effectTimeLength);

                switch (data.m_type)
                {
                    case (int)EffectTargetType.Fixed:
                        {
                            // The parent is the caster's root when no bone is named, else the
                            // named bone.
                            Transform effParent = null;
                            if (string.IsNullOrEmpty(boneName))
                            {
                                effParent = caster.m_transform;
                            }
                            else
                            {
                                effParent = caster.meshControl.GetBoneByName(boneName);
                            }
                            if (isBind)
                            {
                                if (isPos)
                                {
                                    // Followed every frame in UpdateEffect: the bone's position
                                    // plus m_offer turned by the caster rotation captured here.
                                    effectUnityBase.SetBindPosition(effParent, data.m_offer,
                                        data.m_rotation, caster.m_transform.rotation);
                                }
                                else
                                {
                                    // Parented to the bone, so m_offer and m_rotation are local to
                                    // the bone and the effect moves with it.
                                    effectUnityBase.BindBone(effParent);
                                    effectUnityBase.SetOffer(data.m_offer);
                                    effectUnityBase.m_transform.localRotation = data.m_rotation;
                                }
                            }
                            else
                            {
                                // Unbound placement turns m_offer by the caster's rotation: a
                                // caster facing +X with m_offer (0, 0, 2) gives a point two units
                                // in front of the caster from the bone. The rotation is also made
                                // caster-relative, replacing the forward set earlier.
                                effectUnityBase.SetPostion(effParent.position + caster.m_transform.rotation * data.m_offer);
                                effectUnityBase.m_transform.rotation = caster.m_transform.rotation * data.m_rotation;
                            }
                        }
                        break;
                    case (int)EffectTargetType.Track: break;
                    case (int)EffectTargetType.Ground:
                        // Samples attackPoint through NavPathControl.GetSamplePosition and then
                        // adds m_offer unrotated, so the offset is in world axes.
                        effectUnityBase.m_transform.position = NavPathControl.GetSamplePosition(attackPoint, 10f) + data.m_offer;
                        break;
                    case (int)EffectTargetType.Motion: break; 
                }
            }
            return effectUnityBase;
        }


        /// <summary>
        /// 玩家技能播放的特效
        /// </summary>
        public EffectUnit PlayerNormalEffectByPlayer(SkillUseInfo info, SkillEffectData data,Action action)
        {
            // Plays one effect of a player skill and returns its unit, or null when data is null,
            // the name is empty, the caster is missing, or a Track effect has no target. Fixed and
            // Ground work as in PlayPreSkillEffect; Track flies toward info.m_target and Motion
            // flies a set distance along the caster's forward. For flights, action goes to
            // SetMove, and EffectUnit calls it when the flight time has elapsed, just before the
            // unit destroys itself.
            EffectUnit effectUnityBase = null;
            if (data == null)
            {
                return null;
            }
            string effName = data.m_effectName;
            string boneName = data.m_boneName;
            bool isBind = data.m_isBind;
            bool isPos = data.m_isPosition;
            if (!string.IsNullOrEmpty(effName) && info.m_caster != null)
            {
                GameObject effect = new GameObject();
                effect.name = effName;
                effectUnityBase = effect.AddComponent<EffectUnit>();
                effectUnityBase.Init(effName);
                effectUnityBase.m_transform.forward = data.m_rotation * info.m_caster.m_transform.forward;
                effectUnityBase.SetLifeTime(data.m_effectTimeLength);

                switch (data.m_type)
                {
                    case (int)EffectTargetType.Fixed:
                        {
                            Transform effParent = null;
                            if (string.IsNullOrEmpty(boneName))
                            {
                                effParent = info.m_caster.m_transform;
                            }
                            else
                            {
                                effParent = info.m_caster.meshControl.GetBoneByName(boneName);
                            }
                            if (isBind)
                            {
                                if (isPos)
                                {
                                    effectUnityBase.SetBindPosition(effParent, data.m_offer,
                                        data.m_rotation, info.m_caster.m_transform.rotation);
                                }
                                else
                                {
                                    effectUnityBase.BindBone(effParent);
                                    effectUnityBase.SetOffer(data.m_offer);
                                    effectUnityBase.m_transform.localRotation = data.m_rotation;
                                }
                            }
                            else
                            {
                                effectUnityBase.SetPostion(effParent.position + info.m_caster.m_transform.rotation * data.m_offer);
                                effectUnityBase.m_transform.rotation = info.m_caster.m_transform.rotation * data.m_rotation;
                            }
                        }
                        break;
                    case (int)EffectTargetType.Track:
                        {
                            Transform trackStart = null;
                            if (string.IsNullOrEmpty(boneName))
                            {
                                trackStart = info.m_caster.m_transform;
                            }
                            else
                            {
                                trackStart = info.m_caster.meshControl.GetBoneByName(boneName);
                            }

                            // Must come before SetMove, which records the current position as the
                            // fixed start of the flight.
                            effectUnityBase.SetPostion(trackStart.position + info.m_caster.m_transform.rotation * data.m_offer);
                            // The unit is already built and placed, so it is destroyed right away;
                            // action is not called on this path.
                            if(info.m_target == null)
                            {
                                //如果场景中没有目标 就返回空的
                                GameObject.DestroyImmediate(effectUnityBase.gameObject);
                                return null;
                            }
                            // Following passes the bone as start, so each frame the flight starts
                            // from the bone's current position, without the rotated m_offer;
                            // otherwise it starts from the point SetMove recorded.
                            if (data.m_isFollowPlayer)
                            {
                                effectUnityBase.SetMove(info.m_target.m_transform,
                                    data.m_offer, data.m_effectTimeLength,
                                    info.m_caster.transform.rotation,
                                    data.m_curveCloseto,
                                    action,trackStart);
                            }
                            else
                            {
                                effectUnityBase.SetMove(info.m_target.m_transform,
                                    data.m_offer, data.m_effectTimeLength,
                                    info.m_caster.transform.rotation,
                                    data.m_curveCloseto,
                                    action);
                            }

                            // Adds a side and a vertical arc: each amplitude scales its curve, and
                            // UpdateEffect skips the curve of a zero amplitude.
                            effectUnityBase.SetMoveOffset(data.m_motionOffsetX, data.m_motionOffsetY,
                                data.m_curveMotionOffsetX, data.m_curveMotionOffsetY);
                        }
                        break;
                    case (int)EffectTargetType.Ground:
                        // Player ground effects take the attack position through the navigation
                        // sampling; m_offer is added in world axes.
                        effectUnityBase.m_transform.position = NavPathControl.GetSamplePosition(info.m_attackPostion, 10f) + data.m_offer;
                        break;
                    case (int)EffectTargetType.Motion:
                        {
                            Transform trackMoveStart = null;
                            if (string.IsNullOrEmpty(boneName))
                            {
                                trackMoveStart = info.m_caster.m_transform;
                            }
                            else
                            {
                                trackMoveStart = info.m_caster.meshControl.GetBoneByName(boneName);
                            }
                            // The start point is the bone or root plus m_offer turned into the
                            // caster's facing.
                            Vector3 pos = trackMoveStart.position + info.m_caster.m_transform.rotation * data.m_offer;
                            effectUnityBase.SetPostion(pos);
                            if (data.m_isFollowPlayer)
                            {
                                // Motion ends m_motionDist along the caster's forward: pos (0, 1,
                                // 0), forward +Z and distance 5 give (0, 1, 5), and UpdateEffect
                                // aims at that point plus one unit up, (0, 2, 5).
                                effectUnityBase.SetMove(pos + info.m_caster.transform.forward * data.m_motionDist,
                                    data.m_offer, data.m_effectTimeLength,
                                    info.m_caster.transform.rotation,
                                    data.m_curveCloseto,
                                    action, trackMoveStart);
                            }
                            else
                            {
                                effectUnityBase.SetMove(pos + info.m_caster.transform.forward * data.m_motionDist,
                                    data.m_offer, data.m_effectTimeLength,
                                    info.m_caster.transform.rotation,
                                    data.m_curveCloseto,
                                    action);
                            }
                            effectUnityBase.SetMoveOffset(data.m_motionOffsetX, data.m_motionOffsetY,
                                data.m_curveMotionOffsetX, data.m_curveMotionOffsetY);
                        }
                        break; 
                }
            }
            return effectUnityBase;
        }

        /// <summary>
        /// Monster counterpart of PlayerNormalEffectByPlayer, with the same Fixed, Track and Motion
        /// handling and the same null cases. Ground differs: the effect sits at
        /// info.m_attackPostion plus m_offer turned by the caster's rotation, with a
        /// caster-relative rotation, and no navigation sampling.
        /// </summary>
        public EffectUnit PlayNormalSkillEffectByMonster(SkillUseInfo info, SkillEffectData data, Action action)
        {
            EffectUnit effectUnityBase = null;
            if (data == null)
            {
                return null;
            }
            string effName = data.m_effectName;
            string boneName = data.m_boneName;
            bool isBind = data.m_isBind;
            bool isPos = data.m_isPosition;
            if (!string.IsNullOrEmpty(effName) && info.m_caster != null)
            {
                // effect starts null, so the new-object branch always runs and no pooled object is
                // used here.
                GameObject effect = null;
                if (effect == null)
                {
                    effect = new GameObject();
                    effect.name = effName;
                    effectUnityBase = effect.AddComponent<EffectUnit>();
                    effectUnityBase.Init(effName);
                }
                else
                {
                    effectUnityBase = effect.GetComponent<EffectUnit>();
                }
                effectUnityBase.m_transform.forward = data.m_rotation * info.m_caster.m_transform.forward;
                effectUnityBase.SetLifeTime(data.m_effectTimeLength);
                switch (data.m_type)
                {
                    case (int)EffectTargetType.Fixed:
                        {
                            Transform effParent = null;
                            if (string.IsNullOrEmpty(boneName))
                            {
                                effParent = info.m_caster.m_transform;
                            }
                            else
                            {
                                effParent = info.m_caster.meshControl.GetBoneByName(boneName);
                            }
                            if (isBind)
                            {
                                if (isPos)
                                {
                                    effectUnityBase.SetBindPosition(effParent, data.m_offer,
                                        data.m_rotation, info.m_caster.m_transform.rotation);
                                }
                                else
                                {
                                    effectUnityBase.BindBone(effParent);
                                    effectUnityBase.SetOffer(data.m_offer);
                                    effectUnityBase.m_transform.localRotation = data.m_rotation;
                                }
                            }
                            else
                            {
                                effectUnityBase.SetPostion(effParent.position + info.m_caster.m_transform.rotation * data.m_offer);
                                effectUnityBase.m_transform.rotation = info.m_caster.m_transform.rotation * data.m_rotation;
                            }
                        }
                        break;
                    case (int)EffectTargetType.Track:
                        {
                            Transform trackStart = null;
                            if (string.IsNullOrEmpty(boneName))
                            {
                                trackStart = info.m_caster.m_transform;
                            }
                            else
                            {
                                trackStart = info.m_caster.meshControl.GetBoneByName(boneName);
                            }

                            effectUnityBase.SetPostion(trackStart.position + info.m_caster.m_transform.rotation * data.m_offer);
                            if (info.m_target == null)
                            {
                                //如果场景中没有目标 就返回空的
                                GameObject.DestroyImmediate(effectUnityBase.gameObject);
                                return null;
                            }
                            if (data.m_isFollowPlayer)
                            {
                                effectUnityBase.SetMove(info.m_target.m_transform,
                                    data.m_offer, data.m_effectTimeLength,
                                    info.m_caster.transform.rotation,
                                    data.m_curveCloseto,
                                    action, trackStart);
                            }
                            else
                            {
                                effectUnityBase.SetMove(info.m_target.m_transform,
                                    data.m_offer, data.m_effectTimeLength,
                                    info.m_caster.transform.rotation,
                                    data.m_curveCloseto,
                                    action);
                            }

                            effectUnityBase.SetMoveOffset(data.m_motionOffsetX, data.m_motionOffsetY,
                                data.m_curveMotionOffsetX, data.m_curveMotionOffsetY);
                        }
                        break;
                    case (int)EffectTargetType.Ground:
                        // Unlike the player version, the offset here follows the caster's facing.
                        effectUnityBase.SetPostion(info.m_attackPostion + info.m_caster.m_transform.rotation * data.m_offer);
                        effectUnityBase.m_transform.rotation = info.m_caster.m_transform.rotation * data.m_rotation;
                        break;
                    case (int)EffectTargetType.Motion:
                        {
                            Transform trackMoveStart = null;
                            if (string.IsNullOrEmpty(boneName))
                            {
                                trackMoveStart = info.m_caster.m_transform;
                            }
                            else
                            {
                                trackMoveStart = info.m_caster.meshControl.GetBoneByName(boneName);
                            }
                            Vector3 pos = trackMoveStart.position + info.m_caster.m_transform.rotation * data.m_offer;
                            effectUnityBase.SetPostion(pos);
                            if (data.m_isFollowPlayer)
                            {
                                effectUnityBase.SetMove(pos + info.m_caster.transform.forward * data.m_motionDist, 
                                    data.m_offer, data.m_effectTimeLength,
                                    info.m_caster.transform.rotation, 
                                    data.m_curveCloseto, 
                                    action, trackMoveStart);
                            }
                            else
                            {
                                effectUnityBase.SetMove(pos + info.m_caster.transform.forward * data.m_motionDist,
                                    data.m_offer, data.m_effectTimeLength,
                                    info.m_caster.transform.rotation,
                                    data.m_curveCloseto,
                                    action);
                            }
                           
                            effectUnityBase.SetMoveOffset(data.m_motionOffsetX, data.m_motionOffsetY,
                                data.m_curveMotionOffsetX, data.m_curveMotionOffsetY);
                        }
                        break;
                }
            }
            return effectUnityBase;
        }

        /// <summary>
        /// Plays an effect from the EffectDefManager table by id. Id 0 returns null without
        /// logging, and an unknown id logs an error and returns null. The object comes from the
        /// pool under def.m_res or is made new; _bingScript makes sure it has an EffectUnit, and
        /// Init stores the config, resets the timer and moves the unit to the firer.
        /// </summary>
        public EffectUnit PlayEffect(int _id, CharacterUnitBase _firer,
            CharacterUnitBase _target, Vector3 _pos)
        {
            if (_id == 0)
            {
                return null;
            }
            EffectDef def = SingleInstance<EffectDefManager>.Instance.GetDataByID(_id);
            if (def == null)
            {
                DebugHelper.LogError(string.Format("没有ID为 {0} 的特效配置", _id), DebugTypeEnum.Base);
                return null;
            }

            // The pool key is the config's resource name, the same key RecycleEffect uses.
            string effName = def.m_res;
            GameObject effect = ResourcePoolManager.instance.GetGameObject(effName);
            if (effect == null)
            {
                effect = new GameObject();
                effect.name = effName;
            }
            // A new object gets its EffectUnit here, and that path also loads the prefab; a pooled
            // object reuses the component it already has.
            EffectUnit effect_unity = _bingScript(effect, def);
            effect_unity.Init(def, _firer, _target, _pos);
            return effect_unity;
        }

        /// <summary>
        /// Returns the object to the pool under ResName, which LoadResource or _bingScript set, so
        /// PlayEffect's lookup under the same resource name can find it again.
        /// </summary>
        public void RecycleEffect(EffectUnit _effect)
        {
            ResourcePoolManager.instance.Recycle(_effect.ResName, _effect.gameObject);
        }

        /// <summary>
        /// Returns the object's EffectUnit, adding one when it is missing. Only a newly added
        /// component gets ResName from the config and a PoolInitObject call, which loads the prefab
        /// through LoadResource; with a null config the component is still returned but nothing is
        /// loaded.
        /// </summary>
        private EffectUnit _bingScript(GameObject _go, EffectDef _config)
        {
            EffectUnit effect_unity = _go.GetComponent<EffectUnit>();
            if (effect_unity == null)
            {
                effect_unity = _go.AddComponent<EffectUnit>();
                if (_config != null && effect_unity != null)
                {
                    effect_unity.ResName = _config.m_res;
                    effect_unity.PoolInitObject();
                }
                else
                {
                    Debug.Log("检查特效配置表");
                }
            }
            return effect_unity;
        }

        /// <summary>
        /// For each cast effect and for the hit and keep effects, requests the prefab with an empty
        /// callback and then asks the pool for an object under the same name, discarding the
        /// result. Returns early without skill effect info; m_castEffectList must be non-null
        /// whenever skillEffectInfo is.
        /// </summary>
        private void _preLoadEffect(SkillDef _config)
        {
            if (_config.skillEffectInfo == null)
            {
                return;
            }
            for (int i = 0; i < _config.skillEffectInfo.m_castEffectList.Count; i++)
            {
                ResourceManager.GetInstance().LoadGameObject(
                    _config.skillEffectInfo.m_castEffectList[i].m_effectName,
                    (go) => { }, true);
                ResourcePoolManager.instance.GetGameObject(_config.skillEffectInfo.m_castEffectList[i].m_effectName);
            }
            if (_config.skillEffectInfo.m_hitEffect != null)
            {
                ResourceManager.GetInstance().LoadGameObject(
                   _config.skillEffectInfo.m_hitEffect.m_effectName,
                   (go) => { }, true);
                ResourcePoolManager.instance.GetGameObject(_config.skillEffectInfo.m_hitEffect.m_effectName);
            }

            if (_config.skillEffectInfo.m_keepEffect != null)
            {
                ResourceManager.GetInstance().LoadGameObject(
                   _config.skillEffectInfo.m_keepEffect.m_effectName,
                   (go) => { }, true);
                ResourcePoolManager.instance.GetGameObject(_config.skillEffectInfo.m_keepEffect.m_effectName);
            }
        }
    }
}
