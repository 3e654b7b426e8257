/*
 * Turns a batch of server death reports into character death handling. For each dieInfo entry it
 * resolves the killer and any pending skill cast info for that killer's id. Without cast info, the
 * victim enters the dead state at once. With cast info, a matching hit entry is flagged dead and
 * the victim gets m_bWillDead, and ChangeState is not called on that path. A victim missing from
 * the hit list falls back to the immediate dead state.
 */
using System;
using Game;
using Util;
using Util.Network.NetWorkMessage;
using ProtoMessage;
using Util.SingleInstance;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

namespace ProtoNetWorkMessage
{
    public class ProcesserResPersonDieMessage : ProcesserBase<ResPersonDieMessage,ProcesserResPersonDieMessage>
    {
        public const Int32 ID = 215104;
        public override void process()
        {
            // Loop bound; an empty dieInfo list leaves every character untouched.
            int entityCount = m_ProtoObj.dieInfo.Count;
            //技能def
            SkillDef skillDef = SingleInstance<SkillDefManager>.instance.GetDataByID(m_ProtoObj.skillID);
            // Effect position passed to ChangeState. It starts at the origin, is replaced by the
            // fire point when one is sent, and is overridden per victim by the killer's position
            // when the killer is found. It is not reset inside the loop, so a victim whose killer
            // is not found reuses the position left by the previous victim.
            Vector3 spPos= Vector3.zero;
            // Passed unchanged to the ChangeState call of each non-main victim.
            int hitCount = m_ProtoObj.acttackCount;

            //这是最后打击点
            if (m_ProtoObj.fire != null)
            {
                spPos = Helper.NetV3ToV3(m_ProtoObj.fire);
            }

            for (int i = 0; i < entityCount; i++)
            {
                PersonDieInfo personDie = m_ProtoObj.dieInfo[i];
                // Null when the killer is not loaded. spPos then keeps its earlier value, and no
                // OtherCharacterDead event can be raised for this victim.
                CharacterUnitBase killer = BaseManager<CharacterManager>.instance.GetBaseCharacter(personDie.killId);
                if (killer != null)
                {
                    spPos = killer.m_transform.position;
                }

                // Looked up by killer id, not victim id. Null selects the immediate-death branch
                // below.
                SkillCastInfo castInfo = SingleInstance<SkillUseCheckManager>.instance.GetNewInfo(personDie.killId);

                if (castInfo == null)
                {
                    // Main-character death enters DEAD_STATE without skill or position data and
                    // raises MainCharacterDead.
                    if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID == personDie.id)
                    {
                        MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.DEAD_STATE);
                        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MainCharacterDead);
                    }
                    else
                    {
                        // Victims not loaded on this client are skipped.
                        MessageCharacter character = BaseManager<CharacterManager>.instance.GetCharacter(personDie.id);
                        if (character != null)
                        {
                            character.m_bWillDead = true;
                            character.ChangeState(CharacterStateType.DEAD_STATE, skillDef, spPos, hitCount);
                            if (killer!=null)
                            {
                                // OtherCharacterDead, carrying the victim id, is raised only when
                                // the main character is the killer.
                                if(killer.mInfoBase.ID== MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID)
                                {
                                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.OtherCharacterDead, personDie.id);
                                }
                                
                            }
                        }
                    }
                }
                else
                {
                    // Tracks whether any hit entry of the cast targets this victim. Scanning
                    // continues after a match, so duplicate entries for the same target are all
                    // flagged.
                    bool have = false;
                    for (int j = 0; j <castInfo.m_hitList.Count; j++)
                    {
                        if (castInfo.m_hitList[j].m_targetID == personDie.id)
                        {
                            // The victim is only flagged here. No DEAD_STATE change is made on
                            // this path.
                            castInfo.m_hitList[j].m_bDead = true;
                            if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID == personDie.id)
                            {
                                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.m_bWillDead = true;
                            }
                            else
                            {
                                MessageCharacter character = BaseManager<CharacterManager>.instance.GetCharacter(personDie.id);
                                if (character != null)
                                {
                                    character.m_bWillDead = true;
                                   
                                }
                            }
                            have = true;
                        }
                    }
                    // With no matching hit entry, the victim is handled like the no-cast case,
                    // except that the main character's path raises no MainCharacterDead event.
                    if (!have)
                    {
                        if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID == personDie.id)
                        {
                            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.DEAD_STATE);
                        }
                        else
                        {
                            MessageCharacter character = BaseManager<CharacterManager>.instance.GetCharacter(personDie.id);
                            if (character != null)
                            {
                                character.m_bWillDead = true;
                                character.ChangeState(CharacterStateType.DEAD_STATE, skillDef, spPos, hitCount);
                                if (killer != null)
                                {
                                    if (killer.mInfoBase.ID == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID)
                                    {
                                        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.OtherCharacterDead, personDie.id);
                                    }
                                }
                            }
                        }
                    }
                }

            }
        }

    }
}
