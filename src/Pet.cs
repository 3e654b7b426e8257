/*
 * Drives one pet character on the client. InstallData builds its PetData from a map object and
 * registers it. The events hooked in OnEnable make the pet follow its master, strike back when
 * hurt and join the master's attacks, and Update teleports it back when it strays too far.
 * Following goes through the PetFSM move state, while fighting runs as an AutoUseSkill coroutine
 * held in auto; ResetState is the only place that stops that coroutine and clears targetID. Pets
 * that PetManager does not hold are moved only by server sync in MoveByMessage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Game;
using ProtoMessage;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.AI;
using Util;
using Util.Resources;

public class Pet : MessageCharacter
{
    /// <summary>
    /// Null until InstallData runs; handlers such as OnAttribute, OnMainCharacterMove and PetFlash
    /// read it without a null check.
    /// </summary>
    private PetData data;

    private bool isFlash = false;
    private float checkRadius = 6f; //搜寻勇士的距离
    /// <summary>
    /// One timer serves both the wait before a teleport and the cooldown after it; it is only reset
    /// once it reaches flashTimeBegin + flashTimeEnd, 0.7 s.
    /// </summary>
    private float flashTimer; //总时间
    private float flashTimeBegin = 0.5f; //闪烁前等待的时间
    private float flashTimeEnd = 0.2f; //闪烁后恢复时间
    /// <summary>
    /// While true, OnMainCharacterMove starts no follow move, so the pet stays put during and just
    /// after a teleport.
    /// </summary>
    private bool isFlashCooling; //是否在闪烁冷却中

    /// <summary>
    /// Handle of the running AutoUseSkill coroutine, or null when the pet is not auto-fighting; the
    /// hurt and attack handlers check it before starting a fight.
    /// </summary>
    private Coroutine auto;
    public HUDPet hudPet; //宠物头顶血条
    
    /// <summary>
    /// Set only in AutoFighting during a duel, so that AutoUseSkill can stop once the duel ends.
    /// </summary>
    private bool isDuel;
    /// <summary>
    /// True when the current fight came from OnPetHurt; this lets OnAttackMonster replace that
    /// counterattack with the master's target.
    /// </summary>
    private bool isSelfHurt;
    /// <summary>
    /// Seconds between AutoUseSkill attempts, taken from the cooldown of the first hotkey-0 skill.
    /// For example, an m_cd of 1500 ms gives 1.5 s; the value stays 0 if no such skill exists.
    /// </summary>
    private float useSkillInterval;
    public override CharacterType GetCharacterType()
    {
        return CharacterType.Pet;
    }
    protected override void Awake()
    {
        m_type = MessageCharacterType.Pet;
        base.Awake();
        Init();
        // The FSM must exist here, because on an active object Unity calls OnEnable right after
        // Awake, and OnEnable changes state at once.
        m_machine = new PetFSM(MessageCharacterType.Pet, this);
        meshControl = gameObject.GetComponentInChildren<CharacterMeshContrll>();
    }

    /// <summary>
    /// Reuses a child named HUDPet if one exists, or else loads the prefab asynchronously and
    /// parents it under the "up" transform; without meshControl no HUD is built.
    /// </summary>
    private void HUDInstall()
    {
        if (meshControl == null)
        {
            return;
        }
        
        Transform original = UITools.RecursionSearch(transform, "HUDPet");
    
        if (original == null)
        {
            ResourceManager.Instance.LoadGameObject("HUDPet",of=>
            {
                if (of != null)
                {
                    hudPet = Instantiate(of).GetComponent<HUDPet>();
                    hudPet.transform.name = of.name;
                    UITools.AddChild(hudPet.gameObject, UITools.RecursionSearch(transform,"up"), true);
                    // Turning the mesh object off and on again re-runs its OnDisable and OnEnable
                    // once the HUD has been parented.
                    meshControl.gameObject.SetActive(false);
                    meshControl.gameObject.SetActive(true);
                    SetHUDData();
                }
            },true);
        }
        else
        {
            hudPet = original.GetComponent<HUDPet>();
            SetHUDData();
        }

        

    }
    public override void PlayHUD(HUDShowMode mode)
    {

    }
    /// <summary>
    /// Returns early when InstallData has not yet run, as happens when OnEnable comes before it;
    /// the bar is only shown for pets held by PetManager.
    /// </summary>
    private void SetHUDData()
    {
        if (data == null)
            return;
        hudPet.gameObject.SetActive(true);
        hudPet.data = data;
        hudPet.SetData(data.HP, data.MaxHP);
        hudPet.InstallBaseHUD(data.Name,data.nameColor);
        if (PetManager.Instance.HasPet(data.id))//有宠物了血量就显示
            hudPet.ShowHUD(HUDPet.Type.Blue);
        else
            hudPet.HideHUD();
    }
    void OnEnable()
    {
        m_machine.ChangeState(CharacterStateType.IDLE_STATE);
        HUDInstall();

        // Each handler added here is removed with the same delegate in OnDisable, so enable and
        // disable stay paired.
        GameEventManager.Instance.AddEvent(GameEventEnum.Pet_MoveFollow, OnMainCharacterMove);
        GameEventManager.Instance.AddEvent<long>(GameEventEnum.AttackMonster,OnAttackMonster);
        GameEventManager.Instance.AddEvent<long>(GameEventEnum.PetHurt, OnPetHurt);
        GameEventManager.Instance.AddEvent<ResPersonAttributeChangeMessage>(GameEventEnum.AttrChange, OnAttribute);
        
        if (meshControl == null)
        {
            return;
        }
        // Before InstallData, data is null, the whole null-conditional chain yields null, and no
        // buff effects play.
        meshControl.PlayBuffEffect(data?.Buffs.Values.ToList());
    }
    void OnDisable()
    {
        GameEventManager.Instance.RemoveEvent(GameEventEnum.Pet_MoveFollow,OnMainCharacterMove);
        GameEventManager.Instance.RemoveEvent<long>(GameEventEnum.AttackMonster, OnAttackMonster);
        GameEventManager.Instance.RemoveEvent<long>(GameEventEnum.PetHurt, OnPetHurt);
        GameEventManager.Instance.RemoveEvent<ResPersonAttributeChangeMessage>(GameEventEnum.AttrChange, OnAttribute);
        
        if (hudPet != null)
            hudPet.HideHUD();
        // Clears any fight and targetID so that a re-enabled pet starts without a target.
        ResetState();
        
        if (meshControl == null)
        {
            return;
        }
        meshControl.PlayBuffEffect(null);
    }

    //宠物属性更新
    private void OnAttribute(ResPersonAttributeChangeMessage msg)
    {
        // Only messages for this pet apply. The HUD stores HP as a fraction, so HP 300 of MaxHP
        // 1200 gives 0.25; Pet_OnChangeListen is raised only when a HUD exists.
        if (msg.personId == data.id)
        {
            if (hudPet != null)
            {
                hudPet.maxHP = data.MaxHP;
                hudPet.HP = (float)data.HP / hudPet.maxHP;
                
                GameEventManager.Instance.OnEvent(GameEventEnum.Pet_OnChangeListen, data);
            }
        }
    }

    //当主人移动时，宠物开始跟随
    private void OnMainCharacterMove()
    {
        // Following is skipped when the pet is not held by PetManager, is cooling after a
        // teleport, is casting, is moving to attack, is fighting or is dead, so combat and
        // teleports win over following.
        if (!PetManager.instance.HasPet(data.id) ||
            isFlashCooling ||
            m_machine.GetState().m_type == CharacterStateType.SKILL_STATE ||
            data.isAttackMove ||
            data.isFighting ||
            mInfoBase.isDead)
        {
            return;
        }
        if (data.FlagState[Person_State.Immobilize_State] ||
            data.FlagState[Person_State.ON_DIZZINESS])
        {
            return;
        }
        // While the master drifts, the pet only follows once it is more than 4.5 units away.
        if (MainCharacterBase.instance.GetState() == CharacterStateType.SKILL_DRIFT)
        {
            if ((MainCharacterBase.instance.transform.position - transform.position).magnitude <= 4.5f)
            {
                return;
            }
        }
        
        // The destination is the pet's show point near the master. The false flag marks a local
        // path move, matching Pet_MoveState.Enter, which reads a bool, the target point and the
        // PetData.
        var curShowPoint = PetAPI.Instance.GetOutShowPoint(data.id, data.def);
        m_machine.ChangeState(CharacterStateType.MOVE_STATE, false, curShowPoint, data);
    }

    private void Update()
    {
        PetFlash();
    }
    /// <summary>
    /// Teleports a pet held by PetManager to its show point when it is farther from the master than
    /// def.m_distanceMax; nothing happens while the master is winged or falling.
    /// </summary>
    private void PetFlash()
    {
        if (!PetManager.instance.HasPet(data.id) ||
            mInfoBase.isDead ||
            MainCharacterBase.instance.mInfo.ActionState == CharacterMountStateType.Wing_Idle||
            MainCharacterBase.instance.mInfo.ActionState == CharacterMountStateType.Wing_Charge||
            MainCharacterBase.instance.mInfo.ActionState == CharacterMountStateType.Wing_Move||
            MainCharacterBase.instance.mInfo.ActionState == CharacterMountStateType.Falling)
        {
            return;
        }
        
        // While the pet is out of range it is held in IDLE_STATE, and both this block and the
        // cooling block below add deltaTime. At 0.04 s per frame in total (0.02 s each), the timer
        // passes the 0.5 s wait on the 13th frame, at 0.52.
        if ((transform.position - MainCharacterBase.instance.transform.position).magnitude > data.def.m_distanceMax)
        {
            flashTimer += Time.deltaTime;
            m_machine.ChangeState(CharacterStateType.IDLE_STATE);
            isFlashCooling = true;
            if (flashTimer >= flashTimeBegin)
            {
                Vector3 targetPos = PetAPI.Instance.GetOutShowPoint(data.id, data.def);
                transform.position = targetPos;
                transform.eulerAngles = MainCharacterBase.instance.transform.eulerAngles;
                Debug.Log("闪现至主人身边");
                isFlash = false;
                // The new position is synced at once, and ResetState drops any fight so the pet
                // does not carry on attacking from its new spot.
                data.MoveSync(transform, true);
                ResetState();
            }
        }

        // After the teleport the pet is near again, so only this block advances the timer. Cooling
        // ends, and the timer returns to 0, once it reaches 0.7 s.
        if (isFlashCooling)
        {
            flashTimer += Time.deltaTime;
            if (flashTimer >= (flashTimeBegin + flashTimeEnd))
            {
                flashTimer = 0f;
                isFlashCooling = false;
            }
        }
    }
    public override void OnRayClick()
    {

    }

    public override void OnClickRelease()
    {

    }

    #region MessageCharacter Message
    /// <summary>
    /// Base-class code sees this pet's PetData through mInfoBase, so mInfoBase is also null until
    /// InstallData.
    /// </summary>
    public override CharacterBaseInfo mInfoBase => data;
    /// <summary>
    /// Must run before the handlers and Update touch data. Registering under obj.id overwrites a
    /// pet already stored for that id instead of failing on the duplicate key.
    /// </summary>
    public void InstallData(MapObject obj)
    {
        data = new PetData(obj.modelID, obj.id);
        data.masterID = obj.person.ownerID;
        data.pet = this;

        // mInfoBase is data itself, so the PetData now refers to itself as petInfo; Pet_DieState
        // reaches the Pet through petInfo.pet.
        mInfoBase.petInfo = data;

        if (!CharacterManager.instance.m_pets.ContainsKey(obj.id))
        {
            CharacterManager.instance.m_pets.Add(obj.id, this);
        }
        else
        {
            CharacterManager.instance.m_pets[obj.id] = this;
        }

        data.SetInfoByMessage(obj);

        CharacterManager.Instance.CreatePet(data.id, this);

        Helper.ChangeRenderLayer(transform, 9);
        // Snaps the spawn onto the navmesh when a point lies within 10 units; otherwise the
        // position is kept.
        if (NavMesh.SamplePosition(transform.position, out var hit, 10, NavMesh.AllAreas))
        {
            transform.position = hit.position;
        }
        List<SkillDef> skills = PetManager.Instance.OwnerSkill(data.id);
        // Only the first skill with hotkey 0 is used: it becomes PetAI's normal skill and sets the
        // attack interval from its cooldown in milliseconds.
        foreach (var skill in skills)
        {
            if (skill.m_hotkey == 0)
            {
                PetAI.Instance.norskill = skill.m_id;
                useSkillInterval = (float)skill.m_cd / 1000;
                break;
            }
        }
        
    }
    /// <summary>
    /// Applies server movement only when PetManager does not hold moveInfo.id. A flash entry jumps
    /// the pet to the sent position and direction; any other entry passes the whole list to
    /// MOVE_STATE, where Pet_MoveState keeps only this pet's non-flash points.
    /// </summary>
    public override void MoveByMessage(MapObjectSyncResponse moveInfo)
    {
        if (!PetManager.instance.HasPet(moveInfo.id))
            foreach (var petInfo in moveInfo.petAbsInfos)
            {
                if (petInfo.isFlash)
                {
                    transform.position = Helper.NetV3ToV3(petInfo.absInfos.position);
                    transform.eulerAngles = Helper.NetV3ToV3(petInfo.absInfos.direction);
                }
                else
                {
                    m_machine.ChangeState(CharacterStateType.MOVE_STATE, true, moveInfo.petAbsInfos, data);
                }
            }
    }
    #endregion
    #region Auto Fighting
    /// <summary>
    /// A counterattack starts only when no fight is running, the pet has no target (targetID 0,
    /// which ResetState restores), is held by PetManager and is alive.
    /// </summary>
    private void OnPetHurt(long targetID)
    {
        if (auto != null)
            return;
        var noAuto = data.targetID != 0;
        var noPetInfo = !PetManager.Instance.HasPet(data.id);
        var BackAndReset = targetID != data.targetID && data.targetID != 0;
        if (noAuto || noPetInfo || BackAndReset)
            return;
        if (data.pet.data.HP <= 0 || data.isDead)
            return;
        isSelfHurt = true;
        AutoFighting(targetID);
    }
    /// <summary>
    /// Joins the master's attack. A running fight blocks this unless it was a counterattack, which
    /// is reset so that the master's target wins.
    /// </summary>
    private void OnAttackMonster(long id)
    {
        if (auto != null && !isSelfHurt)
            return;
        if(isSelfHurt)
            ResetState();
        if (data.targetID != 0 || !PetManager.Instance.HasPet(data.id))
            return;
        MessageCharacter message = CharacterManager.instance.GetCharacter(id);
        var nearPet = PetAPI.Instance.GetOutShowList(data.id);

        // With no show list for this pet, the pet does not join the attack.
        if (nearPet == null)
            return;
        // A target that no longer exists, or that is neither Enemy nor DuelTarget, ends any fight
        // instead of starting one.
        if(message == null || (message.GetBattleTargetType() != BattleTargetType.Enemy && message.GetBattleTargetType() != BattleTargetType.DuelTarget))
        {
            ResetState();
            return;
        }
        if (message != null && (message.GetBattleTargetType() == BattleTargetType.Enemy || 
                                message.GetBattleTargetType() == BattleTargetType.DuelTarget))
            AutoFighting(id);
    }
    /// <summary>
    /// Does nothing for a disabled pet, as after Pet_DieState, or for the current target; a fight
    /// already running is stopped before the new one starts.
    /// </summary>
    public void AutoFighting(long targetID)
    {
        if (enabled == false)
        {
            return;
        }

        if (data.targetID == targetID)
        {
            return;
        }
        
        if (auto != null)
        {
            //有人攻击，则让宠物与那个怪产生反击
            ResetState();
        }
        data.isFighting = true;
        MessageCharacter message = CharacterManager.Instance.GetCharacter(targetID);
        if (message == null || (message.GetBattleTargetType() != BattleTargetType.Enemy) && message.GetBattleTargetType() != BattleTargetType.DuelTarget)
        {
            return;
        }

        // A target that is already dead ends the fight and returns the pet to idle.
        if (message.mInfoBase.isDead)
        {
            ResetState();
            GetFSM().ChangeState(CharacterStateType.IDLE_STATE);
            return;
        }

        SkillUseInfo useInfo = new SkillUseInfo();
        useInfo.m_caster = this;
        if (PKInfoManager.instance.IsInDuelState)
        {
            isDuel = true;
        }

        auto = StartCoroutine(AutoUseSkill(useInfo, message));
    }
    /// <summary>
    /// Stops the coroutine and clears every flag the follow and fight guards check. It runs when a
    /// fight is replaced, on teleport, on disable and on every exit of AutoUseSkill.
    /// </summary>
    public void ResetState()
    {
        if (auto != null)
        {
            StopCoroutine(auto);
            auto = null;
        }
        isSelfHurt = false;
        data.isFighting = false;
        data.isAttackMove = false;
        data.targetID = 0;
    }
    /// <summary>
    /// The loop only chooses a skill when the FSM is not already in SKILL_STATE, so it never cuts
    /// off a cast; silence, dizziness, the end of a duel, the target's death or no usable skill end
    /// it.
    /// </summary>
    private IEnumerator AutoUseSkill(SkillUseInfo useInfo, CharacterUnitBase monster)
    {
        bool isFirstUsed = false;
        bool isAllSkillCooling = false;
        var skillTime = 0f;
        while (true)
        {
            if (data.FlagState[Person_State.SILENCE] || 
                data.FlagState[Person_State.ON_DIZZINESS])
            {
                ResetState();
                yield break;
            }
            if (m_machine.GetState().m_type != CharacterStateType.SKILL_STATE)
            {
                //如果在决斗模式而且主人已离开决斗模式
                if (isDuel && !PKInfoManager.instance.IsInDuelState)
                {
                    isDuel = false;
                    ResetState();
                    yield break;
                }
                if (monster.mInfoBase.isDead)
                {
                    //怪死亡时停止战斗
                    ResetState();
                    yield break;
                }
                // -1 ends the fight, -2 is the cooling case below, and any other value is treated
                // as a skill id.
                int skillID = PetAI.Instance.GetCanSkill(data);
                if (skillID != -1 && skillID != -2)
                {
                    if (!isFirstUsed)
                    {
                        //首次使用技能时同步一次位置以防早期进入版本的客机宠物位置异常
                        data.MoveSync(transform);
                        isFirstUsed = true;
                    }

                    useInfo.SkillInfo = SkillDefManager.instance.GetDataByID(skillID);
                    useInfo.m_target = monster;
                    // Once targetID is set, AutoFighting for the same target does nothing, and
                    // OnPetHurt and OnAttackMonster cannot switch targets until ResetState clears
                    // it.
                    data.targetID = monster.mInfoBase.id;
                    skillTime = useInfo.SkillInfo.animationTime;
                    GetFSM().ChangeState(CharacterStateType.SKILL_STATE, useInfo);
                }
                else if(skillID == -2)
                {
                    //全部技能进入冷却
                    isAllSkillCooling = true;
                    // This flag is never cleared inside the loop, so from here on the coroutine
                    // polls every frame instead of waiting useSkillInterval.
                    yield return null;
                }
                else
                {
                    ResetState();
                    yield break;
                }
            }

            if (!isAllSkillCooling)
            {
                // WaitForSecondsRealtime ignores Time.timeScale.
                yield return new WaitForSecondsRealtime(useSkillInterval);
            }
            else
            {
                yield return null;
            }
        }
    }
    #endregion
    /// <summary>
    /// Classifies the pet by its master against the local player's PK mode. A master that is not an
    /// OtherPlayer gives Friend, and the duel opponent's pet is DuelTarget in any mode. In
    /// FIGHT_MODEL, for example, a master outside the team gives Enemy; a mode missing from the
    /// switch returns Neutral.
    /// </summary>
    public override BattleTargetType GetBattleTargetType()
    {
        BattleTargetType ret = BattleTargetType.Neutral;
        MainCharacterBase main = MainCharacterBase.instance;
        PK_Model model = main.mInfo.PKState;
        OtherPlayer sourceMaster = CharacterManager.Instance.GetCharacter(data.masterID) as OtherPlayer;
        if (sourceMaster == null)
        {
            return BattleTargetType.Friend;
        }
        OtherPlayerInfo other = sourceMaster.m_info;
        bool isInTeam = TeamInfoManager.instance.FindPlayerInTeam(other.id);
        if (other.id == PKInfoManager.instance.currentDuelTarget)
        {
            return BattleTargetType.DuelTarget;
        }
        switch (model)
        {
            //和平模式
            case PK_Model.PEACE_MODEL:
                if (isInTeam)
                {
                    ret = BattleTargetType.Friend;
                }
                else
                {
                    ret = BattleTargetType.Neutral;
                }
                break;
            //全体模式
            case PK_Model.FIGHT_MODEL:
                if (isInTeam)
                {
                    ret = BattleTargetType.Friend;
                }
                else
                {
                    ret = BattleTargetType.Enemy;
                }
                break;
            //行会模式
            case PK_Model.GUILD_MODEL:
                if (isInTeam)
                {
                    ret = BattleTargetType.Friend;
                }
                else if (!string.IsNullOrEmpty(main.mInfo.GuildName)
                         && main.mInfo.GuildName.Equals(other.GuildName))
                {
                    ret = BattleTargetType.Neutral;
                }
                else
                {
                    ret = BattleTargetType.Enemy;
                }
                break;
            //善恶模式
            case PK_Model.GOOD_EVIL_MODEL:
                if (isInTeam)
                {
                    ret = BattleTargetType.Friend;
                }
                else if (other.NameColor != 0)
                {
                    ret = BattleTargetType.Enemy;
                }
                else
                {
                    ret = BattleTargetType.Neutral;
                }
                break;
            //战场模式
            case PK_Model.BATTLE_FIELD_MODEL:
                // Battlefield mode ignores the team and compares only TeamSide.
                if (main.mInfo.TeamSide == other.TeamSide)
                {
                    ret = BattleTargetType.Friend;
                }
                else
                {
                    ret = BattleTargetType.Enemy;
                }
                break;
        }
        return ret;
    }
    /// <summary>
    /// Type 1 adds entries by buffId, 2 replaces them and 3 removes them, skipping ids already
    /// present or missing. Any other type leaves Buffs unchanged, and in every case the effects are
    /// replayed from the full list when meshControl exists.
    /// </summary>
    public override void OnUpdateBuff(BuffInfo info)
    {
        switch (info.type)
        {
            case 1:
                //表示增加
                foreach (BuffAttribute buff in info.buff)
                {
                    if (data.Buffs.ContainsKey(buff.buffId))
                    {
                        Debug.Log("添加buff失败，已经包含此对象");
                        continue;
                    }

                    data.Buffs.Add(buff.buffId, buff);
                }

                break;
            case 2:
                //表示改变
                foreach (BuffAttribute buff in info.buff)
                {
                    if (!data.Buffs.ContainsKey(buff.buffId))
                    {
                        Debug.Log("改变buff失败，不存在此对象");
                        continue;
                    }

                    data.Buffs[buff.buffId] = buff;
                }

                break;
            case 3:
                //表示移除
                foreach (BuffAttribute buff in info.buff)
                {
                    if (!data.Buffs.ContainsKey(buff.buffId))
                    {
                        Debug.Log("移除buff失败，不存在此对象");
                        continue;
                    }

                    data.Buffs.Remove(buff.buffId);
                }

                break;
        }

        var buffs = data.Buffs.Values.ToList();

        if (meshControl == null)
        {
            return;
        }
        meshControl.PlayBuffEffect(buffs);
    }
}
