/*
 * Skill state of a pet's state machine, with three kinds of entry. Without a mode it walks the pet
 * into attack range through PetAI.MoveToTarget and then re-enters itself with Arrived, which sends
 * the use-skill request to the server. With SkillSync, coming from PetAPI.UseSkillSync, it plays
 * the confirmed skill, turns the pet toward the target each frame and, for owned pets, reports
 * damage at each configured hit time. isEnter blocks repeated entries until Release or the reset
 * at the top of Enter.
 */
using DG.Tweening;
using Game;
using ProtoMessage;
using System.Collections;
using System.Collections.Generic;
using Util;
using Util.Network;
using Util.SingleInstance;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

public class Pet_SkillState : CharacterSkillStateBase
{
    public enum ArgType
    {
        None = 0,
        SkillSync = 1,
        Arrived = 2,
    }

    public bool isEnter = false;
  

    //攻击的目标
    private SkillUseInfo skillUseInfo;
    private MessageCharacter pet;
    private Coroutine damageCoroutine;

    //枚举类,两种参数含义
    private ArgType currentType = ArgType.None;

    /// <summary>
    /// Lerp factor per second used by Rotate.
    /// </summary>
    float rotateSpeed = 16f;

    public Pet_SkillState()
    {
        this.m_type = CharacterStateType.SKILL_STATE;
    }

    public override void Enter(MessageCharacter character, params object[] args)
    {
        // Entries that are not the two-argument form, and SkillSync entries, always clear the
        // guard, so only a repeated Arrived entry is ignored while the state is active.
        if (args.Length != 2 || (args.Length > 1 && (ArgType)args[1] == ArgType.SkillSync))
            this.isEnter = false;

        if (isEnter)
            return;

        isEnter = true;

        // A new entry cancels damage reports still pending from the previous skill.
        if (damageCoroutine != null)
            character.StopCoroutine(damageCoroutine);
        pet = character;
        skillUseInfo = args[0] as SkillUseInfo;

        //技能同步
        if(args.Length == 2)
        {
            switch ((ArgType)args[1])
            {
                case ArgType.SkillSync:
                    currentType = ArgType.SkillSync;
                    base.Enter(character, new object[] { skillUseInfo});
                    // Damage is reported only for pets the player owns; other pets just play the
                    // skill.
                    if (BaseManager<PetManager>.Instance.HasPet(skillUseInfo.m_caster.mInfoBase.id))
                    {
                        List<float> list = skillUseInfo.SkillInfo.skillEffectInfo.m_hitTimes;
                        if (list.Count == 0)
                            Debug.Log(string.Format("{0}没有配置伤害点,可能会导致技能BUFF不触发", skillUseInfo.m_skillInfo.m_id));
                        damageCoroutine = character.StartCoroutine(WaitDamagePoint(list));
                    }
                    break;
                case ArgType.Arrived:
                    UseSkill(character);
                    break;
            }
        }
        else
        {
            // Without a mode the pet first has to walk into range.
            CheckSkillBegin();
        }

       

    }

    private void UseSkill(MessageCharacter character)
    {
        // Sends the skill id, the target, and the caster's current position and yaw.
        ReqUseSkillMessage req = new ReqUseSkillMessage();
        req.skillID = skillUseInfo.SkillInfo.m_skillId;
        //目标ID
        req.targetID = skillUseInfo.m_target.mInfoBase.id;
        //请求释放时的方向
        req.dircetionY = character.transform.eulerAngles.y;
        req.CasterID = character.mInfoBase.id;
        req.useType = 1;
        ProtoMessage.Vector3 vector3 = new ProtoMessage.Vector3();
        Helper.V3ToNetV3(character.transform.position, ref vector3);
        req.destination = vector3;

        SingleInstance<TCPConnection>.instance.Send(ProtoMessage.MID.ReqUseSkill, req);
    }

    IEnumerator WaitDamagePoint(List<float> list)
    {
        // Waits are chained, so each hit time counts from the previous hit: [0.2, 0.3] reports at
        // 0.2 and 0.5 seconds.
        foreach (var time in list)
        {
            yield return new WaitForSeconds(time);
            SendSkillDamageMessage();
        }
    }

    public override void Update(MessageCharacter data)
    {
        // Only synced skills turn the pet here.
        if (currentType == ArgType.SkillSync)
        {
            Rotate(data.transform, skillUseInfo.m_dir);
        }
    }

    public override void Release(MessageCharacter character, params object[] args)
    {
        base.Release(character, args);
        // Clearing the guard and mode lets the next Enter start fresh.
        isEnter = false;
        currentType = ArgType.None;
    }

    bool CheckSkillBegin()
    {
        // Missing skill data or target resets the pet's sent-message state and returns it to idle.
        if (skillUseInfo.SkillInfo == null || skillUseInfo.m_target == null)
        {
            //重置宠物已经发送消息的状态,并且切换到IDLE
            BaseManager<CharacterManager>.Instance.GetPet(pet.mInfoBase.id).ResetState();
            pet.GetFSM().ChangeState(CharacterStateType.IDLE_STATE);
            return false;
        }

        if (skillUseInfo.SkillInfo.skillEffectInfo == null)
        {
            Debug.Log(string.Format(
                "宠物技能特效找不到技能ID{0},特效ID{1}",
                skillUseInfo.SkillInfo.m_id,
                skillUseInfo.SkillInfo.m_highEffectConfigID));
            pet.GetFSM().ChangeState(CharacterStateType.IDLE_STATE);
            return false;
        }

        // Only types 0 and 3 move and then cast; any other type just logs.
        switch (skillUseInfo.SkillInfo.skillEffectInfo.m_playerSkillType)
        {
            case 0://距离<攻击距离释放技能                                                                        
            case 3:
                pet.mInfoBase.petInfo.isAttackMove = true;
                // Attack range 0 falls back to 2; with MoveToTarget's default offset of 1 the pet
                // stops within range minus 1, e.g. within 1 unit for range 2.
                BaseManager<PetAI>.Instance.MoveToTarget(pet, skillUseInfo.m_target, skillUseInfo.SkillInfo.skillEffectInfo.m_attackRange == 0 ? 2 : skillUseInfo.SkillInfo.skillEffectInfo.m_attackRange, () =>
                {
                    // isEnter is cleared before ChangeState so the guard does not block the
                    // Arrived entry.
                    isEnter = false;
                    pet.mInfoBase.petInfo.isAttackMove = false;
                    pet.GetFSM().ChangeState(CharacterStateType.SKILL_STATE, skillUseInfo, Pet_SkillState.ArgType.Arrived);
                });
                break;
            default:
                Debug.Log("宠物技能编辑器操作类型配置错误");
                break;
        }

        return false;
    }

    void SendSkillDamageMessage()
    {
        ReqCountHurtResultMessage message = new ReqCountHurtResultMessage();
        if (skillUseInfo?.SkillInfo == null)
        {
            return;
        }

        message.skillID = skillUseInfo.SkillInfo.m_skillId;
        //目前只一个目标
        CountTarget countTarget = new CountTarget();
        if (skillUseInfo.m_target == null)
        {
            Debug.Log("目标不存在");
            return;
        }

        countTarget.targetID = skillUseInfo.m_target.mInfoBase.id;
        message.count.Add(countTarget);

        // One target and one attack per report; each hit time in WaitDamagePoint sends one such
        // message.
        message.acttackCount = 1;
        //技能作用者的ID
        message.CasterID = skillUseInfo.m_caster.mInfoBase.id;
        message.useType = 1;

        SingleInstance<TCPConnection>.instance.Send(MID.ReqCountHurtResult, message);
    }

    void Rotate(Transform t,Vector3 dir)
    {
        // A zero direction is skipped because LookRotation has nothing to face.
        if (dir == Vector3.zero)
            return;

        // Moves deltaTime*16 of the way each frame, about 0.27 at 60 frames per second.
        t.rotation = Quaternion.Lerp(t.rotation, Quaternion.LookRotation(dir, Vector3.up), Time.deltaTime * rotateSpeed);
        // Pitch and roll are stripped so the pet only turns about the vertical axis.
        t.eulerAngles = Vector3.up * t.eulerAngles.y;
    }


}
