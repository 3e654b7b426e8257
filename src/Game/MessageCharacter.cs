/*
 * Abstract base for characters driven by server messages. Init creates a character state machine,
 * a move state machine and a skill control, and the other methods depend on all three. Movement,
 * skill-cast and creation messages are turned into state changes, path moves, skill uses and
 * positions. FixedUpdate ticks the state machine and keeps only yaw rotation. Instances compare by
 * distance to the main character, and the speech bubble is loaded on first use.
 */
using UnityEngine;
using System;
using Game;
using System.Collections.Generic;
using Util.SingleInstance;
using Util.Resources;
using ProtoMessage;
using AI;
using static Util.Helper;
using UnityEngine.AI;
using Vector3 = UnityEngine.Vector3;

namespace Game
{
    public abstract class MessageCharacter : CharacterUnitBase
        , IComparable<MessageCharacter>
    {
        public Boolean isLoadOver = false;
        private HUDPopTalk hudPopTalk = null;

        public bool isLoadOverHUD = false;
        protected MessageCharacterType m_type;
        public float DistanceToMainCharacter {
            get {
                // Returns 0 when the character has no transform.
                if (m_transform == null) return 0;
                return Vector3.Distance(this.transform.position, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position);
            }
        }
        public float DistanceToTargetPos(Vector3 pos) {
            return Vector3.Distance(this.transform.position, pos);
        }
        SphereCollider m_collider;
        public MessageCharacterSkillControl m_skillControl;
        protected MessageCharacterMachine m_machine;

        public MessageCharacterMachine Machine {
            get {
                return m_machine;
            }
        }
        protected int m_CharacterType;
        public MessageCharacterMoveStateMachine moveControl;
        protected MessageCharacter()
            : base()
        {

        }
        public override void PoolInitObject()
        {
            base.PoolInitObject();
            // On reuse from the pool it resets skills and returns to idle. This needs Init to have
            // run first.
            m_skillControl.ResetInfo();
            m_machine.ChangeState(CharacterStateType.IDLE_STATE);
        }

        protected override void Init()
        {
            m_bInit = true;
            m_machine = new MessageCharacterMachine(m_type, this);
            moveControl = new MessageCharacterMoveStateMachine(this);
            // The state machine enters idle before the animation reset, so it already has a
            // current state when a mesh is present.
            m_machine.ChangeState(CharacterStateType.IDLE_STATE);
            if (meshControl != null)
            {
                m_machine.ResetAnimationOnLoadOver(this);
            }
            // The skill control is created after the state machine, and base.Init runs before the
            // trigger collider is added.
            m_skillControl = new MessageCharacterSkillControl();
            m_skillControl.Init(this);
            base.Init();
            // Example: radius 1.2 with its centre 1.2 up makes the trigger sphere rest on the
            // character's origin.
            InitCollider(1.2f);
        }
        public override CharacterStateType GetState()
        {
            return m_machine.GetState().GetType();
        }
        public CharacterStateType GetNextState() {
            MessageCharacterStateBase nextState = m_machine.GetNextState();
            // Falls back to the current state when no next state is queued.
            return nextState != null ? nextState.GetType() : GetState();
        }
        public virtual Int32 GetTeamID() { return -1; }

        protected override void LoadOver()
        {
            base.LoadOver();
        }
        
        /// <summary>
        /// Reuses an existing sphere collider and only changes its size, centre and trigger flag.
        /// </summary>
        public  void InitCollider(float r)
        {
            if (m_collider == null)
                m_collider = gameObject.AddComponent<SphereCollider>();
            gameObject.layer = 9;

            m_collider.radius = r;
            m_collider.center = Vector3.up * r;
            m_collider.isTrigger = true;
        }
        public MessageCharacterMachine GetFSM()
        {
            return m_machine;
        }
        public override void ChangeState(CharacterStateType type, params object[] args)
        {
            m_machine.ChangeState(type, args);
        }
        public override ICharacterSkillControl GetSkillControl()
        {
            return m_skillControl;
        }

        public MessageCharacterMoveStateMachine GetMoveControl()
        {
            return moveControl;
        }

        public virtual void MoveByMessage(ProtoMessage.MapObjectSyncResponse moveInfo)
        {
            // Mercenaries ignore server movement.
            if (Util.BaseManager<MercenaryManager>.Instance.HasMercenary(moveInfo.id))
                return;
            // Skips small corrections that have no target or path. Example: a position 2.5 units
            // away is ignored, while 3.5 units is applied.
            if (moveInfo.absInfos != null && moveInfo.absInfos.targetPosition == null && moveInfo.paths.Count == 0 && Vector3.Distance(transform.position, moveInfo.absInfos.position.NetV3ToV3()) < 3.0f)
                return;
            // Drifting or inactive characters keep their state, but the path below is still
            // applied.
            if (!mInfoBase.IsDrift && this.gameObject.activeSelf)
            {
                if (m_machine != null)
                    m_machine.ChangeState(CharacterStateType.MOVE_STATE);
            }
            if (moveControl != null)
                moveControl.ChangeState(MoveStateEnum.PathMove, moveInfo);
        }

        public void SetHitInfo(List<SkillHitInfo> info)
        {
        }
        public void FixedUpdate()
        {
            if (m_machine != null)
                m_machine.Update();
            // Removes pitch and roll each physics step and keeps only rotation about Y.
            this.transform.localEulerAngles = new Vector3(0f, this.transform.localEulerAngles.y, 0f);
        }
        public void SkillCast(ResUseSkillMessage msg)
        {
            SkillUseInfo sui = new SkillUseInfo();
            sui.SkillInfo = SkillDefManager.instance.GetDataByID(msg.SkillID, 0);
            sui.m_inputType = SkillInputType.None;
            bool mercenary = Util.BaseManager<MercenaryManager>.Instance.HasMercenary(msg.CasterID);

            // Mercenary casters never take the server's move destination.
            if (msg.destination != null && !mercenary)
                sui.m_movePostion = msg.destination.NetV3ToV3();
            else
                sui.m_movePostion = Vector3.zero;

            if (msg.fire != null)
                sui.m_attackPostion = msg.fire.NetV3ToV3();
            else
                sui.m_attackPostion = Vector3.zero;

            Quaternion qu = Quaternion.identity;
            // Example: dircetionY 90 turns forward into +X, so the skill faces world right.
            qu.eulerAngles = Quaternion.AngleAxis(msg.dircetionY, Vector3.up).eulerAngles;

            sui.m_dir = qu * Vector3.forward;
            sui.m_caster = this;
            // The facing is stored in the info before the skill starts.
            this.mInfoBase.Dir = sui.m_dir;
            sui.m_target = Util.BaseManager<CharacterManager>.instance.GetBaseCharacter(msg.targetID);
            m_skillControl.UseSkillBySkillUseInfo(sui);

            if (GetCharacterType() == CharacterType.Monster)
            {
                LongRangeAttack longRangeAttack = GetComponentInChildren<LongRangeAttack>();
                if (longRangeAttack != null)
                {
                    // The ranged effect aims at the skill's target ID, not at this caster.
                    longRangeAttack.PlayShoot(msg.targetID);
                }

                //目前的怪物移动技能没有策划配，暂时只能写死，
                //现在只有固定特殊几个怪的B技能带移动，所以具体的判断直接写死
                if (sui.m_movePostion != Vector3.zero)
                {
                    var m = this as Monster;
                    m.TranslatePosition(sui.m_movePostion, sui.SkillInfo.m_tanslate_position, null);
                }
            }
            // Lets the mercenary cast again once this cast has been handed to the skill control.
            if (mercenary)
            {
                Util.BaseManager<MercenaryManager>.Instance.GetMercenary(msg.CasterID).isUsingSkill = false;
            }
        }
        public void SkillHit()
        {

        }
        protected override void OnAnimationEvent(int s)
        {
        }

        public virtual void CreateByMessage(ProtoMessage.MapObject message)
        {
            // Clears the pending-death flag for a character that is created or reused.
            m_bWillDead = false;
            // Other players take their position through NetV3ToV3NoSample, and every other type
            // through NetV3ToV3.
            if (GetCharacterType() == CharacterType.OtherPlayer)
                m_transform.position = message.absInfo.position.NetV3ToV3NoSample();
            else
                m_transform.position = message.absInfo.position.NetV3ToV3();
        }

        public int CompareTo(MessageCharacter other) {
            // Nearer characters sort first. Example: 5 compared with 8 gives a negative result.
            return this.DistanceToMainCharacter.CompareTo(other.DistanceToMainCharacter);
        }

        public override void PlayPopTalk(string content)
        {
            // Reuses the cached bubble once it exists. The first call loads the bubble
            // asynchronously and caches it.
            if (hudPopTalk != null)
            {
                hudPopTalk.Show(content, GameDefine.POPTALK_HEIGHT_BY_PLAYER);
            }
            else
            {
                SingleInstance<ResourceManager>.Instance.LoadGameObject("HUDPopTalk", (GameObject g) =>
                {
                    if (g != null)
                    {
                        var go = GameObject.Instantiate(g);
                        hudPopTalk = go.GetComponent<HUDPopTalk>();                        
                        Transform tran;
                        // The bubble is parented to the "up" bone only when the mesh and that bone
                        // exist.
                        if (meshControl != null && meshControl.GetBoneByName("up", out tran))
                            tran.AddChild(hudPopTalk.transform);
                        hudPopTalk.showDuration = GameDefine.POPTALK_DURATION_BY_PLAYER;
                        hudPopTalk.Show(content, GameDefine.POPTALK_HEIGHT_BY_PLAYER);
                    }
                }, true);
            }
        }
    }
}
