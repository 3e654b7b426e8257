/*
 * Represents another player in the scene, built from a server map-object message and kept in step
 * as its outfit, mount, flag, buffs and status flags change. CreateByMessage fills m_info and
 * calls FashionChanged. Once the body mesh is loaded, its callback applies weapon, awakening,
 * wings, flag and fa bao, picks the human mesh as meshControl, then finishes through MountChanged,
 * PlayHUD and LoadOver. Creation clears isLoadOver and isLoadOverHUD, and that chain sets them
 * again; SetModel waits on both before showing or tearing down the model. GetBattleTargetType
 * ranks the player against the main character's PK mode and feeds GetNinjaState and
 * ShowModelWeight. PoolUnInitObject strips HUD, meshes and buffs before the object goes back to a
 * pool.
 */
using DG.Tweening;
using ProtoMessage;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Util;
using Util.DebugTools;
using Util.Resources;
using Util.SingleInstance;
using System.Collections.Concurrent;
namespace Game
{
    public partial class OtherPlayer : MessageCharacter
    {
        //翅膀
        protected GameObject m_wings;
        //坐骑
        public CharacterMeshContrll m_mount;
        [HideInInspector]
        HUDOtherPlayer hudControl = null;
        bool hudCreateLock;   //防止hud还没创建出来，hud为空，频繁创建
        public Flag_Status flagStatus;//旗帜战状态
        GameObject pickFlag = null;// 手上拿着的旗子
        bool isOperate;

        /// <summary>
        /// Score for this player's model: +100000 when it is the current duel target, +10000 when
        /// in the main character's team, +1000 when it ranks as Enemy, minus the distance to the
        /// main character cut to an int. For example, a teammate 25.7 units away who is not an
        /// enemy scores 10000 - 25 = 9975. The bonuses are far apart, so a duel target still beats
        /// a teammate unless it is tens of thousands of units farther away.
        /// </summary>
        public int ShowModelWeight
        {
            get
            {
                int weigth = 0;
                if(BaseManager<PKInfoManager>.instance.currentDuelTarget == m_info.id)
                {
                    weigth += 100000;
                }

                if (BaseManager<TeamInfoManager>.instance.FindPlayerInTeam(m_info.id))
                {
                    weigth += 10000;
                }

                if (GetBattleTargetType() == BattleTargetType.Enemy)
                {
                    weigth += 1000;
                }
                weigth -= (int)DistanceToMainCharacter;
                return weigth;
            }
        }

        /// <summary>
        /// Per-player data from server messages; it is also returned as mInfoBase, so base-class
        /// code reads the same object.
        /// </summary>
        public OtherPlayerInfo m_info = new OtherPlayerInfo();

        public override CharacterBaseInfo mInfoBase
        {
            get
            {
                return m_info;
            }
        }

        public OtherPlayer() : base()
        {
            m_type = MessageCharacterType.Player;
        }

        /// <summary>
        /// Both load flags are cleared before FashionChanged starts loading, so SetModel's
        /// coroutine waits until the new mesh and HUD are both done. The collider radius is at
        /// least 1 even when Size is smaller.
        /// </summary>
        public override void CreateByMessage(MapObject message)
        {
            base.CreateByMessage(message);
            isLoadOverHUD = false;
            isLoadOver = false;
            m_info.SetCharacter(this);
            m_info.SetInfoByMessage(message);
            FashionChanged();
            // The layer is set as a raw index, while the mesh parts below use
            // LayerMask.NameToLayer("otherplayer").
            gameObject.layer = 9;
            InitCollider(Mathf.Max(1.0f, m_info.Size));

            //需要根据导航网格0.5m直径来控制，整个半径需要大于0.5
            UnityEngine.AI.NavMeshHit hit;
            // SamplePosition looks for the nearest navmesh point within 10 units; if none is
            // found, the position from the message is kept as is.
            if (UnityEngine.AI.NavMesh.SamplePosition(transform.position, out hit, 10.0f, UnityEngine.AI.NavMesh.AllAreas))
            {
                transform.position = hit.position;
            }
        }

        #region 换装换载具换武器换翅膀

        //换装
        public void FashionChanged()
        {
            // Each ChangeXxx call after this depends on meshControl, so all equipment is applied
            // inside the load callback, not right after the request.
            CharacterMeshContrll.ChangeFashion(this, GameDefine.GetCharacterMeshName(m_info.Career, m_info.Sex, m_info.Fashion),
                UnityEngine.Rendering.ShadowCastingMode.On, LayerMask.NameToLayer("otherplayer"), () =>
            {
                // On a first load meshControl may still be null here; in that case the equipment
                // calls below skip themselves until meshControl is chosen a few lines later.
                if (meshControl != null)
                {
                    meshControl.IsControlShowWing = true;
                }
                WeaponChanged();
                WeaponAwakeChanged();
                WingsChanged();
                FlagChanged();
                FaBaoChanged();
                
                // Of all child mesh controllers, the last one whose priorityUpNode is Human
                // becomes meshControl. Later wing, weapon, mount, flag and buff calls go to it.
                var meshs = gameObject.GetComponentsInChildren<CharacterMeshContrll>();
                //遍历所有的div 获取human的控制组件（用于飞系控制） 此处说明human控制组件即player
                foreach(var mesh in meshs)
                {
                    if (mesh.priorityUpNode == CharacterMeshType.Human)
                    {
                        meshControl = mesh;
                    }
                }

             
                // Work that must wait until the rider setup is final: create or refresh the HUD,
                // mark the model as loaded, add the shadow, and restore the collection or dead
                // state carried in the message.
                Action finished = () =>
                {
                    PlayHUD(HUDShowMode.OutBattle);
                    isLoadOver = true;
                    LoadShadow();   //设置阴影
                    if (m_info.ActionState == CharacterMountStateType.Collection)
                        ChangeState(CharacterStateType.COLLECTION_STATE);
                    if (m_info.isDead)
                        ChangeState(CharacterStateType.DEAD_STATE);
                };

                // When not on land, finished runs here at once. On land it is passed to
                // MountChanged instead, which calls it once the mount step is done.
                if (m_info.ActionState != CharacterMountStateType.Land_Idle && m_info.ActionState != CharacterMountStateType.Land_Move)
                {
                    finished();
                }

                MountChanged(finished);
                // LoadOver runs right after the mount request, whether or not finished has run
                // yet, so the hiding state is applied as soon as the mesh exists.
                LoadOver();

            });
            // m_resName is set right after the request, whatever time the callback runs, and the
            // flag-loading error logs read it.
            m_resName = GameDefine.GetCharacterMeshName(m_info.Career, m_info.Sex, m_info.Fashion);
        }

        //翅膀更换
        public void WingsChanged()
        {
            // Wing, weapon and awakening updates all do nothing while meshControl is null, and so
            // can be called safely before the body mesh exists.
            if (meshControl != null)
            {
                meshControl.ChangeWings(GameDefine.GetWingsMeshName(m_info.Wings),
                    UnityEngine.Rendering.ShadowCastingMode.On,
                    LayerMask.NameToLayer("otherplayer"));
            }
        }

        public void WeaponChanged()
        {
            if (meshControl != null)
            {
                meshControl.ChangeWeapon(GameDefine.GetWeaponMeshName(m_info.Career, m_info.Sex, m_info.WeaponID), m_info.WeaponUpLevel,
                    UnityEngine.Rendering.ShadowCastingMode.On, LayerMask.NameToLayer("otherplayer"), m_info.DoubleWeapon);
            }
        }

        public void WeaponAwakeChanged()
        {
            if (meshControl != null)
            {
                meshControl.ChangeWeaponAwaken(GameDefine.GetWeaponAwakeMeshName(m_info.Career, m_info.Sex, m_info.WeaponID), m_info.IntensifyAwaken);
            }
        }

        /// <summary>
        /// On land, the mount is put on when a mount id is set and none is ridden yet, or when
        /// changeMount forces a reload; otherwise action runs right away. Off land, any mount is
        /// taken off and action is never invoked, which is why FashionChanged calls finished itself
        /// in that case.
        /// </summary>
        public void MountChanged(Action action = null, bool changeMount = false)
        {
            if (meshControl == null)
                return;

            // Land_Idle and Land_Move are the only states that allow riding a mount.
            if (m_info.ActionState == CharacterMountStateType.Land_Idle || m_info.ActionState == CharacterMountStateType.Land_Move)
            {
                if ((m_info.Mount != 0 && !meshControl.IsMountNow) || changeMount)
                {
                    meshControl.MountUp(m_info.Mount, UnityEngine.Rendering.ShadowCastingMode.On, LayerMask.NameToLayer("otherplayer"), action);
                }
                else
                {
                    action?.Invoke();
                }
            }
            else
            {
                if (meshControl.IsMountNow)
                {
                    // The state switches to idle at once so the rider's animation does not stay in
                    // a mounted pose after the mount is gone.
                    meshControl.MountDown();
                    ChangeState(CharacterStateType.IDLE_STATE);//瞬间下坐骑时马上切状态，原因是动作播放不同步
                }
            }

            //处理落地Bug
            if (m_info.ActionState == CharacterMountStateType.Fall_OnLand)
            {
                // Two delayed steps: the landing animation starts one movement-send interval
                // later, and idle follows half a second after that.
                Helper.AddDelayAction(GameDefine.MOVE_SENDMESSAGE_INTERVAL, () => {
                    meshControl.SetState(AnimatorStateEnum.Animator_FallOnLand, false);
                });
                Helper.AddDelayAction(GameDefine.MOVE_SENDMESSAGE_INTERVAL + 0.5f, () => {
                    meshControl.SetState(AnimatorStateEnum.Animator_IDLE, false);
                });
            }

            //飞行时特殊处理
            if (m_info.ActionState == CharacterMountStateType.Falling ||
                m_info.ActionState == CharacterMountStateType.Wing_Idle ||
                m_info.ActionState == CharacterMountStateType.Wing_Move ||
                m_info.ActionState == CharacterMountStateType.Wing_Charge)
            {
                //关阴影
                if (m_shadow)
                {
                    m_shadow.SetActive(false);
                }
            }
            else
            {
                if (m_shadow)
                {
                    m_shadow.SetActive(true);
                }
            }

        }

        //法宝更换
        public void FaBaoChanged()
        {
            // The fa bao is shown only when TranformID has a table row with a mesh name. Its
            // offset comes from the row's position string or falls back to 2.2 units above the
            // root, and IsFaBaoHide decides whether it is visible.
            Fa_bao_transformDef faBaoTranform = SingleInstance<Fa_bao_transformDefManager>.instance.GetDataByID(m_info.TranformID);
            if (faBaoTranform != null && !string.IsNullOrEmpty(faBaoTranform.m_meshName))
            {
                Vector3 localPos = new Vector3();
                if (!string.IsNullOrEmpty(faBaoTranform.m_pos))
                {
                    localPos = Helper.StringToV3(faBaoTranform.m_pos);
                }
                else
                {
                    localPos = new Vector3(0.0f, 2.2f, 0.0f);
                }
                //是否隐藏法宝

                if (meshControl)
                {
                    meshControl.ChangeFabao(faBaoTranform.m_meshName, localPos, !m_info.IsFaBaoHide);
                }
            }
        }

        //旗帜变化
        public void FlagChanged()
        {
            // Any positive FlagID means this player carries a flag; zero or negative removes it.
            // Both paths do nothing outside flag battles.
            if (m_info.FlagID > 0)
            {
                //拿旗子
                PickUpFlag();
            }
            else
            {
                //销毁旗子
                DestroyFlag();
            }
        }

        //旗帜战插旗
        public void DestroyFlag()
        {
            // The carried flag object is destroyed only during a flag battle; the pickFlag
            // reference is left as it was.
            if (BaseManager<BattleManager>.instance.CurBattleType == BattleType.Flag)
            {
                if(pickFlag != null && pickFlag != null)
                {
                    DebugHelper.Log(m_info.Name + m_info.ID + "删除旗帜" + m_info.FlagID, DebugTypeEnum.Base);
                    Destroy(pickFlag);
                }
            }
        }

        /// <summary>
        /// Loads the flag model for this player's side (side 1 and side 2 use different resources;
        /// other sides get none), creates it and hands it to meshControl to attach. Loading is
        /// async, so pickFlag is set only when the callback runs.
        /// </summary>
        public void PickUpFlag()
        {
            if (BaseManager<BattleManager>.instance.CurBattleType == BattleType.Flag)
            {
                if (m_info == null)
                    return;
                DebugHelper.Log(m_info.Name + m_info.ID + "拾取旗帜" + m_info.FlagID, DebugTypeEnum.Base);
                if (m_info.TeamSide == 1)
                {
                    ResourceManager.GetInstance().LoadGameObject("monster_zhanqi04", (go) =>
                    {
                        if (go == null)
                        {
                            DebugHelper.LogError("res not have " + m_resName, DebugTypeEnum.Base);
                            return;
                        }
                        // 实例化对象
                        GameObject flagObj = UnityEngine.Object.Instantiate(go);
                        if (meshControl)
                        {
                            meshControl.PickUpFlag(flagObj);
                            pickFlag = flagObj;
                        }
                    }
                    , true);
                }
                else if (m_info.TeamSide == 2)
                {
                    ResourceManager.GetInstance().LoadGameObject("monster_zhanqi03", (go) =>
                    {
                        if (go == null)
                        {
                            DebugHelper.LogError("res not have " + m_resName, DebugTypeEnum.Base);
                            return;
                        }
                        // 实例化对象
                        GameObject flagObj = UnityEngine.Object.Instantiate(go);
                        if (meshControl)
                        {
                            meshControl.PickUpFlag(flagObj);
                            pickFlag = flagObj;
                        }
                    }
                    , true);
                }
            }
        }

        #endregion

        /// <summary>
        /// Chooses the idle state in this order: mounted idle if riding, else fight idle when
        /// FightState is set, else plain idle.
        /// </summary>
        public void ChangeStateIdle()
        {
            if (meshControl != null && meshControl.IsMountNow)
            {
                ChangeState(CharacterStateType.MOUNT_IDLE_STATE);
            }
            else
            {
                //优化查询战斗状态
                if (m_info.FightState)
                {
                    ChangeState(CharacterStateType.FIGHTIDLE_STATE);
                    return;
                }
                ChangeState(CharacterStateType.IDLE_STATE);
            }
        }

        #region 继承的属性

        public override CharacterType GetCharacterType()
        {
            return CharacterType.OtherPlayer;
        }

       
        /// <summary>
        /// The common effect is played only when the shield flag turns off (b is false); turning it
        /// on plays nothing here.
        /// </summary>
        public override void OnFlagStateShield(bool b)
        {
            if (!b)
            {
                SingleInstance<EffectManager>.instance.PlayCommonEffect("zhujue_fashi_nv_skill_08_2", 2, transform, Vector3.up);
            }
        }

        /// <summary>
        /// Leaving skill drift always goes to fight idle, not plain idle.
        /// </summary>
        public override void OnFlagStateSkillDrift(bool b)
        {
            if (b)
            {
                ChangeState(CharacterStateType.SKILL_DRIFT);
            }
            else
            {
                ChangeState(CharacterStateType.FIGHTIDLE_STATE);
            }
        }

        /// <summary>
        /// The hiding look is always applied to meshControl. Model, shadow, mount and wings are
        /// turned off completely only when GetNinjaState holds, that is, hidden and not a Friend;
        /// otherwise they are all turned back on, so teammates stay visible.
        /// </summary>
        public override void OnFlagStateHiding(bool b)
        {
            if (meshControl != null)
            {
                meshControl.SetHidingState(b, true);
                //屏蔽自己操作队伍成员隐身后就看不见了，同时队友PK状态引发的颜色变化也会覆盖不透明状态
                if (b && GetNinjaState())
                {
                    if (meshControl != null)
                        meshControl.gameObject.SetActive(false);
                    if (m_shadow != null)
                        m_shadow.gameObject.SetActive(false);
                    if (m_mount != null)
                        m_mount.gameObject.SetActive(false);
                    if (m_wings != null)
                        m_wings.gameObject.SetActive(false);
                }
                else
                {
                    if (meshControl != null)
                        meshControl.gameObject.SetActive(true);
                    if (m_shadow != null)
                        m_shadow.gameObject.SetActive(true);
                    if (m_mount != null)
                        m_mount.gameObject.SetActive(true);
                    if (m_wings != null)
                        m_wings.gameObject.SetActive(true);
                }
            }
        }

        public override void OnFlagStateDizziness(bool b)
        {
            base.OnFlagStateDizziness(b);
        }

        public override void OnFlagStateImmobilize(bool b)
        {
            base.OnFlagStateImmobilize(b);
        }

        public override void OnFlagStateSilence(bool b)
        {
            base.OnFlagStateSilence(b);
        }

        /// <summary>
        /// The mount is released against this player's transform after the base release, and only
        /// when a body mesh exists.
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
            if (meshControl == null)
                return;
            meshControl.ReleaseMount(transform);
        }

        /// <summary>
        /// Undoes everything built on top of the pooled object: the HUD is destroyed, every child
        /// mesh controller is destroyed, and buffs are cleared. PlayBuffEffect(null) then clears
        /// buff effects on meshControl, which Unity's deferred Destroy still leaves usable in this
        /// frame.
        /// </summary>
        public override void PoolUnInitObject()
        {
            base.PoolUnInitObject();

            if (hudControl != null)
            {
                GameObject.Destroy(hudControl.gameObject);
                hudControl = null;
            }

            var childs = GetComponentsInChildren<CharacterMeshContrll>();
   
            if (childs != null && childs.Length > 0)
            {
                foreach (var item in childs)
                {
                    if(item != null)
                    {
                        GameObject.Destroy(item.gameObject);
                    }
                }
            }
     
            m_info.Buffs.Clear();
            if (meshControl)
            {
                meshControl.PlayBuffEffect(null);
            }
        }

        /// <summary>
        /// The hiding flag may arrive before the mesh exists, so it is applied again here once
        /// loading is done.
        /// </summary>
        protected override void LoadOver()
        {
            base.LoadOver();
            OnFlagStateHiding(m_info.FlagState[Person_State.HIDING]);   //隐身状态
        }

        public override void OnRayClick()
        { 

        }
        #endregion

        /// <summary>
        /// True only when the HIDING flag is set and GetBattleTargetType is not Friend. A hidden
        /// enemy or neutral player returns true; a hidden teammate returns false.
        /// </summary>
        public override bool GetNinjaState()
        {
            if(m_info.FlagState[Person_State.HIDING] && GetBattleTargetType() != BattleTargetType.Friend)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A duel target wins over every mode. Otherwise the main character's PK mode decides.
        /// Peace: Friend in copy maps or if a teammate, else Neutral. Fight: teammates Friend,
        /// everyone else Enemy. Guild and battlefield: same TeamSide Friend, else Enemy. Good-evil:
        /// teammates Friend, a nonzero NameColor Enemy, else Neutral. Any other mode gives Neutral.
        /// Example: in Fight mode, a stranger not in the team gives Enemy.
        /// </summary>
        public override BattleTargetType GetBattleTargetType()
        {
            var res = BattleTargetType.Neutral;
            var mainCharacter = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
            var model = mainCharacter.mInfo.PKState;
            bool inTeam = BaseManager<TeamInfoManager>.instance.FindPlayerInTeam(m_info.id);

            //最先判断是否是决斗对象
            if (BaseManager<PKInfoManager>.instance.IsDuelTarget(m_info.id))
            {
                return BattleTargetType.DuelTarget;
            }
            // 先按照目标攻击模式来分类
            switch (model)
            {
                case PK_Model.PEACE_MODEL:
                    //理论上和平循环中应该不存在敌对阵营，将队伍目标判为友方
                    if (SingleInstance<SceneManager>.instance.CurSceneType == Map_Type.Copy_Map)
                    {
                        res = BattleTargetType.Friend;
                    }
                    else if (inTeam)
                    {
                        res = BattleTargetType.Friend;
                    }
                    else
                    {
                        res = BattleTargetType.Neutral;
                    }
                    break;
                case PK_Model.FIGHT_MODEL:
                    if (inTeam)
                    {
                        res = BattleTargetType.Friend;
                    }
                    else
                    {
                        res = BattleTargetType.Enemy;
                    }
                    break;
                case PK_Model.GUILD_MODEL:
                    if (mainCharacter.mInfo.TeamSide == m_info.TeamSide)
                    {
                        res = BattleTargetType.Friend;
                    }
                    else
                    {
                        res = BattleTargetType.Enemy;
                    }
                    break;
                case PK_Model.GOOD_EVIL_MODEL:
                    if (inTeam)
                    {
                        res = BattleTargetType.Friend;
                    }
                    else if (m_info.NameColor != 0)
                    {
                        res = BattleTargetType.Enemy;
                    }
                    else
                    {
                        res = BattleTargetType.Neutral;
                    }
                    break;
                case PK_Model.BATTLE_FIELD_MODEL:
                    if (mainCharacter.mInfo.TeamSide == m_info.TeamSide)
                    {
                        res = BattleTargetType.Friend;
                    }
                    else
                    {
                        res = BattleTargetType.Enemy;
                    }
                    break;
                default:
                    break;
            }
            return res;
        }
        
        public override void OnClickRelease()
        {
            UIManager.Instance.HideUI("ui_player_sekect_head", false);
        }

        public override Dictionary<long, BuffAttribute> GetBuffs()
        {
            return m_info.Buffs;
        }

        /// <summary>
        /// The first call with no HUD starts one async load; hudCreateLock blocks more loads until
        /// it ends, so calls made in the meantime do nothing. Later calls only refresh blood,
        /// title, show mode and parent. isLoadOverHUD is set at the end of either path.
        /// </summary>
        public override void PlayHUD(HUDShowMode mode = HUDShowMode.NoChange)
        {
            if (hudControl == null && !hudCreateLock)
            {
                hudCreateLock = true;
                SingleInstance<ResourceManager>.instance.LoadGameObject("HUDOtherPlayer", (obj) =>
                {
                    var hud = GameObject.Instantiate(obj);
                    if (hud == null)
                        return;
                    hudControl = hud.GetComponent<HUDOtherPlayer>();
                    hudControl.playerName = m_info.Name;
                    hudControl.career = m_info.Career;
                    hudControl.owner = this;
                    hudControl.teamSide = m_info.TeamSide;
                    var meshs = GetComponentsInChildren<CharacterMeshContrll>();
                    Transform upBone = null;
                    // The HUD is attached to the "up" bone of the child mesh with the highest
                    // priorityUpNode; only values above 0 are taken, and on ties the first mesh
                    // wins.
                    int lastPriorityUpNode = 0;
                    foreach (var item in meshs)
                    {
                        if ((int)item.priorityUpNode > lastPriorityUpNode)
                        {
                            upBone = item.GetBoneByName("up");
                            lastPriorityUpNode = (int)item.priorityUpNode;
                        }
                    }

                    // With no up bone the HUD is dropped and the lock released, so the next
                    // PlayHUD call tries again.
                    if (upBone == null)
                    {
                        Debug.Log(string.Format("配置的对象没有Up节点"));
                        UnityEngine.Object.Destroy(hud);
                        hudCreateLock = false;
                        hudControl = null;
                        return;
                    }
                    else
                    {
                        hud.transform.SetParent(upBone);
                    }
                    hud.transform.localPosition = Vector3.up * GameDefine.HUD_OFFSET_Y;
                    hudControl.Init();
                    hud.SetActive(true);
                    hudControl.UpdateBlood(m_info.HP, m_info.MaxHP, false);
                    // On fight maps the name color comes from the side: 0 for the main character's
                    // side, 2 for the other side. On other maps the server NameColor is used.
                    if (SingleInstance<SceneManager>.instance.CurSceneType == Map_Type.Fight_Map)
                    {
                        int mainCharacterTeamSide = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfoBase.TeamSide;
                        if (mainCharacterTeamSide == m_info.TeamSide)
                        {
                            hudControl.ChangeTitle(m_info.achieveId, m_info.GuildName, 0, m_info.GuildIcon, m_info.RealmLevel, m_info.GuildPost);
                        }
                        else
                        {
                            hudControl.ChangeTitle(m_info.achieveId, m_info.GuildName, 2, m_info.GuildIcon, m_info.RealmLevel, m_info.GuildPost);
                        }
                    }
                    else
                    {
                        hudControl.ChangeTitle(m_info.achieveId, m_info.GuildName,
                            m_info.NameColor, m_info.GuildIcon, m_info.RealmLevel, m_info.GuildPost);
                    }
                    hudControl.ShowByMode(mode);
                    hudControl.CheckByFriendType();
                    hudCreateLock = false;
                    isLoadOverHUD = true;
                }, true);
            }
            else if (hudControl != null)
            {
                hudControl.UpdateBlood(m_info.HP, m_info.MaxHP, false);
                if (SingleInstance<SceneManager>.instance.CurSceneType == Map_Type.Fight_Map)
                {
                    int mainCharacterTeamSide = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfoBase.TeamSide;
                    if (mainCharacterTeamSide == m_info.TeamSide)
                    {
                        hudControl.ChangeTitle(m_info.achieveId, m_info.GuildName, 0, m_info.GuildIcon, m_info.RealmLevel, m_info.GuildPost);
                    }
                    else
                    {
                        hudControl.ChangeTitle(m_info.achieveId, m_info.GuildName, 2, m_info.GuildIcon, m_info.RealmLevel, m_info.GuildPost);
                    }
                }
                else
                {
                    hudControl.ChangeTitle(m_info.achieveId, m_info.GuildName, 
                        m_info.NameColor, m_info.GuildIcon, m_info.RealmLevel, m_info.GuildPost);
                }
                hudControl.ShowByMode(mode);
                hudControl.CheckByFriendType();
                if(meshControl != null)
                {
                    // The HUD is parented again each time because WaitCreate moves it to the root
                    // before destroying the mesh.
                    hudControl.transform.SetParent(meshControl.m_upBone);
                }
                isLoadOverHUD = true;
            }
        }

        /// <summary>
        /// Type 1 adds buffs, type 2 replaces existing ones, type 3 removes them; ids already
        /// present (for add) or missing (for change and remove) are logged and skipped, not thrown.
        /// Other types change nothing. In every case the full current buff list is then passed to
        /// meshControl, if there is one.
        /// </summary>
        public override void OnUpdateBuff(BuffInfo info)
        {
            switch (info.type)
            {
                //增加buff
                case 1:
                    foreach (var item in info.buff)
                    {
                        if (m_info.Buffs.ContainsKey(item.buffId))
                        {
                            UnityEngine.Debug.Log("添加buff失败，已经包含此对象");
                            continue;
                        }
                        m_info.Buffs.Add(item.buffId, item);
                    }
                    break;
                //改变
                case 2:
                    foreach (var item in info.buff)
                    {
                        if (!m_info.Buffs.ContainsKey(item.buffId))
                        {
                            UnityEngine.Debug.Log("改变buff失败，不存在此对象");
                            continue;
                        }
                        m_info.Buffs[item.buffId] = item;
                    }
                    break;
                //移除
                case 3:
                    foreach (var item in info.buff)
                    {
                        if (!m_info.Buffs.ContainsKey(item.buffId))
                        {
                            UnityEngine.Debug.Log("移除buff失败，不存在此对象");
                            continue;
                        }
                        m_info.Buffs.Remove(item.buffId);
                    }
                    break;
            }

            var buffs = m_info.Buffs.Values.ToList();
            if (meshControl == null)
                return;
            meshControl.PlayBuffEffect(buffs);
        }


        #region 脚本控制玩家显隐

        public void IsShowPlayer(bool bshow)
        {
           
        }
         
        /// <summary>
        /// Turns every renderer under this player on or off, inactive children included. When
        /// hiding, the HUD renderers and the "Shadow(Clone)" renderer are turned back on, so only
        /// the body, gear and other parts vanish.
        /// </summary>
        public void SetShowMode(bool bShow)
        {
            Renderer[] renders = GetComponentsInChildren<Renderer>(true);
            foreach (var item in renders)
            {
                item.enabled = bShow;
            }

            if (!bShow)
            {
                if (hudControl != null)
                {
                    Renderer[] hudrenders = hudControl.transform.GetComponentsInChildren<Renderer>(true);
                    foreach (var item in hudrenders)
                    {
                        item.enabled = true;
                    }
                }

                Transform t = transform.Find("Shadow(Clone)");
                if (t != null)
                {
                    t.GetComponent<Renderer>().enabled = true;
                }

            }
        }

        #endregion
        /// <summary>
        /// 等待资源下载完毕后执行
        /// </summary>
        Coroutine waitAyncCreate;
        /// <summary>
        /// 展示或关闭模型
        /// </summary>
        /// <param name="isShow"> true 展示 false 隐藏 </param>
        public void SetModel(bool isShow)
        {
            // Only the latest SetModel request is kept: a pending wait is stopped before the new
            // one starts.
            if (waitAyncCreate != null) StopCoroutine(waitAyncCreate);

            waitAyncCreate = StartCoroutine(WaitCreate(isShow));
        }

        /// <summary>
        /// Waits frame by frame until both the mesh and the HUD have loaded, then sets the master's
        /// pets to match isShow. The model is kept (and rebuilt if it was destroyed) when showing
        /// with a view count of 10 or less, or on any fight map even when isShow is false.
        /// Otherwise the HUD is moved to the root and the mount clone and body mesh are destroyed.
        /// </summary>
        IEnumerator WaitCreate(bool isShow)
        {
        
            //等待资源创建完成
            while (isLoadOver == false || isLoadOverHUD == false)
            {
                yield return null;
            }

            List<Pet> pets = BaseManager<PetAPI>.Instance.GetPetByMasterID(m_info.ID);
            foreach (var item in pets)
            {
                item.gameObject.SetActive(isShow);
            }
            
            // On fight maps this branch is always taken, so models are never torn down there.
            if ((isShow && BaseManager<CharacterManager>.Instance.NeedViewCount <= 10) || SingleInstance<SceneManager>.instance.CurSceneType == ProtoMessage.Map_Type.Fight_Map)
            {
                if (meshControl == null)
                {
                    //重载形象(属性依赖 但是需要等方法调用完毕)
                   FashionChanged();
                }
                yield break;
            }
            else
            {

                if (meshControl == null)
                {
                    yield break;
                }

                if (hudControl != null)
                {
                    // The HUD is moved off the up bone before the mesh is destroyed, so it is not
                    // destroyed with it.
                    hudControl.transform.SetParent(transform);
                }

                if (m_info != null)
                {
                    // The mount clone is found by its resource name plus "(Clone)", so only a
                    // mount matching the current Mount id is removed.
                    var mountTransform = transform.Find(GameDefine.GetMountMeshName(m_info.Mount) + "(Clone)");
                    if (mountTransform)
                    {
                        Destroy(mountTransform.gameObject);
                       
                    }
                }

                Destroy(meshControl.gameObject);
            }

        }
       
    }
}
