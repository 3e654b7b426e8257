/*
 * Decides what the player's pets do: moves a pet into range of a target, sends every shown pet
 * after the target of the main character's skill, and picks the next skill a pet can use. One flag
 * is kept across calls so that, when the chosen skill has a hotkey, picks alternate between that
 * skill and norskill.
 */
using UnityEngine;
using Util;
using Util.SingleInstance;
using Game;
using ProtoMessage;
using System.Collections.Generic;
using System;

public class PetAI : BaseManager<PetAI>
{
	/// <summary>
	/// Set by GetCanSkill after it returns a hotkeyed skill; while true, the next hotkeyed pick
	/// returns norskill instead and clears it.
	/// </summary>
	public bool usedNormalSkill = false;
	public int norskill = 0;
	public PetAI()
	{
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

	//移动到目标偏移值移动
	public void MoveToTarget(MessageCharacter pet,CharacterUnitBase target,float stopDistance,Action arrived,float offset = 1f)
    {
        // The arrival radius is stopDistance minus offset: with stopDistance 2 and the default
        // offset 1 the pet must be within 1 unit, and if it already is, arrived runs at once and
        // no move state starts.
        if ((pet.transform.position - target.transform.position).magnitude <= stopDistance-offset)
        {
            arrived();
            return;
        }

        // The move state passes the current distance; arrived runs on each call that reports a
        // distance inside the same radius.
        System.Action<float> checkRange = (float dis) =>
        {
            if (dis <= stopDistance-offset)
            {
                arrived();
            }
        };

        pet.GetFSM().ChangeState(CharacterStateType.MOVE_STATE, false, target.transform.position, pet.mInfoBase.petInfo, checkRange);
    }

    public void FollowAttack(ResUseSkillMessage msg)
    {
        // Acts only on results not marked 2, cast by the main character, and carrying a target id.
        if (msg.isUseSucceed != 2 && msg.CasterID == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
        {
            if (msg.targetID != 0)
            {
                List<PetInfo> pets = BaseManager<PetManager>.Instance.GetOutShowList();
                foreach (PetInfo petInfo in pets)
                {
                    // The out-show list gives ids; the live Pet comes from PetAPI, and missing or
                    // disabled pets are skipped.
                    Pet pet = BaseManager<PetAPI>.Instance.GetOutShowList(petInfo.petId);
                    if (pet != null && pet.enabled)
                    {
                        pet.AutoFighting(msg.targetID);
                    }
                }
            }
        }
    }

    //宠物找一个可释放的技能
    public int GetCanSkill(PetData data)
    {
        // Skills are tried in list order and the first one not cooling down is chosen.
        List<SkillDef> list = BaseManager<PetManager>.Instance.OwnerSkill(data.id);
        foreach (var item in list)
        {
            if (data.isCanUseSkill(item.m_skillId))
            {
                //技能不会一直释放同一个,普攻会在特殊技能中间穿插
                if (item.m_hotkey != 0)
                {
                    if (usedNormalSkill){
                        usedNormalSkill = false;
                       return norskill;
                    }
						
                    else
                        usedNormalSkill = true;
                }

                return item.m_id;
            }

        }

        // -1 means no skills are configured; -2 means skills exist but every one is cooling down.
        if (list.Count == 0)
            Debug.Log("宠物配置表没有普攻或者主动技能");
        else
            return -2;

        return -1;
    }
}
