/*
 * Holds one pet's client state, filled from server sync messages and attribute changes, and
 * mirrors level, HP, max HP and name into the PetManager record of the same id while raising UI
 * events. It sends the pet's transform to the server through reused message objects. Skill
 * cooldowns run as coroutines on EffectQueuePlay, and isCanUseSkill reports them to
 * PetAI.GetCanSkill.
 */
using DG.Tweening;
using ProtoMessage;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Util;
using Util.Network;
using Util.SingleInstance;
using Game;
using UnityEngine.UI;
using UnityEngine.Events;

public class PetData : CharacterBaseInfo
{
    public PetDef def;
    public bool isFighting = false;
    public long masterID;
    public long targetID;
    public bool isAttackMove = false;//普攻移动中
    public int nameColor = 0;
    public Pet pet;

    /// <summary>
    /// These message objects are created once and refilled on every MoveSync.
    /// </summary>
    private ModifyRequest moveRequest = new ModifyRequest();
    private ProtoMessage.Vector3 selfPosition = new ProtoMessage.Vector3();
    private ProtoMessage.Vector3 selfDir = new ProtoMessage.Vector3();
    private PetAbsInfo moveInfo = new PetAbsInfo();

    //技能冷却计时
    private Dictionary<long, Dictionary<int, Coroutine>> CoolingSkills = new Dictionary<long, Dictionary<int, Coroutine>>();
    private Dictionary<int, Coroutine> coolings = new Dictionary<int, Coroutine>();


    public PetData(int petConfigID, long petID)
    {

        def = SingleInstance<PetDefManager>.Instance.GetDataByID(petConfigID);
        ConfigID = petConfigID;
        ID = petID;
        // absInfos has to exist before MoveSync writes position and direction into it.
        moveInfo.absInfos = new AbsInfo();
    }

   
    public int Level { get; set; }

    public void MoveSync(Transform t, bool isFlash = false)
    {
        moveInfo.petId = ID;
        Helper.V3ToNetV3(t.position, ref selfPosition);
        moveInfo.absInfos.position = selfPosition;
        Helper.V3ToNetV3(t.eulerAngles, ref selfDir);
        moveInfo.absInfos.direction = selfDir;
        moveInfo.isFlash = isFlash;
        // Each request carries exactly one entry, this pet's.
        moveRequest.petAbsInfos.Clear();
        moveRequest.petAbsInfos.Add(moveInfo);
        moveRequest.mapId = SingleInstance<SceneManager>.Instance.CurSceneMapId;

        SingleInstance<TCPConnection>.instance.Send(MID.ModifyReq, moveRequest);
    }

    //当前节点技能是否有在冷却中的
    public bool isCanUseSkill(int skillID)
    {
        // A skill counts as cooling if a timer for it runs under any personId key, not only this
        // pet's.
        foreach (var skilllist in CoolingSkills)
        {
            if (skilllist.Value.ContainsKey(skillID))
            {
                return false;
            }
        }
        return true;
    }

    //技能进入CD
    public void CoolingSkill(ResSkillCoolingMessage msg)
    {
        // Timers are grouped by the message's personId, then by skill id.
        if (!CoolingSkills.ContainsKey(msg.personId))
        {
            CoolingSkills.Add(msg.personId,new Dictionary<int, Coroutine>());
        }

        //CD完后会remove掉这个协程
        if (CoolingSkills[msg.personId].ContainsKey(msg.skillId))
        {
            // A new cooldown for a skill already cooling stops the old timer first, so only the
            // latest one clears the entry.
            EffectQueuePlay.Instance.StopCoroutine(CoolingSkills[msg.personId][msg.skillId]);
            CoolingSkills[msg.personId].Remove(msg.skillId);
        }

        CoolingSkills[msg.personId].Add(msg.skillId, EffectQueuePlay.Instance.StartCoroutine(Cooling(msg)));
    }

    IEnumerator Cooling(ResSkillCoolingMessage msg)
    {
        SkillDef def = BaseManager<PetAPI>.Instance.GetSkillDef(msg.skillId);
        // m_cd is in milliseconds: 1500 gives a 1.5 second wait.
        float second = def.m_cd / 1000f;
        Debug.Log(string.Format("宠物技能ID{0}:名字:{1}CD:{2}",def.m_skillId,def.m_name,second));
        yield return new WaitForSeconds(second);
        // Removing the entry on expiry makes the skill usable again in isCanUseSkill.
        CoolingSkills[msg.personId].Remove(msg.skillId);
    }

    public void SetInfoByMessage(MapObject message)
    {
        ID = message.id;
        ConfigID = message.modelID;
        Name = message.person.name;
        HP = message.person.hp;
        MaxHP = message.person.maxHp;
        Speed = message.person.speed;
        nameColor = message.person.nameColor;
        FlagState = new CharacterStateFlag(message.person.state);
        Level = message.person.level;
        TeamSide = message.person.teamState;

        // Buffs from the message are added to whatever Buffs already holds.
        foreach (var b in message.person.buffInfo)
        {
            Buffs.Add(b.buffId, b);
        }
    }

    protected override void ChangeAttribute(AttributeChanged info)
    {
        // Base handling runs first; the cases below keep PetManager's copy and listeners in step.
        base.ChangeAttribute(info);
        switch (info.type)
        {
            case (int)Property_Type.Level:
                int lv = (int)info.value1;
                // Level and HP update and raise events only when the value changes, while max HP
                // and name do so every time.
                if (Level != lv)
                {
                    Level = lv;
                    BaseManager<PetManager>.Instance.ReceiveLevelChange(ID, Level);
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_Level_Exp_Change, ID);
                }
                break;
            case (int)Property_Type.Hp:
                int curr_hp = (int)info.value1;
                if (HP != curr_hp)
                {
                    HP = curr_hp;

                    PetInfo petInfo = BaseManager<PetManager>.Instance.GetPetById(ID);
                    if (petInfo != null)
                    {
                        petInfo.hp = HP;
                    }
                    // HP changes raise the same event as level changes.
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_Level_Exp_Change, ID);
                }
                break;
            case (int)Property_Type.HpMax:
                MaxHP = (int)info.value1;

                PetInfo p = BaseManager<PetManager>.Instance.GetPetById(ID);
                if (p != null)
                {
                    p.hpMax = MaxHP;
                }
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_Level_Exp_Change, ID);
                break;
            case (int)Property_Type.Name:
                Name = info.value;
                PetInfo petInfo0 = BaseManager<PetManager>.Instance.GetPetById(ID);
                if (petInfo0 != null)
                {
                    petInfo0.name = Name;
                }
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_Name_Change, ID, Name);
                break;
        }
    }
}
