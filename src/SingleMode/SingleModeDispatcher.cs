/*
 * Stands in for server replies in single-player mode: each public method takes a message-shaped
 * argument and applies it directly to local characters, managers and events. Damage sources build
 * a ResCountHurtResultMessage and call CalcDamage. CalcDamage sums the hits per target and passes
 * the new HP through PersonAttributeChanged, and when HP reaches 0 it fills a death message for
 * PersonDead. The two message fields are shared state: they are reused and overwritten on every
 * call. EnterMap loads a scene and, once it has loaded, calls SingleModeControl.InitGame.
 */
using System;
using System.Collections.Generic;
using Game;
using ProtoMessage;
using UnityEngine;
using Util;
using Util.SingleInstance;
using Vector3 = UnityEngine.Vector3;

namespace SingleMode
{
    public class SingleModeDispatcherInstance : SingleInstance<SingleModeDispatcher>
    {
    }
    /// <summary>
    /// 单人模式下回着自定义的消息处理
    /// </summary>
    public class SingleModeDispatcher
    {
        /// <summary>
        /// These two messages are created once and overwritten on each CalcDamage call rather than
        /// being made fresh.
        /// </summary>
        private ResPersonAttributeChangeMessage personMsg = new ProtoMessage.ResPersonAttributeChangeMessage();
        private ResPersonDieMessage dieMsg = new ProtoMessage.ResPersonDieMessage();

        public SingleModeDispatcher()
        {
            // dieMsg gets its fire vector and exactly one dieInfo entry here; CalcDamage writes
            // only dieInfo[0] and relies on it existing.
            dieMsg.fire = new ProtoMessage.Vector3();
            dieMsg.dieInfo.Add(new PersonDieInfo());
        }

        // EnterMap
        // ResEnterMapMessage

        public void EnterMap(Vector3 position, string sceneName)
        {
            // The start position is saved on SceneManager and applied to the main character before
            // the scene begins to load.
            SingleInstance<SceneManager>.instance.initPosition = position;
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.m_transform.position = position;

            SceneLoader.LoadScene(sceneName, new Action<bool>((bool b) =>
            {
                MonoSingleInstance<SingleModeControl>.instance.InitGame();
            }), new Action<float, bool>((p, idDowmload) =>
            {
                // Raw progress is clamped to 0–1 and mapped onto 0.01–0.9, so p = 0.5 is shown as
                // 0.455. The text is language entry 9 while the download flag is set, and entry 8
                // otherwise.
                SingleInstance<GameEventManager>.Instance.OnEvent<float, string>(GameEventEnum.LoadingUI_Progress, Mathf.Lerp(0.01f, 0.9f, Mathf.Clamp01(p)), idDowmload ? Helper.GetLanguage(9) : Helper.GetLanguage(8));
            }));
        }

        // CountHurtResult
        // ResCountHurtResultMessage

        public void CalcDamage(ResCountHurtResultMessage msg)
        {
            // While the game is paused the whole message is dropped, including HP changes, deaths
            // and damage numbers.
            if (GameDefine.GAME_PAUSE)
            {
                return;
            }
            CharacterUnitBase caster = null;
            // The main character is the caster when its ID matches; any other caster is looked up
            // in CharacterManager.
            if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID != msg.CasterID)
            {
                caster = BaseManager<CharacterManager>.instance.GetCharacter(msg.CasterID);
            }
            else
            {
                caster = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
            }
            SkillDef tdef = Util.SingleInstance.SingleInstance<SkillDefManager>.instance.GetDataByID(msg.skillID, 1);

            // ability is also cleared before each target's HP entry is added, so it holds only
            // that target's entry.
            personMsg.ability.Clear();

            foreach (var itemMsg in msg.hurtResult)
            {
                CharacterUnitBase target = BaseManager<CharacterManager>.instance.GetBaseCharacter(itemMsg.TargetID);

                // A target that is already dead is skipped entirely: it gets no OnAttack call, no
                // HP update and no second death.
                if (target != null) // 检查伤害玩家是否不是死亡状态，否则就不进行伤害判定（如果玩家已死亡，伤害将不会再变）
                {
                    if (target.GetState() == CharacterStateType.DEAD_STATE)
                    {
                        continue;
                    }
                }
                if (target != null)
                {
                    target.OnAttack(tdef, caster, itemMsg.hurtResult);

                    // Every hit on one target is added together before HP is updated. For example,
                    // hits of 120 and 80 on a target with 150 HP give 200, and the new HP is
                    // max(0, -50) = 0.
                    int totalHurt = 0;
                    foreach (var msghurtResult in itemMsg.hurtResult)
                    {
                        totalHurt += msghurtResult.hurtValue;
                    }

                    int hpValue = Mathf.Max(0, target.mInfoBase.HP - totalHurt);

                    // The main character is never taken below 1 HP here, so it never enters the
                    // death branch below from this path.
                    if (hpValue == 0 && target.mInfoBase.ID == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
                    {
                        hpValue = 1;
                    }

                    AttributeChanged changed = new AttributeChanged();
                    changed.type = (int)Property_Type.Hp;
                    changed.value1 = hpValue;
                    personMsg.ability.Clear();
                    personMsg.ability.Add(changed);

                    personMsg.personId = target.mInfoBase.ID;
                    // The new HP is sent through the same path a server attribute change would
                    // take.
                    PersonAttributeChanged(personMsg);

                    if (itemMsg.repel != null)
                    {
                        target.OnHitBack(itemMsg.repel, tdef);
                    }

                    // Because the main character is held at 1 HP, only other targets reach this
                    // branch.
                    if (hpValue <= 0)
                    {
                        // The shared death message is overwritten for this target; the main
                        // character's current position is recorded as the fire point.
                        dieMsg.acttackCount = itemMsg.hurtResult.Count;
                        dieMsg.skillID = msg.skillID;

                        Vector3 heroPos = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position;
                        dieMsg.fire.x = heroPos.x;
                        dieMsg.fire.y = heroPos.y;
                        dieMsg.fire.z = heroPos.z;
                        dieMsg.dieInfo[0].id = itemMsg.TargetID;
                        dieMsg.dieInfo[0].killId = msg.CasterID;
                        PersonDead(dieMsg);

                        // The SM_Person_Dead event is raised with the target ID after the death
                        // has been handled.
                        SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.SM_Person_Dead, itemMsg.TargetID);
                    }
                }
            }
            // When the main character is the caster, numbers appear at once. Otherwise they wait
            // for the first comma-separated value of m_damage_point, read as milliseconds:
            // "350,600" gives 0.35 s. A value that does not parse means no numbers are shown for
            // that message.
            if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID == msg.CasterID)
            {
                BaseManager<DamageNumManager>.instance.OnShowNumber(msg.hurtResult, caster.mInfoBase.id, DamageNumManager.Type.Normal);
            }
            else
            {
                string mString = tdef.m_damage_point.Split(',')[0];
                int mout;
                if (int.TryParse(mString, out mout))
                {
                    Helper.AddDelayAction(mout * (float)0.001, () =>
                    {
                        BaseManager<DamageNumManager>.instance.OnShowNumber(msg.hurtResult, caster.mInfoBase.id, DamageNumManager.Type.Normal);
                    });
                }

            }
        }


        // PersonAttributeChanged
        // ResPersonAttributeChangeMessage
        public void PersonAttributeChanged(ResPersonAttributeChangeMessage msg)
        {
            // The main character's info is changed directly; other IDs go through
            // CharacterManager, and an ID that is not found is ignored. The log reads ability[0],
            // so the message must hold at least one entry, as the ones CalcDamage builds always
            // do.
            if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID == msg.personId)
            {
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ChangeInfo(msg.ability);
            }
            else
            {
                Debug.Log(string.Format("id = {0}, type = {1}, value = {2}, value1 = {3}", msg.personId, msg.ability[0].type, msg.ability[0].value, msg.ability[0].value1));
                MessageCharacter Character = BaseManager<CharacterManager>.instance.GetCharacter(msg.personId);
                if (Character != null)
                {
                    Character.mInfoBase.ChangeInfo(msg.ability);
                }
            }
        }

        // PersonDead
        // ResPersonDieMessage
        public void PersonDead(ResPersonDieMessage msg)
        {
            // For each death entry the fire point starts from msg.fire and is replaced by the
            // killer's position when the killer is found. Without cast info for the killer, the
            // target goes straight to DEAD_STATE, and the main character also raises
            // MainCharacterDead. With cast info, matching hit entries are marked dead and the
            // target is only flagged m_bWillDead. If no hit entry matches, DEAD_STATE is applied
            // directly, without the MainCharacterDead event.
            int count = msg.dieInfo.Count;
            SkillDef tdef = Util.SingleInstance.SingleInstance<SkillDefManager>.instance.GetDataByID(msg.skillID, 1);
            Vector3 firePos = Vector3.zero;
            int dieAtaccekCount = msg.acttackCount;
            if (msg.fire != null)
            {
                firePos = Helper.NetV3ToV3(msg.fire, false);
            }
            for (int i = 0; i < count; i++)
            {
                PersonDieInfo info = msg.dieInfo[i];
                CharacterUnitBase killCharacter = BaseManager<CharacterManager>.instance.GetBaseCharacter(info.killId);
                if (killCharacter != null)
                {
                    // firePos is not reset for each entry, so a later entry whose killer is not
                    // found keeps the previous killer's position.
                    firePos = killCharacter.m_transform.position;
                }
                SkillCastInfo castInfo = SingleInstance<SkillUseCheckManager>.instance.GetNewInfo(info.killId);
                if (castInfo == null)
                {
                    if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID == info.id)
                    {
                        MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.DEAD_STATE);
                        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MainCharacterDead);
                    }
                    else
                    {
                        MessageCharacter _character = BaseManager<CharacterManager>.instance.GetCharacter(info.id);
                        if (_character != null)
                        {
                            _character.ChangeState(CharacterStateType.DEAD_STATE, tdef, firePos, dieAtaccekCount);
                        }
                    }
                }
                else
                {
                    bool isKill = false;
                    for (int index = 0; index < castInfo.m_hitList.Count; index++)
                    {
                        if (castInfo.m_hitList[index].m_targetID == info.id)
                        {
                            castInfo.m_hitList[index].m_bDead = true;
                            if (Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID == info.id)
                            {
                                Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.m_bWillDead = true;
                            }
                            else
                            {
                                MessageCharacter _character = BaseManager<CharacterManager>.instance.GetCharacter(info.id);
                                if (_character != null)
                                {
                                    _character.m_bWillDead = true;
                                }
                            }
                            isKill = true;
                        }
                    }
                    if (!isKill)
                    {
                        if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID == info.id)
                        {
                            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.DEAD_STATE);
                        }
                        else
                        {
                            MessageCharacter _character = BaseManager<CharacterManager>.instance.GetCharacter(info.id);
                            if (_character != null)
                            {
                                _character.ChangeState(CharacterStateType.DEAD_STATE, tdef, firePos, dieAtaccekCount);
                            }
                        }
                    }
                }
            }
        }

        // BroadcastSkillCoolingRecover
        // ResSkillCoolingRecoverMessage
        public void SkillCoolingRecover(int skillId)
        {
            SkillDef	tdef = Util.SingleInstance.SingleInstance<SkillDefManager>.Instance.GetDataByID(skillId, 1);
            // The cooldown ends at the current Unix time in milliseconds plus m_cd: at 1,000,000
            // ms with m_cd 5000 it ends at 1,005,000. The skill is unlocked before that end time
            // is set.
            long _time = Util.TimeHelper.UnixTimeMSec() + tdef.m_cd;
            BaseManager<Game.MainCharacterSkillManager>.instance.LockSkill(skillId, false);
            BaseManager<Game.MainCharacterSkillManager>.instance.SkillCastCD(skillId, _time);
        }

        // SpawnMonster
        // ResSpawnMonsterMessage
        public void SpawnUnit(List<MapObject> objList)
        {
            // The spawn list is passed straight to CharacterManager to create the units.
            BaseManager<CharacterManager>.instance.CreateObject(objList);
        }

        // MonsterAwayArea
        // ResMonsterAwayAreaMessage
        public void RemoveUnit(List<long> idList)
        {
            int count = idList.Count;
            for (int i = 0; i < count; ++i)
            {
                long mId = idList[i];
                // The selection is cleared before the unit is deleted, so it never points to a
                // removed unit.
                if (SingleInstance<GameGlobalData>.Instance.SelectCharacter != null && SingleInstance<GameGlobalData>.Instance.SelectCharacter.mInfoBase.ID == mId)
                {
                    SingleInstance<GameGlobalData>.Instance.SelectCharacter = null;
                }

                BaseManager<CharacterManager>.instance.DelPerson(mId);
            }
        }
    }
}
