/*
 * Mount and wing-flight logic for the main character, plus its movement state machine.
 * MainCharacterMountHelper checks mount and fly conditions against the character's info and the
 * current map definition. It switches character states and the mesh for mounting and dismounting,
 * and sends the action status to the server. It also tracks the wing fly state, which
 * RequestWingsStatus stores after its branches run. MainCharacterMoveStateMachine registers
 * movement states by MoveStateEnum, starts in None, and fills skill move data before switching to
 * SkillMove.
 */
using System;

using UnityEngine;
using Util;
using SingleInstance = Util.SingleInstance;
using DG.Tweening;
namespace Game
{
    public class MainCharacterMountHelper : BaseManager<MainCharacterMountHelper>
    {
        /// <summary>
        /// 当前坐骑飞行状态
        /// </summary>
        private int currentFlyState = 0;

        /// <summary>
        /// One request object reused for every send; only actionStatus changes between sends.
        /// </summary>
        private ProtoMessage.ActionStatusRequest actionStatusRequest = new ProtoMessage.ActionStatusRequest();
        
        public int CurrentFlyState
        {
            get
            {
                // If the character is in WING_IDLE_STATE while the cache reads 0, the getter
                // stores and returns 1.
                if (SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.GetState() == CharacterStateType.WING_IDLE_STATE && currentFlyState == 0)
                {
                    currentFlyState = 1;
                }
                return currentFlyState;
            }
            set
            {
                currentFlyState = value;
            }
        }
        
        /// <summary>
        /// 主角当前是否骑乘
        /// </summary>
        public bool IsMountNow
        {
            get
            {
                bool isMountNow = false;
                // Reports false when the character has no mesh control.
                if (SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.meshControl != null)
                {
                    if (SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.meshControl.IsMountNow)
                    {
                        isMountNow = true;
                    }
                }
                return isMountNow;
            }
        }
        
        public override void Init()
        {
            
        }
        public override void Dispose()
        {
            
        }
        
        public override void Free()
        {
            
        }
        
        
        /// <summary>
        /// 发送骑乘和状态飞行状态
        /// </summary>
        public void SendMountState(CharacterMountStateType state)
        {

            // The local action state is updated before sending, so IsCanMount and IsCanFly see it
            // at once.
            SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ActionState = state;
            actionStatusRequest.actionStatus = (int)state;
            SingleInstance.SingleInstance<Util.Network.TCPConnection>.instance.Send(actionStatusRequest.msgID, actionStatusRequest);
        }
        /// <summary>
        /// 判断地图是否骑乘等飞行
        /// </summary>
        public bool IsMapMountAble(int mapId)
        {
            MapDef mapDef = SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID(mapId);
            // An unknown map id counts as not mountable.
            if (mapDef == null)
            {
                return false;
            }
            // Only AlwaysForbidden blocks mounting; any other mount_use value allows it.
            if (mapDef.m_mount_use == (int)MountUseType.AlwaysForbidden)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 当前地图是否可以飞行
        /// </summary>
        public bool IsMapFlyAble(int mapId)
        {
            MapDef mapDef = SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID(mapId);
            if (mapDef == null)
            {
                return false;
            }
            // Flying is stricter than mounting: only Allow passes, so a map can permit mounting
            // but not flight.
            if (mapDef.m_mount_use == (int)MountUseType.Allow)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 是否满足骑乘条件
        /// </summary>
        /// <returns></returns>
        public bool IsCanMount()
        {
            bool isCanMount = false;
            // Checks run in this order: not fighting, has a mount, action state None or Land_Move,
            // a current scene with a known map, and that map not AlwaysForbidden. The first failed
            // check returns false.
            if (SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.FightState)
            {
                return isCanMount;
            }
            if (SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Mount == 0)
            {
                return isCanMount;
            }
            if (SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ActionState != CharacterMountStateType.None && SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ActionState != CharacterMountStateType.Land_Move)
            {
                return isCanMount;
            }
            var scene = SingleInstance.SingleInstance<SceneManager>.instance.CurScene;
            if (scene == null)
            {
                return isCanMount;
            }
            MapDef mapDef = SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID(scene.MapID);
            if (mapDef == null)
            {
                return isCanMount;
            }
            if (mapDef.m_mount_use == (int)MountUseType.AlwaysForbidden)
            {
                return isCanMount;
            }


            isCanMount = true;
            return isCanMount;
        }
    

        /// <summary>
        /// 是否满足起飞条件
        /// </summary>
        /// <returns></returns>
        public bool IsCanFly()
        {
            bool isCanFly = false;

            // The same chain as IsCanMount, but it needs wings, an action state of exactly None,
            // and a map whose mount_use is Allow.
            if (SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.FightState)
            {
                return isCanFly;
            }
            if (SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Wings == 0)
            {
                return isCanFly;
            }
            if (SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ActionState != CharacterMountStateType.None)
            {
                return isCanFly;
            }
            var scene = SingleInstance.SingleInstance<SceneManager>.instance.CurScene;
            if (scene == null)
            {
                return isCanFly;
            }
            MapDef mapDef = SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID(scene.MapID);
            if (mapDef == null)
            {
                return isCanFly;
            }
            if (mapDef.m_mount_use != (int)MountUseType.Allow)
            {

                return isCanFly;
            }


            isCanFly = true;
            return isCanFly;
        }


        public int GetMountAnimationIndex()
        {
            int animationId = 0;
            // Looks up the current mount's fashion definition; a missing one yields 0.
            FashionDef fashionSingleInstanceDontDestroy = SingleInstance.SingleInstance<FashionDefManager>.instance.GetDataByID(SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Mount);
            if (fashionSingleInstanceDontDestroy != null)
            {
                animationId = fashionSingleInstanceDontDestroy.m_animation_index;
            }
            return animationId;
        }
        public int GetMountAnimationIndex(OtherPlayer player)
        {
            // A null player gives 0, the same as a mount with no definition.
            if (player == null)
                return 0;
            int animationId = 0;
            FashionDef fashionSingleInstanceDontDestroy = SingleInstance.SingleInstance<FashionDefManager>.instance.GetDataByID(player.m_info.Mount);
            if (fashionSingleInstanceDontDestroy != null)
            {
                animationId = fashionSingleInstanceDontDestroy.m_animation_index;
            }
            return animationId;
        }

        public int GetMountAnimationIndex(int mountId)
        {
            int animationId = 0;
            FashionDef fashionSingleInstanceDontDestroy = SingleInstance.SingleInstance<FashionDefManager>.instance.GetDataByID(mountId);
            if (fashionSingleInstanceDontDestroy != null)
            {
                animationId = fashionSingleInstanceDontDestroy.m_animation_index;
            }
            return animationId;
        }
        /// <summary>
        /// 骑乘状态
        /// </summary>
        /// <param name="state"></param>
        /// <param name="withAction">骑乘是否影响状态切换</param>
        public void RequestMountStatus(bool state, bool withAction = false, bool withoutTip = false,System.Action onLoadOver = null)
        {
            
            if (state)
            {
                // Mounting is refused while fighting, while carrying the flag in a Flag battle,
                // off the nav mesh, or in a Copy_Map. withoutTip hides the tip in every case but
                // the flag one.
                if (SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.FightState)
                {
                    if(!withoutTip)
                        SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(34));
                    return;
                }
                if(BattleManager.instance.CurBattleType == BattleType.Flag && SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.flagStatus == Flag_Status.Flag_Picked)
                {
                    SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(35));
                    return;
                }
                if(!NavPathControl.IsOnNavMesh(SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position) || SingleInstance.SingleInstance<SceneManager>.instance.CurSceneType == ProtoMessage.Map_Type.Copy_Map)
                {
                    if (!withoutTip)
                        SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50020004));
                    return;
                }
                // The state only changes when not already mounted; withAction picks
                // MOUNT_MOVE_STATE over MOUNT_IDLE_STATE.
                if (SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.GetState() != CharacterStateType.MOUNT_IDLE_STATE && SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.GetState() != CharacterStateType.MOUNT_MOVE_STATE)
                {
                    if (!withAction)
                        SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.MOUNT_IDLE_STATE);
                    else
                        SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.MOUNT_MOVE_STATE);
                }
                
                if (SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.meshControl != null)
                {
                    // onLoadOver is handed to MountUp, so it is not invoked here when there is no
                    // mesh control.
                    SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.meshControl.MountUp(SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Mount, UnityEngine.Rendering.ShadowCastingMode.On, LayerMask.NameToLayer("maincharacter"),onLoadOver);
                }
                // Animation index 0 lowers the awaken position by 0.5; any other index resets it
                // to zero.
                if(GetMountAnimationIndex() == 0)
                    SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.meshControl?.ChangeAwakenPosition(new Vector3(0,-0.5f,0));
                else
                    SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.meshControl?.ChangeAwakenPosition(Vector3.zero);
            }
            else
            {
                // Dismounting tells the server first, then drops the mesh, goes idle unless
                // withAction, and snaps to the nav mesh.
                SendMountState(CharacterMountStateType.None);
               
                SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.meshControl?.MountDown();
                if (!withAction)
                    SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.IDLE_STATE);
                else
                {
                }
                UnityEngine.AI.NavMeshHit navMeshHit;
                // Moves the character to the nearest nav mesh point within 3 units; if none lies
                // that close, the position is left unchanged.
                if (UnityEngine.AI.NavMesh.SamplePosition(SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position, out navMeshHit, 3f, UnityEngine.AI.NavMesh.AllAreas))
                {
                    SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position = navMeshHit.position;
                }
                SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.meshControl?.ChangeAwakenPosition(Vector3.zero);
            }
        }


        /// <summary>
        /// 主角飞行状态
        /// </summary>
        public void RequestWingsStatus(int state)
        {

            // state selects the branch: 3 stops movement and plays the land animation, 2 falls, 1
            // takes off, and 0 returns to idle. Any value is stored at the end unless takeoff
            // returns early.
            var character = SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;

            if (state == 3)
            {
                character.moveControl.ChangeState(MoveStateEnum.None);
                character.meshControl.SetState(AnimatorStateEnum.Animator_FallOnLand, false);
            }

            if (state == 2)
            {
                if (character.moveControl.GetState().KindOf(MoveStateEnum.AutoFly))
                {
                    var _state = character.moveControl.GetState() as AutoFlyState;
                    if (_state.curData != null)
                    {
                        // An active auto fly's completion callback is deferred until
                        // CurrentFlyState reads WingStatusEnum.None.
                        AutoCheckAction.AddAction(_state.curData.onCompleted, () => { return BaseManager<MainCharacterMountHelper>.instance.CurrentFlyState == WingStatusEnum.None; });
                    }
                }
                character.ChangeState(CharacterStateType.FALLING_STATE);
            }

            if (state == 1)
            {
                // Takeoff is refused while fighting or in a Copy_Map. The early return also leaves
                // CurrentFlyState at its old value.
                if (SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.FightState)
                {
                    SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(36));
                    return;
                }
                if(SingleInstance.SingleInstance<SceneManager>.instance.CurSceneType == ProtoMessage.Map_Type.Copy_Map)
                {
                    SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(37));
                    return;
                }
                SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.WING_IDLE_STATE);
                // Rises 1.5 above the current local y over one second.
                SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.DOMoveY(SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.gameObject.transform.localPosition.y + 1.5f, 1f);
                AudioHelper.PlaySFXOneShot(AudioOneShotEvent.主角起飞);
            }

            if (state == 0)
            {
                SendMountState(CharacterMountStateType.None);
                SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.IDLE_STATE);
                SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.moveControl.ChangeState(MoveStateEnum.None);
                // The landing sound plays only if the previous fly state was not None, because the
                // new state is stored afterwards.
                if (CurrentFlyState != WingStatusEnum.None)
                {
                    AudioHelper.PlaySFXOneShot(AudioOneShotEvent.主角落地);
                }
            }
            // Stored last, so every branch above compares against the previous value.
            CurrentFlyState = state;

        }
        
        
        /// <summary>
        /// 请求翅膀蓄力状态
        /// </summary>
        /// <param name="duration">蓄力时间</param>
        public void RequestWingCharge(float duration)
        {
            
            // Enters the charge state with the camera effect on. After duration seconds it
            // switches to WING_IDLE_STATE and turns the effect off.
            SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.WING_CHARGE_STATE);
            SingleInstance.MonoSingleInstanceNoCreate<CameraContrller>.instance.SetFlyChargeEffect(true);
            Helper.AddDelayAction(duration,()=>
            {
                SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.WING_IDLE_STATE);
                SingleInstance.MonoSingleInstanceNoCreate<CameraContrller>.instance.SetFlyChargeEffect(false);
            });
        }
        
    }
    
    /// <summary>
    /// 人物移动状态
    /// </summary>
    public class MainCharacterMoveStateMachine : FSMMachine<CharacterUnitBase, MoveControlStateBase, MoveStateEnum>
    {


        /// <summary>
        /// Exposes the machine's data as the character it moves.
        /// </summary>
        public CharacterUnitBase m_character
        {
            get
            {
                return m_data;
            }
            private set
            {
                m_data = value;
            }
        }
        CharacterSkillMoveData skillMoveData = new CharacterSkillMoveData();
        public MainCharacterMoveStateMachine(CharacterUnitBase character)
        {
            // Set before any state is added or entered, so the first ChangeState already has its
            // character.
            m_character = character;
            m_dic.Add(MoveStateEnum.None, new NoMoveState());
            m_dic.Add(MoveStateEnum.ControlMove, new ControlMoveState());
            m_dic.Add(MoveStateEnum.ControlFly, new ControlFlyState()); //操作飞行
            m_dic.Add(MoveStateEnum.ControlCharge, new ControlChargeState());
            m_dic.Add(MoveStateEnum.ControlFall, new ControlFallingState());
            m_dic.Add(MoveStateEnum.SkillMove, new SkillMoveState());
            m_dic.Add(MoveStateEnum.AutoMove, new AutoMoveState());
            m_dic.Add(MoveStateEnum.AutoFly, new AutoFlyState());
            m_dic.Add(MoveStateEnum.ShortPathMove, new ShortPathMoveState());

            // Starts in None so a current movement state exists from construction.
            ChangeState(MoveStateEnum.None);
        }

        public bool PathMove(Vector3 v, float d)
        {
            var path = NavPathControl.FindPath(m_character.m_transform.position, v, 1f);
            if (path != null)
            {

            }
            return false;
        }

        public Vector3[] GetPaths()
        {
            return null;
        }

        public void MoveTowardsBySkillUse(SkillUseInfo skillUseInfo)
        {
            // The path starts at the main character singleton's position and ends at the skill's
            // move target.
            skillMoveData.AddMovePath(SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position, skillUseInfo.m_movePostion);
            // Move duration matches the skill animation time, and the skill effect curve is handed
            // along with it.
            skillMoveData.needTime = skillUseInfo.SkillInfo.animationTime;
            skillMoveData.animationCurve = skillUseInfo.SkillInfo.skillEffectInfo.m_curve;
            // The single skillMoveData field is reused for every skill move passed to SkillMove.
            ChangeState(MoveStateEnum.SkillMove, skillMoveData);
        }
    }
}
