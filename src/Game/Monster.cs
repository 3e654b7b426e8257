/*
 * Monster is an enemy character built from a MapObject message. CreateByMessage fills its
 * MonsterInfo and starts loading the model, and LoadOver then sets up the mesh, scale, HUD,
 * shadow, collider and first state. After that, buff updates, the blood-bar HUD, pre-skill warning
 * effects and delayed translation tweens change it, and PoolUnInitObject undoes the boss UI, HUD
 * and buffs when the object goes back to its pool. MonsterBullet moves a projectile toward a
 * moving target on a parabolic arc, and MonsterDir sets its parent's starting rotation.
 */
using DG.Tweening;
using ProtoMessage;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UIFrameWork;
using Util;
using Util.Resources;
using Util.SingleInstance;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
namespace Game
{
    public class Monster : MessageCharacter
    {
        /// <summary>
        /// Filled asynchronously by PlayHUD, null until that load succeeds, and reset to null in
        /// PoolUnInitObject.
        /// </summary>
        [HideInInspector]
        private HUDMonster hudControl;

        /// <summary>
        /// 加载资源控制
        /// </summary>
        private bool hudCreateLock = false;

        /// <summary>
        /// Lets base-class code read the monster-specific info through the shared CharacterBaseInfo
        /// type.
        /// </summary>
        public override CharacterBaseInfo mInfoBase
        {
            get
            {
                return m_info;
            }
        }
        //bosss对象临时移动-坐标计算
        private Coroutine translatePostion;
        /// <summary>
        /// Created once with the object and refilled by CreateByMessage, so after pooling it can
        /// still hold earlier values; buffs are cleared in PoolUnInitObject.
        /// </summary>
        public MonsterInfo m_info = new MonsterInfo();
        public Monster() : base()
        {
            m_type = MessageCharacterType.Monster;
        }
        protected override void Init()
        {
            // Layer 9 is also given to the mesh renderer in LoadOver, so the body and the model
            // share one layer.
            gameObject.layer = 9;
            base.Init();
            ChangeState(CharacterStateType.IDLE_STATE);
        }

        public override CharacterType GetCharacterType()
        {
            return CharacterType.Monster;
        }

        public override void OnFlagStateHiding(bool b)
        {
            meshControl.SetHidingState(b);
        }

        public override void OnFlagStateDizziness(bool b)
        {
            // Only setting the flag forces FIGHTIDLE_STATE; clearing it leaves the state
            // untouched. The machine may not exist yet, hence the null-conditional call.
            if (b)
            {
                m_machine?.ChangeState(CharacterStateType.FIGHTIDLE_STATE);

            }
        }

        public override void OnFlagStateImmobilize(bool b)
        {
            if (b)
            {
                m_machine?.ChangeState(CharacterStateType.FIGHTIDLE_STATE);
            }
        }

        public override void OnFlagStateSilence(bool b)
        {
            if (b)
            {
                m_machine?.ChangeState(CharacterStateType.FIGHTIDLE_STATE);
            }
        }

        public override void CreateByMessage(MapObject message)
        {
            // Order matters: the info must be filled and linked to this character before the boss
            // check and the mesh name read from its config.
            base.CreateByMessage(message);
            m_info.SetInfoByMessage(message);
            m_info.SetCharacter(this);
            if(m_info.isBoss)
            {
                Debug.Log("附近有Boss出现");
                GameEventManager.instance.OnEvent<CharacterUnitBase>(GameEventEnum.MiniMap_AddCharacter, this);
            }
            // The requested resource name is kept so LoadOver can detect a mesh loaded under a
            // different name.
            m_resName = m_info.MeshName;
            m_transform.eulerAngles = Helper.NetV3ToV3(message.absInfo.direction);
            m_CharacterType = m_info.m_baseInfo.m_type;
            LoadResource(m_resName);
            // The spawn position is passed through NavPathControl.GetSamplePosition with a radius
            // argument of 100.
            transform.position = NavPathControl.GetSamplePosition(transform.position, 100f);
        }

        public override void PoolUnInitObject()
        {
            base.PoolUnInitObject();

            // Mirrors the boss registration done in CreateByMessage, hiding the boss HP panel and
            // removing the minimap entry.
            if(m_info.isBoss)
            {
                UIManager.Instance.HideUI("ui_boss_hp");
                GameEventManager.instance.OnEvent<CharacterUnitBase>(GameEventEnum.MiniMap_RemoveCharacter, this);
            }
            if (hudControl != null)
            {
                GameObject.Destroy(hudControl.gameObject);
                hudControl = null;
            }
            // Buffs are cleared and their effects stopped so a reused pooled monster starts
            // without the last owner's buffs.
            m_info.Buffs.Clear();
            if(meshControl)
                meshControl.PlayBuffEffect(null);
        }

        protected override void LoadOver()
        {
            base.LoadOver();
            // The object may have been released while the resource was still loading; in that case
            // nothing is set up.
            if (m_transform == null)
            {
                return;
            }
            if (meshControl != null && m_resName != meshControl.name)
            {
                Debug.Log("当前加载名字:" + m_resName + "|重复错误加载模型资源:" + meshControl.name);
                // Destroy only takes effect at the end of the frame, so the stale mesh is detached
                // first; otherwise GetComponentInChildren below could find it again.
                meshControl.transform.SetParent(null, false);
                GameObject.Destroy(meshControl.gameObject);
                meshControl = null;
            }

            //加载怪物模型
            meshControl = gameObject.GetComponentInChildren<CharacterMeshContrll>();//主角和怪物共用此模型
            var renderControl = meshControl.GetComponentInChildren<Renderer>();
            renderControl.gameObject.layer = 9;

            //加载模型缩放
            var localScale = Vector3.one;
            // Only a positive config scale is applied, uniformly: 1.5 gives (1.5, 1.5, 1.5); zero
            // or less keeps the prefab's scale.
            if (m_info.m_baseInfo.m_meshScale > 0f)
            {
                var scale = m_info.m_baseInfo.m_meshScale;
                localScale = new Vector3(scale, scale, scale);
                meshControl.m_transform.localScale = localScale;
            }

            //显示血条
            if (m_info.m_baseInfo.m_show_blood == 1)
            {
                PlayHUD(HUDShowMode.OutBattle);
            }

            //加载怪物的阴影
            LoadShadow();

            // The collider size is 1.2 times Size with a floor of 1: Size 0.5 gives 1.2, Size 2
            // gives 2.4.
            InitCollider(1.2f * Mathf.Max(1.0f, m_info.Size));
            // A monster already dead when created goes straight to the dead state instead of idle.
            if (mInfoBase.isDead)
            {
                ChangeState(CharacterStateType.DEAD_STATE);
            }
            else
            {
                ChangeState(CharacterStateType.IDLE_STATE);
            }


            // Monsters of config type 3 get no active collider; PlayHUD also forces their HUD into
            // EnterBattle mode.
            if (m_info.m_baseInfo.m_type == 3)
            {
                gameObject.GetComponent<Collider>().enabled = false;

            }
        }

        public override int GetTeamID()
        {
            return m_info.TeamID;
        }

        /// <summary>
        /// 释放战前技能
        /// </summary>
        /// <param name="info"></param>
        public void PreSkillUse(PreSkillInfo info)
        {
            // The look target keeps the monster's own height, so only the yaw turns.
            m_transform.DOLookAt(new Vector3(info.position.x, m_transform.position.y, info.position.z), GameDefine.COMMON_CHARACTER_ROTATE_DURATION);
            ChangeState(CharacterStateType.IDLE_STATE);
            SkillUseInfo skillUseInfo_agent = new SkillUseInfo(info.skillID);
            //实例化技能预警表现
            string resName = string.Empty;
            // Picks the warning effect by range shape; any other range type leaves the name empty.
            switch (skillUseInfo_agent.m_rangeType)
            {
                case SkillAttackRangeType.Rect_Area: resName = "FX_tongyong_fanweitishi_02"; break;
                case SkillAttackRangeType.Circular_Area: resName = "FX_tongyong_fanweitishi_01"; break;
                case SkillAttackRangeType.Sector_Area: resName = "FX_tongyong_fanweitishi_03"; break;
            }
            var target = BaseManager<CharacterManager>.instance.GetBaseCharacter(info.targetID);
            // A target-cast skill with no live target stops here before any effect object is made;
            // a self-cast skill goes on.
            if (skillUseInfo_agent.m_casterTargetType == MonsterSkillAttackRangeType.Target && target == null) return;
            

            GameObject pobj = new GameObject();
            pobj.name = resName;
            EffectUnit eff = pobj.AddComponent<EffectUnit>();
            // A bare GameObject hosts the EffectUnit, which loads the chosen effect resource by
            // name.
            eff.Init(resName);

            float destroyTime = 0f;
            // The first comma entry of m_damage_point is read as milliseconds, and the warning
            // ends 0.2 s before it: "800,1200" gives 0.6 s. If parsing fails, the lifetime stays
            // 0.
            var times = skillUseInfo_agent.SkillInfo.m_damage_point.Split(',');
            int receveTime = 0;
            if (times.Length >= 1 && int.TryParse(times[0], out receveTime))
            {
                destroyTime = receveTime * 0.001f - 0.2f;
            }
            eff.SetLifeTime(destroyTime);//destroytime 0.2秒肉眼看不出差距
            // Particle lifetimes are set to the same value so the particles do not outlive the
            // warning.
            var particles = eff.m_transform.GetComponentsInChildren<ParticleSystem>();
            foreach (var particle in particles)
            {
                particle.startLifetime = destroyTime;
            }

            switch (skillUseInfo_agent.m_casterTargetType)
            {
                // Target-cast warnings sit at the skill position raised by 0.3; self-cast warnings
                // are bound to the monster with the same 0.3 offset.
                case MonsterSkillAttackRangeType.Target:
                    var pos = Helper.NetV3ToV3(info.position);
                    eff.SetPostion(pos + Vector3.up * 0.3f);
                    break;
                case MonsterSkillAttackRangeType.Self:
                    eff.BindBone(m_transform, 0.3f);
                    break;
            }

            // Scale turns skill ranges into diameters: circle rangedis 3 gives 6 on all axes;
            // sector gives 2×rangedis on x and z and 2 on y; rect width equals m_range_and_degree
            // (half doubled), with length 2×rangedis.
            switch (skillUseInfo_agent.m_rangeType)
            {
                case SkillAttackRangeType.Circular_Area:
                    eff.m_transform.localScale = Vector3.one * skillUseInfo_agent.m_skillInfo.m_rangedis * 2f;
                    break;
                case SkillAttackRangeType.Sector_Area:
                    eff.m_transform.localScale = new Vector3(skillUseInfo_agent.m_skillInfo.m_rangedis, 1.0f, skillUseInfo_agent.m_skillInfo.m_rangedis) * 2f;
                    break;
                case SkillAttackRangeType.Rect_Area:
                    eff.m_transform.localScale = new Vector3(skillUseInfo_agent.m_skillInfo.m_range_and_degree * 0.5f, 1.0f, skillUseInfo_agent.m_skillInfo.m_rangedis) * 2f;
                    break;
            }
            // For Self-cast skills the check above does not return on a null target, so the skill
            // position is used instead.
            var lookPos = target != null ? target.m_transform.position : Helper.NetV3ToV3(info.position);
            // The direction is flattened before normalizing so the warning lies level and only
            // turns around the vertical axis.
            var dir = lookPos - m_transform.position;
            dir.y = 0;
            dir.Normalize();
            eff.m_transform.forward = dir;
        }

        /// <summary>
        /// 播放血条
        /// </summary>
        public override void PlayHUD(HUDShowMode mode = HUDShowMode.NoChange)
        {
            // The lock stops a second load while one is pending. Calls made during that time fall
            // through both branches and do nothing, including the blood update.
            if (hudControl == null && !hudCreateLock)
            {
                hudCreateLock = true;
                SingleInstance<ResourceManager>.instance.LoadGameObject("HUDMonster", (GameObject obj) =>
                {
                    GameObject hud = GameObject.Instantiate<GameObject>(obj);
                    if (hud == null)
                    {
                        return;
                    }
                    hudControl = hud.GetComponent<HUDMonster>();
                    hudControl.playerName = m_info.Name;
                    hudControl.ownId = m_info.id;
                    hudControl.level = m_info.Level;
                    // The up bone comes from the mesh with the highest priorityUpNode. The
                    // comparison is strict and starts at 0, so a priority-0 mesh is never picked,
                    // and on a tie the first mesh wins.
                    var meshList = GetComponentsInChildren<CharacterMeshContrll>();
                    Transform up = null;
                    int currentLevel = 0;
                    foreach (var mesh in meshList)
                    {
                        if ((int)mesh.priorityUpNode > currentLevel)
                        {
                            up = mesh.GetBoneByName("up");
                            currentLevel = (int)mesh.priorityUpNode;
                        }
                    }

                    // With no up bone, the HUD is thrown away and the lock is released, so a later
                    // PlayHUD call tries again; the warning is logged only when meshes exist.
                    if (up == null)
                    {
                        if (meshList.Length > 0)
                        {
                            Debug.LogWarning(string.Format("配置的对象[{0}]没有Up节点", gameObject.name + " " + m_info.Name));
                        }
                        GameObject.Destroy(hud);
                        hudCreateLock = false;
                        hudControl = null;
                        return;
                    }
                    // Parenting to the up bone makes the HUD follow the model, offset upward by
                    // HUD_OFFSET_Y.
                    hud.transform.SetParent(up);
                    hud.transform.localPosition = Vector3.up * GameDefine.HUD_OFFSET_Y;
                    hudControl.Init();
                    hud.SetActive(true);

                    // Type 3 monsters always show the HUD in EnterBattle mode, whatever mode was
                    // requested.
                    if (m_info.m_baseInfo.m_type == 3)
                    {
                        hudControl.ShowByMode(HUDShowMode.EnterBattle);
                    }
                    else
                    {
                        hudControl.ShowByMode(mode);
                    }

                    // The lock is released only after the HUD is fully set up, so hudControl is
                    // already non-null for the next call.
                    hudCreateLock = false;
                }, true);
            }
            else if (hudControl != null)
            {
                // An existing HUD is refreshed with current HP and max HP, and the same values go
                // out with MonsterBlood_Update keyed by ConfigID.
                hudControl.UpdateBlood(m_info.HP, m_info.MaxHP, false);
                GameEventManager.instance.OnEvent(GameEventEnum.MonsterBlood_Update, m_info.ConfigID, m_info.HP, m_info.MaxHP);
                if (m_info.m_baseInfo.m_type == 3)
                {
                    hudControl.ShowByMode(HUDShowMode.EnterBattle);
                }
                else
                {
                    hudControl.ShowByMode(mode);
                }
            }
        }

        public override void OnUpdateBuff(BuffInfo info)
        {
            // Add skips ids already present; Change and Remove skip ids not present; each skip
            // only logs a warning.
            switch (info.type)
            {
                case (int)BuffOpType.Add:
                    foreach (var buff in info.buff)
                    {
                        if (m_info.Buffs.ContainsKey(buff.buffId))
                        {
                            Debug.LogWarning("添加buff失败，已经包含此对象");
                            continue;
                        }
                        m_info.Buffs.Add(buff.buffId, buff);
                    }
                    break;
                case (int)BuffOpType.Change:
                    foreach (var buff in info.buff)
                    {
                        if (!m_info.Buffs.ContainsKey(buff.buffId))
                        {
                            Debug.LogWarning("改变buff失败，不存在此对象");
                            continue;
                        }
                        m_info.Buffs[buff.buffId] = buff;
                    }
                    break;
                case (int)BuffOpType.Remove:
                    foreach (var buff in info.buff)
                    {
                        if (!m_info.Buffs.ContainsKey(buff.buffId))
                        {
                            Debug.LogWarning("移除buff失败，不存在此对象");
                            continue;
                        }
                        m_info.Buffs.Remove(buff.buffId);
                    }
                    break;
                default:
                    break;
            }
            // The whole current buff set, not just this change, is passed to the mesh so its
            // effects match the dictionary.
            List<BuffAttribute> buffs = m_info.Buffs.Values.ToList<BuffAttribute>();
            if (meshControl)
                meshControl.PlayBuffEffect(buffs);
        }

        /// <summary>
        /// 移动怪物到目的位置
        /// </summary>
        /// <param name="targetPosition"></param>
        /// <param name="time">毫秒</param>
        public void TranslatePosition(Vector3 targetPosition, float time, Action moveEnd = null)
        {
            if (m_transform == null)
            {
                return;
            }
            // Only one wait runs at a time, and calls made during it are ignored. The handle is
            // cleared when the wait ends, before the tween, so a new call can start while a move
            // is still tweening.
            if (translatePostion == null)
            {
                translatePostion = StartCoroutine(WaitMovement(time,() => {
                    // Distance is measured when the wait ends, not when TranslatePosition was
                    // called.
                    var disToTarget = (targetPosition - transform.position).magnitude;
                    // This value is passed as the DOMove duration, so travel time grows with
                    // distance: 10 units take 10 × BOSS_TRANSLATE_SPEED seconds.
                    var speed = (float)disToTarget * GameDefine.BOSS_TRANSLATE_SPEED;
                    m_transform.DOMove(targetPosition, speed, false).SetEase(Ease.InQuad).OnComplete(() =>
                    {
                        if(moveEnd != null)
                        {
                            moveEnd();
                        }
                    });
                }));
            }
        }


        IEnumerator WaitMovement(float time,Action action)
        {
            // The delay is given in milliseconds: 500 waits 0.5 s.
            yield return new WaitForSeconds(time/1000f);
            // Cleared before the action runs, which allows the next TranslatePosition call.
            translatePostion = null;
            action();
        }

        public override Dictionary<long, BuffAttribute> GetBuffs()
        {
            return m_info.Buffs;
        }

        private float offsetUpY = 1;

        public override BattleTargetType GetBattleTargetType()
        {
            return BattleTargetType.Enemy;
        }

        /// <summary>
        /// Clicking a monster does nothing.
        /// </summary>
        public override void OnRayClick() { }
        public override void OnClickRelease() { }


        void OnDisable()
        {
            // Every direct child GameObject, with its descendants, is destroyed when the monster
            // is disabled, so its model and anything parented under it have to be loaded again.
            foreach (Transform child in transform)
            {
                Destroy(child.gameObject);
            }
        }
    }

    /// <summary>
    /// 怪物子弹
    /// </summary>
    public class MonsterBullet : MonoBehaviour
    {
        /// <summary>
        /// Seconds elapsed since the first Update after Shoot, compared against flyDuration.
        /// </summary>
        float deltaTime;
        Transform flyTarget;
        float flyDuration;
        float flyGravity;
        Vector3 originPosition;
        /// <summary>
        /// Update does nothing until Shoot has set the flight parameters.
        /// </summary>
        bool hasShoot;

        public MonsterBullet()
        {

        }
        /// <summary>
        /// 发射子弹
        /// </summary>
        /// <param name="target"></param>
        /// <param name="pos"></param>
        /// <param name="duration">子弹飞行时间，单位秒</param>
        /// <param name="gravity"></param>
        public void Shoot(Transform target, Vector3 pos, float duration, float gravity)
        {
            flyTarget = target;
            // A floor of 0.01 s keeps the progress division from dividing by zero.
            flyDuration = Mathf.Max(0.01f, duration);
            flyGravity = gravity;
            originPosition = pos;

            hasShoot = true;
        }

        void Update()
        {
            if(!hasShoot)
            {
                return;
            }

            // A bullet whose target is gone removes itself.
            if(flyTarget == null)
            {
                GameObject.Destroy(gameObject);
                return;
            }

            deltaTime += Time.deltaTime;
            // When the flight time runs out, the bullet is destroyed instead of being placed at
            // the target.
            if(deltaTime>= flyDuration)
            {
                GameObject.Destroy(gameObject);
                return;
            }

            var progress = deltaTime / flyDuration;

            // Lerps toward the target's current position each frame, so the bullet follows a
            // moving target.
            var newPos = Vector3.Lerp(originPosition, flyTarget.position, progress);
            var totalY = flyGravity * flyDuration * 0.5f;
            // This equals (g/2)·t·(T−t): zero at the start and the end, with a peak of g·T²/8 at
            // mid-flight. For g=10 and T=1, t=0.5 gives 2.5−1.25=1.25.
            var dY = flyGravity * flyDuration * 0.5f * deltaTime - 0.5f * flyGravity * Mathf.Pow(deltaTime, 2);
            newPos.y += dY;
            // Facing the new position before moving there points the bullet along its path.
            transform.LookAt(newPos);
            transform.position = newPos;
        }
    }
}

/// <summary>
/// Sets the parent's local rotation to startRot on Start; the object needs a parent.
/// </summary>
public class MonsterDir : MonoBehaviour
{
    public Vector3 startRot;

    void Start()
    {
        transform.parent.localEulerAngles = startRot;
    }
}
