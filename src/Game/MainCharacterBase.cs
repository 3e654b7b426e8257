/*
 * Runs the locally controlled player character as a Unity component. Awake builds the move and AI
 * state machines and a CharacterController, and Init creates the main state machine and skill
 * control. Later, Work snaps the character onto the navmesh, loads its meshes and starts the state
 * machine. Mesh loading is asynchronous: the CheckOrCreateMesh callback picks meshControl, replays
 * buffs and swaps weapon, wings, FaBao and flag before the mount, then marks loading done and
 * shows the HUD. Each frame Update ticks the state machine and AI, turns the character toward
 * mInfo.Dir and runs timer-gated checks; buffs in m_info.Buffs change through server messages and
 * local expiry.
 */
using System;
using ProtoBuf;
using ProtoMessage;
using System.Collections.Generic;
using System.Linq;
using Util;
using Util.DebugTools;
using Util.Network;
using Util.Resources;
using Util.SingleInstance;
using UnityEngine;
using AI;
using Vector3 = UnityEngine.Vector3;

namespace Game
{
    public class MainCharacterBase : CharacterUnitBase
    {
		/// <summary>
		/// Holds the character data read throughout this class. It is created at construction so
		/// that Awake can bind it to this character, and both mInfo and the base mInfoBase return
		/// it.
		/// </summary>
		private MainCharacterInfo m_info = new MainCharacterInfo();
		public bool NeedMountDown = false;
		public Vector3 EnterMapPosition = Vector3.zero;

		private CanFollowData _canFollowData = null;

		/// <summary>
		/// Scratch list reused by UpdateBuffCheck to collect expired buff keys, because a
		/// Dictionary cannot be changed while foreach is enumerating it.
		/// </summary>
		private List<long> buffPreRemoveList = new List<long>();

		private ProtoMessage.ValidNavAreaRequest msgReportValidNavArea = new ProtoMessage.ValidNavAreaRequest();

		private Vector3[] list;

		public MainCharacterInfo mInfo
		{
			get { return m_info; }
		}

		public override CharacterBaseInfo mInfoBase
		{
			get { return m_info; }
		}

		/// <summary>
		/// Creates the data on its first read and keeps it afterwards, so callers get a non-null
		/// instance.
		/// </summary>
		public CanFollowData CanFollow
		{
			get
			{
				if (_canFollowData == null)
					_canFollowData = new CanFollowData();
				return _canFollowData;
			}
		}

        private MainCharacterStateMachine m_machine = null;

        public MainCharacterSkillControl m_skillControl;

        public AI.MainCharacterAIStateMachine aiControl;

        /// <summary>
        /// True for both walking and mounted movement. GetState reports IDLE_STATE when the machine
        /// has no current state, so this is false before the machine starts.
        /// </summary>
        public bool IsMoving
        {
            get {
                return GetState() == CharacterStateType.MOVE_STATE || GetState() == CharacterStateType.MOUNT_MOVE_STATE;
            }
        }

        /// <summary>
        /// Created in Awake before base.Awake runs, and also returned by GetMoveControl.
        /// </summary>
        public MainCharacterMoveStateMachine moveControl { get; private set; }

        [HideInInspector]
        private HUDMainCharacter hudControl = null;

        /// <summary>
        /// Speech-bubble HUD that PlayPopTalk loads on first use and reuses afterwards.
        /// </summary>
        private HUDPopTalk hudPopTalk = null;

        /// <summary>
        /// Stays set while the HUDMainCharacter prefab is loading, so repeated PlayHUD calls during
        /// the load do not start a second one. Every return path of the load callback clears it
        /// again.
        /// </summary>
        private bool hudCreateLock = false;

        /// <summary>
        /// 导航寻路组件。
        /// </summary>
	    private NavmeshFind navmeshFind = null;
	    public NavmeshFind NavmeshFind
	    {
	        get
	        {
	            // Installs the navigation component on this GameObject the first time it is read
	            // and caches it, so later reads reuse the same instance.
	            if (navmeshFind == null)
	            {
	                navmeshFind = global::NavmeshFind.Install(gameObject);
	            }
	            return navmeshFind;
	        }
	    }

        //本地CharacterController
        [HideInInspector]
        public CharacterController m_CharacterController;

        //加载完毕
        [HideInInspector]
        public bool isLoadOver = false;

        /// <summary>
        /// Order matters here. m_info is bound, and the move machine, AI machine and
        /// CharacterController all exist before base.Awake and Init run, so code reached from those
        /// calls can already use them. The controller centre is set one unit above the pivot rather
        /// than at it.
        /// </summary>
        protected override void Awake()
        {
            m_info.SetCharacter(this);
            moveControl = new MainCharacterMoveStateMachine(this);
            aiControl = new AI.MainCharacterAIStateMachine(this);
            m_CharacterController = gameObject.AddComponent<CharacterController>();
            m_CharacterController.center = new Vector3(0, 1, 0);
            base.Awake();

            Init();
        }

        /// <summary>
        /// While this component is enabled, the character manager's visibility update is subscribed
        /// to player-count changes. OnDisable removes the same handler, so the subscription does
        /// not outlive the component.
        /// </summary>
        private void OnEnable()
        {
            GameEventManager.Instance.AddEvent<int>(GameEventEnum.Game_Player_Num_Change, CharacterManager.Instance.UpdateOtherPlayerShow);
        }

        private void OnDisable()
        {
            GameEventManager.Instance.RemoveEvent<int>(GameEventEnum.Game_Player_Num_Change, CharacterManager.Instance.UpdateOtherPlayerShow);
        }

        /// <summary>
        /// Runs once from Awake, after base.Awake. It adds keyboard input, creates the main state
        /// machine that GetState, ChangeState and Update depend on, and initialises the skill
        /// control with this character before the base Init runs.
        /// </summary>
        protected override void Init()
        {
            MainCharacterSkillManager test = MainCharacterSkillManager.GetInstance();
            gameObject.layer = 8;
            gameObject.AddComponent<KeyBoardContrller>();

            // m_machine must exist before the first Update or GetState call; of the methods that
            // use it, only ChangeState checks it for null.
            m_machine = new MainCharacterStateMachine(this);

            m_skillControl = new MainCharacterSkillControl();
            m_skillControl.Init(this);

            base.Init();
        }

        //玩法API
        public void Work()
        { 
            m_transform.position = NavPathControl.GetSamplePosition(m_transform.position, 10f);
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.CheckOrCreateMesh();
            m_machine.Work();
        }

        //结束玩法 主角等待
        public void Wait()
        {
            m_machine.Wait();

            if (m_shadow != null)
            {
                Destroy(m_shadow);
            }

            if (hudControl != null)
            {
                Destroy(hudControl.gameObject);
                hudControl = null;
            }

            CharacterMeshContrll[] meshs = GetComponentsInChildren<CharacterMeshContrll>();
            if (meshs != null && meshs.Length > 0)
            {
                foreach (var mesh in meshs)
                {
                    if (mesh != null)
                    {
                        Destroy(mesh.gameObject);
                    }
                }
            }
        }

        /// <summary>
        /// Called from the CheckOrCreateMesh completion callback once the meshes and shadow are
        /// ready. If the saved action state is Wing_Idle, the main UI is recovered, navigation is
        /// stopped, and the wings status and AI are reset through the helpers. The HUD is shown in
        /// every case.
        /// </summary>
        protected override void LoadOver()
        {
            if (m_info.ActionState == CharacterMountStateType.Wing_Idle)
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MainUI_Recover);
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.NavmeshFind.Stop();
                MainCharacterMountHelper.instance.RequestWingsStatus(1);
                MainCharacterAIHelper.instance.AIRecoverNone(0);
            }
            PlayHUD();
        }

        /// <summary>
        /// Relies on meshControl, which this class assigns in the CheckOrCreateMesh callback.
        /// </summary>
        public void Set(bool b)
        {
            meshControl.SetEnable(b);
        }

        /// <summary>
        /// Loads the body mesh for the current career, sex and fashion, with shadows on and on the
        /// maincharacter layer. The rest of the setup happens in the completion delegate.
        /// </summary>
        public void CheckOrCreateMesh()
        {
            CharacterMeshContrll.ChangeFashion(this, GameDefine.GetCharacterMeshName(m_info.m_career, m_info.m_sex, m_info.Fashion),
                UnityEngine.Rendering.ShadowCastingMode.On, LayerMask.NameToLayer("maincharacter"),
                delegate() {
                    // Among all loaded mesh controllers, the one whose priorityUpNode is Human
                    // becomes meshControl and is allowed to show wings. If several match, the last
                    // one enumerated wins; if none matches, meshControl keeps its previous value.
                    CharacterMeshContrll[] meshs = gameObject.GetComponentsInChildren<CharacterMeshContrll>();

                    foreach (CharacterMeshContrll mesh in meshs)
                    {
                        if (mesh.priorityUpNode == CharacterMeshType.Human)
                        {
                            meshControl = mesh;
                            meshControl.IsControlShowWing = true;
                        }
                    }

                    // Buff effects are replayed from a list copy of the current buff values, so
                    // the newly loaded mesh shows the buffs already held.
                    List<BuffAttribute> tempBuffs = m_info.Buffs.Values.ToList();
                    meshControl?.PlayBuffEffect(tempBuffs);

                    // Finishes loading. It loads the shadow and sets Dir to the current forward so
                    // SelfRotate does not swing the model. It then raises isLoadOver and calls
                    // LoadOver, which shows the HUD.
                    Action callBack = delegate ()
                    {
                        LoadShadow();
                        mInfoBase.Dir = transform.forward;
                        isLoadOver = true;
                        LoadOver();
                    };
                    
                    //切换武器，翅膀，法宝，旗帜
                    WeaponChanged();
                    WeaponAwakeChanged();
                    WingsChanged();
                    FaBaoChanged();
                    FlagChanged();

                    //坐骑比较特殊，有可能采用技能表现的方式加载，所以放到最后
                    if (m_info.ActionState != CharacterMountStateType.Land_Idle && m_info.ActionState != CharacterMountStateType.Land_Move)
                    {
                        // When the action state is neither Land_Idle nor Land_Move, loading
                        // completes immediately. In the two land states, callBack is instead
                        // handed to MountChanged, which passes it on to RequestMountStatus.
                        callBack();
                    }
                    
                    // Runs last whether or not callBack has already run, so the mount and wings
                    // are adjusted after every other attachment.
                    MountChanged(callBack);
                }
            );
        }

        /// <summary>
        /// Reloads the body mesh after a fashion change, then reapplies the weapon, awakening,
        /// wings, flag and FaBao so they appear on the new mesh. Unlike the CheckOrCreateMesh
        /// callback, this one neither replays buffs nor touches the mount. onCompleted runs last,
        /// and only when it is given.
        /// </summary>
        public void FashionChanged(Action onCompleted = null)
        {
            CharacterMeshContrll.ChangeFashion(this, GameDefine.GetCharacterMeshName(m_info.m_career, m_info.m_sex, m_info.Fashion),
                UnityEngine.Rendering.ShadowCastingMode.On, 8,
                delegate ()
                {
                    if (meshControl != null)
                    {
                        meshControl.IsControlShowWing = true;
                    }

                    //切换时装 再协助替换武器，翅膀，旗帜，法宝
                    WeaponChanged();
                    WeaponAwakeChanged();
                    WingsChanged();
                    FlagChanged();
                    FaBaoChanged();
                    if (onCompleted != null) {
                        onCompleted();
                    }
                }
            );
        }

        /// <summary>
        /// 翅膀变更
        /// </summary>
        public void WingsChanged()
        {
            // Needs meshControl to be set, as it is by the time the mesh load callbacks call this.
            meshControl.ChangeWings(
                GameDefine.GetWingsMeshName(m_info.Wings),
                UnityEngine.Rendering.ShadowCastingMode.On, 8
            );
        }

        /// <summary>
        /// 武器变更
        /// </summary>
        public void WeaponChanged()
        {
            // The mesh name comes from career, sex and weapon id. The upgrade level and
            // DoubleWeapon are passed along, with the same shadow mode and layer value as
            // WingsChanged.
            meshControl.ChangeWeapon(
                GameDefine.GetWeaponMeshName(mInfo.m_career, mInfo.m_sex, mInfo.WeaponID),
                mInfo.WeaponUpLevel,
                UnityEngine.Rendering.ShadowCastingMode.On, 8, mInfo.DoubleWeapon
            );
        }

        public void WeaponAwakeChanged()
        {
            // Returns quietly when no mesh has been loaded yet.
            if (meshControl == null)
                return;
            meshControl.ChangeWeaponAwaken(GameDefine.GetWeaponAwakeMeshName(m_info.m_career, m_info.m_sex, m_info.WeaponID), m_info.IntensifyAwaken);
        }

        /// <summary>
        /// Brings the mount and wings in line with m_info.ActionState. In a land state with a
        /// non-zero Mount, a mount request is made and action is handed to RequestMountStatus;
        /// action is used only on that branch. In any other state, a mount currently shown is
        /// dismounted. Outside the three wing states, a CurrentFlyState of 1 leads to wings status
        /// request 2. MountState_Refresh is raised in every case.
        /// </summary>
        public void MountChanged(Action action = null)
        {
            if (m_info.ActionState == CharacterMountStateType.Land_Idle || m_info.ActionState == CharacterMountStateType.Land_Move)
            {
                if (m_info.Mount != 0)
                {
                    MainCharacterMountHelper.instance.RequestMountStatus(true, false, true, action);
                }
            }
            else
            {
                if (meshControl != null && meshControl.IsMountNow)
                {
                    MainCharacterMountHelper.instance.RequestMountStatus(false);
                }
            }

            if (m_info.ActionState != CharacterMountStateType.Wing_Idle && m_info.ActionState != CharacterMountStateType.Wing_Move && m_info.ActionState != CharacterMountStateType.Wing_Charge)
            {
                if (MainCharacterMountHelper.instance.CurrentFlyState == 1)
                {
                    MainCharacterMountHelper.instance.RequestWingsStatus(2);
                }
            }

            GameEventManager.instance.OnEvent(GameEventEnum.MountState_Refresh);
        }

        /// <summary>
        /// Shows the FaBao named by FaBaoManager at its configured offset, visible unless the
        /// manager reports it hidden. An empty name leaves the current mesh untouched. The Unity
        /// object test on meshControl skips the call when the controller is null or destroyed.
        /// </summary>
        public void FaBaoChanged()
        {
            string meshName = FaBaoManager.instance.FaBaoMeshName;
            Vector3 offSet = Vector3.zero;

            if (!string.IsNullOrEmpty(meshName))
            {
                offSet = FaBaoManager.instance.FaBaoPos;
                if (meshControl)
                    meshControl.ChangeFabao(FaBaoManager.instance.FaBaoMeshName,offSet,!FaBaoManager.instance.IsFabaoHide());
            }
        }


        /// <summary>
        /// A positive FlagID attaches the flag model, and zero or below removes it. Both paths act
        /// only while the current battle type is Flag.
        /// </summary>
        public void FlagChanged()
        {
            //根据玩法身上立即拾取旗帜
            if (m_info.FlagID > 0)
            {
                PickUpFlag();
            }
            else
            {
                DestroyFlag();
            }
        }

        /// <summary>
        /// Destroys the attached flag object only during a flag battle, and logs the character's
        /// name and id.
        /// </summary>
        public void DestroyFlag()
        {
            if (BattleManager.instance.CurBattleType == BattleType.Flag && pickFlag != null)
            {
                Destroy(pickFlag);
                DebugHelper.Log(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.m_info.Name +
                                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.m_info.ID + "删除旗帜",
                    DebugTypeEnum.Base);
            }
        }

        /// <summary>
        /// Flag model currently attached to the body. PickUpFlag's load callback sets it, and
        /// DestroyFlag destroys it.
        /// </summary>
        private GameObject pickFlag = null;

        /// <summary>
        /// Needs both a flag battle and the singleton's flagStatus at Flag_Picked. TeamSide picks
        /// the prefab: side 1 loads monster_zhanqi04, side 2 loads monster_zhanqi03, and any other
        /// side loads nothing. The load is asynchronous, and the new instance is attached and
        /// stored in pickFlag only if meshControl exists when it arrives.
        /// </summary>
        public void PickUpFlag()
        {
            if (BattleManager.instance.CurBattleType == BattleType.Flag &&
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.flagStatus == Flag_Status.Flag_Picked)
            {
                if (m_info == null)
                {
                    return;
                }

                DebugHelper.Log(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.m_info.Name +
                                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.m_info.ID + "拾取旗帜",
                    DebugTypeEnum.Base);
                {
                    //拿到主角对象  主角执行对应逻辑
                    if (m_info.TeamSide == 1)
                    {
                        ResourceManager.GetInstance().LoadGameObject("monster_zhanqi04", delegate (GameObject go)
                        {
                            if (go == null)
                            {
                                DebugHelper.LogError("res not have " + m_resName, DebugTypeEnum.Base);
                            }

                            GameObject effectObj = GameObject.Instantiate(go);
                            if (meshControl != null)
                            {
                                meshControl.PickUpFlag(effectObj);
                                pickFlag = effectObj;
                            }
                        },
                            true);
                    }
                    else if (m_info.TeamSide == 2)
                    {
                        ResourceManager.GetInstance().LoadGameObject("monster_zhanqi03", delegate (GameObject go)
                        {
                            if (go == null)
                            {
                                DebugHelper.LogError("res not have " + m_resName, DebugTypeEnum.Base);
                            }

                            GameObject effectObj = GameObject.Instantiate(go);
                            if (meshControl != null)
                            {
                                meshControl.PickUpFlag(effectObj);
                                pickFlag = effectObj;
                            }
                        },
                            true);
                    }
                }
            }
        }

        /// <summary>
        /// Reuses the bubble once it exists. Otherwise it loads the HUDPopTalk prefab, parents it
        /// to the body's up bone, sets the player display duration and then shows the text with the
        /// player height.
        /// </summary>
        public override void PlayPopTalk(string content)
        {
            if (hudPopTalk != null)
            {
                hudPopTalk.Show(content, GameDefine.POPTALK_HEIGHT_BY_PLAYER);
            }
            else
            {
                ResourceManager.Instance.LoadGameObject("HUDPopTalk", delegate (GameObject g)
                {
                    if (g != null)
                    {
                        GameObject go = GameObject.Instantiate(g);
                        hudPopTalk = go.GetComponent<HUDPopTalk>();
                        Transform parent;
                        // If the up bone is missing, the bubble is not parented and stays wherever
                        // Instantiate placed it.
                        if (meshControl.GetBoneByName("up", out parent))
                        {
                            Helper.AddChild(parent, hudPopTalk.transform);
                        }
                        if (hudPopTalk != null)
                        {
                            hudPopTalk.showDuration = GameDefine.POPTALK_DURATION_BY_PLAYER;
                            hudPopTalk.Show(content, GameDefine.POPTALK_HEIGHT_BY_PLAYER);
                        }
                    }
                }, true);
            }
        }

        /// <summary>
        /// Creates the name and health HUD on the first call and only refreshes it on later calls.
        /// Both paths show HP against MaxHP and the title. On a Fight_Map the name colour argument
        /// is forced to 0; elsewhere m_info.NameColor is used.
        /// </summary>
        public override void PlayHUD(HUDShowMode mode = HUDShowMode.NoChange)
        {
            if (hudControl == null && !hudCreateLock)
            {
                hudCreateLock = true;
                SingleInstance<ResourceManager>.instance.LoadGameObject("HUDMainCharacter", delegate (GameObject obj) {
                    // A failed load clears the lock, so a later PlayHUD can try again.
                    GameObject HUD = obj != null ? Instantiate(obj) : null;
                    if (HUD == null)
                    {
                        hudCreateLock = false;
                        return;
                    }
                    hudControl = HUD.GetComponent<HUDMainCharacter>();
                    hudControl.playerName = m_info.Name;
                    hudControl.career = m_info.m_career;
                    var meshs = gameObject.GetComponentsInChildren<CharacterMeshContrll>();
                    if (meshs.Length == 0)
                    {
                        Debug.Log("找不到 CharacterMeshContrll");
                    }
                    // The HUD attaches to the up bone of the mesh with the highest priorityUpNode
                    // value. Because priority starts at 0, meshes whose value is 0 or below never
                    // qualify. For example, with values 1 and 3 the value-3 mesh wins in either
                    // order. On a tie the earlier mesh stays, because the test is strictly
                    // greater.
                    Transform hudParent = null;
                    int priority = 0;
                    foreach (CharacterMeshContrll mesh in meshs)
                    {
                        if ((int)mesh.priorityUpNode > priority)
                        {
                            hudParent = mesh.GetBoneByName("up");
                            priority = (int)mesh.priorityUpNode;
                        }
                    }

                    // Without an up bone the HUD cannot be placed, so the instance is destroyed
                    // and both the lock and hudControl are reset, leaving the next PlayHUD free to
                    // retry.
                    if (hudParent == null)
                    {
                        UnityEngine.Debug.LogWarning(string.Format("配置的对象没有Up节点"));
                        Destroy(HUD);
                        hudCreateLock = false;
                        hudControl = null;
                        return;
                    }
                    HUD.transform.SetParent(hudParent);
                    HUD.transform.localPosition = Vector3.up * GameDefine.HUD_OFFSET_Y;
                    hudControl.Init();
                    HUD.SetActive(true);
                    hudControl.UpdateBlood(m_info.HP, m_info.MaxHP ,false);
                    var curMapType = SingleInstance<SceneManager>.instance.CurSceneType;
                    if (curMapType == ProtoMessage.Map_Type.Fight_Map)
                    {
                        hudControl.ChangeTitle(m_info.achieveId, m_info.GuildName, 0, m_info.GuildIcon, m_info.RealmLevel, m_info.GuildPost);
                    }
                    else
                    {
                        hudControl.ChangeTitle(m_info.achieveId, m_info.GuildName, m_info.NameColor, m_info.GuildIcon, m_info.RealmLevel, m_info.GuildPost);
                    }

                    hudCreateLock = false;
                }, true);
            }
            else 
            {
                // While a load is pending, hudControl is still null and this branch does nothing;
                // the pending callback applies the current HP and title itself when it finishes.
                if (hudControl != null)
                {
                    hudControl.UpdateBlood(m_info.HP, m_info.MaxHP, false);
                    var curMapType = SingleInstance<SceneManager>.instance.CurSceneType;
                    if (curMapType == ProtoMessage.Map_Type.Fight_Map)
                    {
                        hudControl.ChangeTitle(m_info.achieveId, m_info.GuildName, 0, m_info.GuildIcon, m_info.RealmLevel, m_info.GuildPost);
                    }
                    else
                    {
                        hudControl.ChangeTitle(m_info.achieveId, m_info.GuildName, m_info.NameColor, m_info.GuildIcon, m_info.RealmLevel, m_info.GuildPost);
                    }
                }
            }
        }


        /// <summary>
        /// Switches between plain idle and combat idle to match m_info.FightState, but only when
        /// the character is currently in the other idle state. Moving, casting and all other states
        /// are left alone.
        /// </summary>
        public void ChangeFightState()
        {
            if (m_info.FightState)
            {
                if (GetState() == CharacterStateType.IDLE_STATE)
                {
                    ChangeState(CharacterStateType.FIGHTIDLE_STATE);
                }
            }
            else
            {
                if (GetState() == CharacterStateType.FIGHTIDLE_STATE)
                {
                    ChangeState(CharacterStateType.IDLE_STATE);
                }
            }
        }

        /// <summary>
        /// Enters whichever idle state matches FightState, regardless of the current state.
        /// </summary>
        public void ChangeStateIdle()
        {
            if (m_info.FightState)
            {
                ChangeState(CharacterStateType.FIGHTIDLE_STATE);
            }
            else
            {
                ChangeState(CharacterStateType.IDLE_STATE);
            }
        }

        public void SetSpiritState(bool state)
        {
            meshControl.SetSpiritState(state);
        }

        /// <summary>
        /// Notifies the main UI of the hidden state before the mesh is updated.
        /// </summary>
        public override void OnFlagStateHiding(bool b)
        {
            GameEventManager.instance.OnEvent<bool>(GameEventEnum.MainUI_NinjaState, b);
            meshControl.SetHidingState(b, true);
        }

        public override void OnFlagStateCruel(bool b)
        {
            meshControl.SetCruelState(b, 0);
        }

        /// <summary>
        /// Stun, immobilize and silence follow one pattern: base handling runs first, then on entry
        /// the machine is forced to combat idle. m_machine.ChangeState is called directly, so
        /// MainCharacterStateChanged is not raised for this switch. Nothing more happens on exit.
        /// </summary>
        public override void OnFlagStateDizziness(bool b)
        {
            base.OnFlagStateDizziness(b);

            if (b)
            {
                m_machine.ChangeState(CharacterStateType.FIGHTIDLE_STATE);
            }
        }

        public override void OnFlagStateImmobilize(bool b)
        {
            base.OnFlagStateImmobilize(b);

            if (b)
            {
                m_machine.ChangeState(CharacterStateType.FIGHTIDLE_STATE);
            }
        }

        public override void OnFlagStateSilence(bool b)
        {
            base.OnFlagStateSilence(b);

            if (b)
            {
                m_machine.ChangeState(CharacterStateType.FIGHTIDLE_STATE);
            }
        }

        /// <summary>
        /// Acts only when the shield ends. It plays the named effect on this transform, then sends
        /// a SHIELD result to the server. The targets are every character the manager returns for a
        /// distance of 5 around this position.
        /// </summary>
        public override void OnFlagStateShield(bool b)
        {
            if (!b)
            {
                SingleInstance<EffectManager>.instance.PlayCommonEffect("zhujue_fashi_nv_skill_08_2", 2.0f, transform, Vector3.up);
                ReqBuffHurtResultMessage msg = new ReqBuffHurtResultMessage();
                List<CharacterUnitBase> li = BaseManager<CharacterManager>.instance.GetCharacterListByDis(transform.position, 5f);
                foreach (CharacterUnitBase chara in li)
                {
                    msg.targetID.Add(chara.mInfoBase.ID);
                }
                msg.state = Person_State.SHIELD;
                SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
            }
        }

        /// <summary>
        /// On entry, control goes to the AI helper's puzzle state. On exit, the AI is reset with
        /// AIRecoverNone(0), the same call LoadOver makes.
        /// </summary>
        public override void OnFlagStatePuzzle(bool b)
        {
            if (b)
            {
                MainCharacterAIHelper.instance.EnterPuzzleState();
            }
            else
            {
                MainCharacterAIHelper.instance.AIRecoverNone(0);
            }
        }

        /// <summary>
        /// Leaving drift always lands in combat idle, never in plain idle.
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

	    public override void PoolUnInitObject()
	    {
		    base.PoolUnInitObject();
	    }

		/// <summary>
		/// Exposes m_info.Buffs, the same dictionary that OnUpdateBuff and UpdateBuffCheck change.
		/// </summary>
		public override System.Collections.Generic.Dictionary<long, ProtoMessage.BuffAttribute> GetBuffs()
        {
			return m_info.Buffs;
        }

        /// <summary>
        /// Applies a server buff change according to its type. Type 1 adds, 2 replaces and 3
        /// removes, each keyed by buffId, and any other type changes nothing. An entry that would
        /// add a duplicate, or change or remove a missing id, is logged and skipped while the rest
        /// are still processed. For example, type 1 with ids 5 and 5 adds the first and warns on
        /// the second. Effects are replayed afterwards in every case.
        /// </summary>
        public override void OnUpdateBuff(ProtoMessage.BuffInfo info)
        {
            switch (info.type)
            {
            case 1:
                foreach (BuffAttribute a in info.buff)
                {
                    if (m_info.Buffs.ContainsKey(a.buffId))
                    {
                        Debug.LogWarning("添加buff失败，已经包含此对象");
                        continue;
                    }
					m_info.Buffs.Add(a.buffId, a);
                }
                break;
            case 2:
                foreach (BuffAttribute a in info.buff)
                {
                    if (m_info.Buffs.ContainsKey(a.buffId) == false)
                    {
                        Debug.LogWarning("改变buff失败，不存在此对象");
                        continue;
                    }
					m_info.Buffs[a.buffId] = a;
                }
                break;
            case 3:
                foreach (BuffAttribute a in info.buff)
                {
                    if (m_info.Buffs.ContainsKey(a.buffId) == false)
                    {
                        Debug.LogWarning("移除buff失败，不存在此对象");
                        continue;
                    }
					m_info.Buffs.Remove(a.buffId);
                }
                break;
            }

            List<BuffAttribute> tempBuffs = m_info.Buffs.Values.ToList();
            meshControl?.PlayBuffEffect(tempBuffs);
        }

        public override BattleTargetType GetBattleTargetType()
        {
            return BattleTargetType.Friend;
        }

        /// <summary>
        /// Only sends the cancel request for the given state; nothing local changes here.
        /// </summary>
        public void RequestExitPersonState(ProtoMessage.Person_State state)
        {
            ReqCancelFightStateMessage msg = new ReqCancelFightStateMessage();
            msg.state = state;
            SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
        }

        protected override void OnRelease()
        {
            m_skillControl.UnInit();
        }

        protected override void OnAnimationEvent(int s)
        {

        }

        /// <summary>
        /// Each frame runs the state machine, then the AI, then facing, then the timer-gated
        /// checks. Each check keeps its own accumulator, so their periods are independent of one
        /// another.
        /// </summary>
        private void Update()
        {
            m_machine.Update();
            aiControl.Update();
            SelfRotate();
            RobotControlUpdate();
            UpdateCheckWorld();
            UpdateBuffCheck();
            UpdateDuelCheck();
            UpdateMonsterKillCheck();
        }

        /// <summary>
        /// When true, SelfRotate stops turning the character toward mInfo.Dir.
        /// </summary>
        public bool isCloseRotate = false;
        private void SelfRotate()
        {
            if (isCloseRotate)
            {
                return;
            }

            // RotateTowards turns at most MAINCHARACTER_ROTATE_SPEED times deltaTime radians per
            // frame and leaves the length unchanged, so facing eases toward Dir instead of
            // snapping. For example, a speed of 10 at 0.02 s per frame gives a step of 0.2
            // radians, about 11 degrees.
            Vector3 newForward = Vector3.RotateTowards(transform.forward, mInfo.Dir, GameDefine.MAINCHARACTER_ROTATE_SPEED * Time.deltaTime, 0f);
            transform.rotation = Quaternion.LookRotation(newForward);
        }

        public bool CheckCollection(float radius, out Collider[] colliders)
        {
            // Searches around the singleton character's position on the Collection layer only. The
            // out array is assigned before the return, and the result is true when at least one
            // collider is found.
            colliders = Physics.OverlapSphere(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position, radius, LayerMask.GetMask(new string[] { "Collection" }));
            return (colliders != null && colliders.Length > 0);
        }

        public void RequestSynPosition(Vector3 position)
        {
            // Moves the singleton character onto the sampled navmesh point. The message then uses
            // this transform's position as both current and target position, and the variable
            // named dir holds that position.
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position = NavPathControl.GetSamplePosition(position, 10f);
            ModifyRequest msg = new ModifyRequest();
            msg.absInfos = new AbsInfo();
            ProtoMessage.Vector3 dir = new ProtoMessage.Vector3();
            Helper.V3ToNetV3(transform.position, ref dir);

            msg.absInfos.position = dir;
            msg.absInfos.targetPosition = dir;
            msg.absInfos.direction = new ProtoMessage.Vector3();
            // Only y of the direction is filled, taking the local yaw in degrees; x and z are left
            // unset.
            msg.absInfos.direction.y = transform.localEulerAngles.y;
            SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
        }

        /// <summary>
        /// Map-change overload. It sends the position as given, without sampling it or moving the
        /// character locally.
        /// </summary>
        public void RequestSynPosition(Vector3 position, int mapid)
        {
            TransmitMapPositionRequest msg = new TransmitMapPositionRequest();
            ProtoMessage.Vector3 dir = new ProtoMessage.Vector3();
            Helper.V3ToNetV3(position, ref dir);
            msg.position = dir;
            msg.mapId = mapid;
            SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
        }

        /// <summary>
        /// Same request as the overload above, but takes a position already in network form.
        /// </summary>
        public void ReqTransmitMapPosition(ProtoMessage.Vector3 position, int mapid)
        {
            ProtoMessage.TransmitMapPositionRequest req = new ProtoMessage.TransmitMapPositionRequest();
            req.position = position;
            req.mapId = mapid;
            SingleInstance<TCPConnection>.instance.Send(req.msgID, req);
        }

        /// <summary>
        /// With no current state the character counts as IDLE_STATE, so IsMoving and
        /// ChangeFightState get a value even before the machine starts. The GetType called here
        /// belongs to the state and returns its CharacterStateType.
        /// </summary>
        public override CharacterStateType GetState()
        {
            if (m_machine.GetState() == null)
            {
                return CharacterStateType.IDLE_STATE;
            }

            return m_machine.GetState().GetType();
        }

        public MainCharacterStateMachine GetFSM()
        {
            return m_machine;
        }

        public void MoveToNow(Vector3 v)
        {
            m_transform.position = v;
        }

        /// <summary>
        /// MainCharacterStateChanged is raised only when the type differs from the current one, and
        /// it fires before the machine switches. The call is forwarded even when the type is
        /// unchanged, so re-entering a state still reaches the machine without a duplicate event.
        /// </summary>
        public override void ChangeState(CharacterStateType type, params object[] args)
        {
            if (GetState() != type)
            {
                GameEventManager.instance.OnEvent<CharacterStateType>(GameEventEnum.MainCharacterStateChanged, type);
            }

            if (m_machine != null)
            {
                m_machine.ChangeState(type, args);
            }
        }

        public override ICharacterSkillControl GetSkillControl()
        {
            return m_skillControl;
        }

        public MainCharacterMoveStateMachine GetMoveControl()
        {
            return moveControl;
        }

        public override void OnRayClick()
        {
        }

        public override void OnClickRelease()
        {

        }

        public override CharacterType GetCharacterType()
        {
            return CharacterType.MainCharacter;
        }

        public void FindNpc(int npcID, float dis, Action action)
        {
        }

        /// <summary>
        /// Each accumulator adds Time.deltaTime every frame and resets to 0 when its period is
        /// reached. Leftover time is dropped on reset, so real periods run slightly longer than the
        /// nominal ones.
        /// </summary>
        private float deltaBuffCheck = 0;

        private float deltaMonsterKillCheck = 0;

        private float deltaTimePickCurrency = 0;

        private float deltaTimePickNormal = 0;

        private float deltaTimeSafeArea = 0;

        private float deltaTimeCheckOtherPlayer = 0;

        private float deltaRobotControl = 0;

        /// <summary>
        /// Periods in seconds: pickup checks every 0.5, safe area every 0.5, other players every 3
        /// and robot control every 0.3. UpdateCheckWorld changes checkPickNormalInterval at run
        /// time.
        /// </summary>
        private float checkPickCurrencyInterval = 0.5f;

        private float checkPickNormalInterval = 0.5f;

        private float checkSafeArea = 0.5f;

        private float checkOtherPlayer = 3f;

        private float intervalRobotControl = 0.3f;

        /// <summary>
        /// 玩家最后状态
        /// </summary>
        public Flag_Status flagStatus;

        /// <summary>
        /// Asks the character manager to recheck which other players are shown once the 3-second
        /// period has passed.
        /// </summary>
        private void UpdateCheckOtherPlayer()
        {
            deltaTimeCheckOtherPlayer += Time.deltaTime;
            if (deltaTimeCheckOtherPlayer >= checkOtherPlayer)
            {
                deltaTimeCheckOtherPlayer = 0;
                BaseManager<CharacterManager>.instance.CheckAllOtherPlayerShow();
            }
        }

        /// <summary>
        /// Skipped only when the character is dead and a scene is loading at the same time; in that
        /// case the timers do not advance either.
        /// </summary>
        private void UpdateCheckWorld()
        {
            if (GetState() == CharacterStateType.DEAD_STATE && SingleInstance<SceneManager>.instance.IsLoading)
            {
                return;
            }

            deltaTimePickCurrency += Time.deltaTime;
            deltaTimePickNormal += Time.deltaTime;
            deltaTimeSafeArea += Time.deltaTime;

            // With a full bag, the normal pickup period stretches to 3 s, and it returns to 0.5 s
            // otherwise. The new period applies from the next cycle. For example, if the bag is
            // full at the check at 0.5 s, the next check comes at 3.5 s.
            if (deltaTimePickNormal >= checkPickNormalInterval)
            {
                deltaTimePickNormal = 0;

                if (ItemBagPack.instance.IsBagFull())
                {
                    checkPickNormalInterval = 3;
                }
                else
                {
                    checkPickNormalInterval = 0.5f;
                }

                BaseManager<DropItemManager>.instance.PickUpCheck();
            }

            // The currency pickup check with true runs every 0.5 s, but only while the bag is
            // full, so it runs alongside the slower normal check.
            if (deltaTimePickCurrency >= checkPickCurrencyInterval)
            {
                deltaTimePickCurrency = 0;
                if (ItemBagPack.instance.IsBagFull())
                {
                    BaseManager<DropItemManager>.instance.PickUpCheck(true);
                }
            }

            // Recomputed twice a second. The event is raised only on a change, so listeners hear
            // about entering or leaving the safe area rather than every check.
            if (deltaTimeSafeArea >= checkSafeArea)
            {
                deltaTimeSafeArea = 0;
                bool isSafeArea = Helper.IsPointInSafeArea(transform.position);
                if (m_info.isSafeArea != isSafeArea)
                {
                    m_info.isSafeArea = isSafeArea;
                    GameEventManager.instance.OnEvent<bool>(GameEventEnum.MainCharacterSafeAreaReport, m_info.isSafeArea);
                }
            }
        }

        /// <summary>
        /// Runs every frame with no timer while a duel is active.
        /// </summary>
        private void UpdateDuelCheck()
        {
            if (BaseManager<PKInfoManager>.instance.IsInDuelState)
            {
                BaseManager<PKInfoManager>.instance.CheckIfIsOutSideArea();
            }
        }

        /// <summary>
        /// Requests fresh monster kill info once more than 120 s have accumulated.
        /// </summary>
        private void UpdateMonsterKillCheck()
        {
            deltaMonsterKillCheck += Time.deltaTime;
            if (deltaMonsterKillCheck > 120f)
            {
                deltaMonsterKillCheck = 0;
                BaseManager<MonsterKillManager>.instance.RequestUpdateInfo();
            }
        }

        /// <summary>
        /// Just over once a second, drops buffs whose remain time has passed. remain is compared
        /// with UnixTimeMSec, so both are milliseconds; the difference is scaled to seconds and
        /// truncated toward zero. For example, 1500 ms past gives -1.5, cast to -1, so the buff is
        /// removed, while 800 ms past gives 0 and the buff is kept until the next pass. Definitions
        /// with m_time -1, null values and ids without a definition are never removed here.
        /// </summary>
        private void UpdateBuffCheck()
        {
            deltaBuffCheck += Time.deltaTime;
            if (deltaBuffCheck > 1f)
            {
                deltaBuffCheck = 0;
                buffPreRemoveList.Clear();
                foreach (var item in m_info.Buffs)
                {
                    if (item.Value != null)
                    {
                        BuffDef data = SingleInstance<BuffDefManager>.instance.GetDataByID(item.Value.modelId);
                        if (data != null)
                        {
                            if (data.m_time == -1)
                                continue;

                            int deltaTime = (int)((item.Value.remain - TimeHelper.UnixTimeMSec()) * 0.001f);
                            if (deltaTime < 0)
                            {
                                buffPreRemoveList.Add(item.Key);
                            }
                        }
                    }
                }

                // Keys are collected first and removed afterwards, because the dictionary cannot
                // change during its own foreach. MainCharacterBuffUpdate is raised only when
                // something expired.
                if (buffPreRemoveList.Count > 0)
                {
                    foreach (var key in buffPreRemoveList)
                    {
                        //这里做判断的原因是避免多次移除
                        if (m_info.Buffs.ContainsKey(key))
                        {
                            m_info.Buffs.Remove(key);
                        }
                    }
                    GameEventManager.instance.OnEvent(GameEventEnum.MainCharacterBuffUpdate);
                }
            }
        }

        /// <summary>
        /// Think runs only while robot control is running and this player is captain of a joined
        /// team. The timer advances only while all three conditions hold, then fires every 0.3 s.
        /// </summary>
        private void RobotControlUpdate()
        {
            if (!BaseManager<RobotControlHelper>.instance.isRunning)
            {
                return;
            }

            if (!BaseManager<TeamInfoManager>.instance.HasJoinedTeam())
            {
                return;
            }

            if (!BaseManager<TeamInfoManager>.instance.IsCaptain())
            {
                return;
            }

            deltaRobotControl += Time.deltaTime;
            if (deltaRobotControl >= intervalRobotControl)
            {
                BaseManager<RobotControlHelper>.instance.Think();
                deltaRobotControl = 0;
            }
        }
    }

}
