/*
 * Drives one robot team member around the local player. MercenaryManager attaches this component
 * to the robot's character and calls Begining, and Update then runs each frame. Each frame, Update
 * does one of three things: it waits out a skill or captain-attack lockout, sends the robot back
 * into formation once it strays beyond FOLLOW_RANGE, or, once arrived, picks the nearest enemy
 * around the captain or itself. For an attack it sends a use-skill message from a queue of
 * cooldown-tracked skill groups, followed by one damage message per hit time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Util;
using Util.Network;
using ProtoMessage;
using Game;

public class MercenaryAutoAI : MonoBehaviour
{
    /// <summary>
    /// Distance from the local player that triggers a return to formation; MoveToTarget also
    /// rejects targets farther than this from the captain.
    /// </summary>
    const float FOLLOW_RANGE = 7f;


    ProtoMessage.RelationObject captainData;

    System.Action arrived;

    float followRadiu = 4f;

    float angle_Offset = 20f;
 
    float rotateSpeed = 16f;

    /// <summary>
    /// 搜索半径
    /// </summary>
    public float findDistance = 15f;
 
    //当前的导航路径集合
    List<Vector3> curPaths = new List<Vector3>();

    private CharacterUnitBase captain;
    
    private MercenaryManager.MercenaryData data;

    List<ExcuteSkill> skills;

    private bool isArrived = false;

    /// <summary>
    /// Shared by two counters in Update, the lockout wait and the stuck check, and each of them
    /// resets it to 0.
    /// </summary>
    private float timer = 0;

    private Monster attackingMosnter;

    private ReqCountHurtResultMessage hurtMsg = new ReqCountHurtResultMessage();

    /// <summary>
    /// WaitDamagePoint coroutine hosted on EffectQueuePlay; it is stopped before a new one starts,
    /// so an old skill's hits are not sent later.
    /// </summary>
    Coroutine damage;

    bool isCaptainAttack = false;

    bool isFirst = false;

    /// <summary>
    /// Skills left to cast from the group GetCanUseSkill last returned; one leaves per use-skill
    /// message, and the queue is refilled only when empty.
    /// </summary>
    private Queue<SkillDef> skillQueue = new Queue<SkillDef>();

    private void Awake()
    {
        arrived = OnFollowTargetArrived;
    }

    void OnFollowTargetArrived()
    {
        isCaptainAttack = false;
        
        isArrived = true;
    }

    void Update()
    {
        // The AI does nothing while unset, while the robot is casting or dead, or during a
        // lockout. Inside a lockout only the timer advances, ending it after 1 s for the robot's
        // own skill or 0.5 s after a captain attack.
        if (captain == null || data == null || data.Player.GetState() == CharacterStateType.SKILL_STATE || data.Player.mInfoBase.isDead || data.isUsingSkill || isCaptainAttack)
        {
            if ((data != null && data.isUsingSkill) || isCaptainAttack)
            {
                timer += Time.deltaTime;

                if (timer >= (isCaptainAttack ? 0.5f : 1f))
                {
                    data.isUsingSkill = false;
                    timer = 0;
                    isCaptainAttack = false;
                }
            }
            
            return;
        }

        //开始跟随
        if ((transform.position - MainCharacterBase.instance.transform.position).magnitude > FOLLOW_RANGE)
        {
            // Leaving range drops the target, pending damage and queued skills, and clears
            // isArrived until the follow move's callback sets it again.
            ResetAI();
            Vector3 targetPosition = PetAPI.Instance.GetPoint(data.index, MercenaryManager.Instance.GetMercenaryCount(), followRadiu, angle_Offset, captain.transform.position, captain.transform.eulerAngles.y);
            data.Player.ChangeState(CharacterStateType.FOLLOW_MOVE, targetPosition, data, arrived);
        }
        else if(isFirst)
        {
            isArrived = true;
            isFirst = false;
        }

        //攻击
        if (isArrived)
        {
            // While the captain casts, the robot stops any chase and searches around its own
            // position; otherwise the search centres on the captain.
            if (captain.GetState() == CharacterStateType.SKILL_STATE)
            {
                isCaptainAttack = true;

                if (data.Player.GetState() == CharacterStateType.FIND_MOVE)
                {
                    data.Player.ChangeState(CharacterStateType.IDLE_STATE);
                }

                Attack(transform);
            }
            else
            {
                isCaptainAttack = false;
                Attack(captain.transform);
            }
        }

        //防傻死处理
        if (!isArrived && !isFirst && (transform.position - MainCharacterBase.instance.transform.position).magnitude <= FOLLOW_RANGE)
        {
            // Once the robot has been in range without arriving for 1 s, isFirst is set, so the
            // next Update marks it arrived.
            timer += Time.deltaTime;
            
            if (timer >= 1f)
            {
                Debug.Log("雇佣兵傻吊了.......");
                timer = 0;
                isFirst = true;
            }
        }
    }

    /// <summary>
    /// Skills that share one cooldown. The sort value is the first skill's hotkey and the cooldown
    /// is its m_cd divided by 1000, so m_cd 1500 waits 1.5 s.
    /// </summary>
    public class ExcuteSkill
    {
        public int sort;
        public bool isCooling = false;
        public List<SkillDef> skills;

        float coolingTime;

        public ExcuteSkill(List<SkillDef> skills)
        {
            this.skills = skills;
            this.sort = skills[0].m_hotkey;
            this.coolingTime = skills[0].m_cd / 1000f;
        }

        public void Cooling()
        {
            if (isCooling)
            {
                return;
            }

            // Runs on EffectQueuePlay, not on this component, so the cooldown keeps running after
            // Stop destroys the AI.
            EffectQueuePlay.Instance.StartCoroutine(CoolingSkill());
        }

        IEnumerator CoolingSkill()
        {
            isCooling = true;
            yield return new WaitForSeconds(coolingTime);
            isCooling = false;
        }
    }

    void ResetAI()
    {
        attackingMosnter = null;
        isArrived = false;
       

        if (damage != null)
        {
            EffectQueuePlay.Instance.StopCoroutine(damage);
            damage = null;
        }
     
        skillQueue.Clear();
    }

    /// <summary>
    /// Stores the data, builds skill groups from the robot's job, sex and level, resolves the
    /// captain as the local player or another character by id, and snaps onto the local player. If
    /// no captain is found, captain stays null and Update stays idle.
    /// </summary>
    public void Begining(MercenaryManager.MercenaryData data)
    {
        this.data = data;
        skills = GetSkills(data.teamPlayer.job, data.teamPlayer.sex, data.teamPlayer.level);

        if(TeamInfoManager.instance.FindCaptain(out captainData))
        {
            //队长自己
            if(captainData.id == MainCharacterBase.instance.mInfo.id)
            {
                captain = MainCharacterBase.instance;
            }
            //其他玩家
            else
            {
                captain = CharacterManager.instance.GetCharacter(captainData.id);
            }
        }

        isFirst = true;

        this.transform.position = MainCharacterBase.instance.transform.position;
    }
   
    public struct MonsterDistanceSort
    {
        public Monster monster;
        public float distance;

        public MonsterDistanceSort(Monster monster,float distance)
        {
            this.monster = monster;
            this.distance = distance;
        }
    }

    Monster GetNearestMonster(List<Monster> list,Transform t)
    {
        List<MonsterDistanceSort> tempList = new List<MonsterDistanceSort>();

        foreach(Monster monster in list)
        {
            tempList.Add(new MonsterDistanceSort(monster, (t.position - monster.transform.position).magnitude));
        }

        tempList.Sort((x,y)=> {
            return x.distance.CompareTo(y.distance);
        });
        
        return tempList[0].monster;
    }

    //打怪
    public void Attack(Transform t)
    {
        float range = GameDefine.FOLLOW_FIGHT_RANGE;

        // A new target is chosen only when the current one is missing or dead, and the old
        // target's damage coroutine is stopped first.
        if (attackingMosnter == null || attackingMosnter.mInfoBase.isDead)
        {
            attackingMosnter = null;

            if (damage != null)
            {
                EffectQueuePlay.Instance.StopCoroutine(damage);
                damage = null;
            }

            List<Monster> monsterList = CharacterManager.instance.GetMonsterListByDisAndEnemy(t.position, range);

            if (monsterList.Count == 0)
            {
                isCaptainAttack = false;
                return;
            }
            
            attackingMosnter = GetNearestMonster(monsterList, t);
        }

        if (attackingMosnter != null)
        {
            // Refills only when the previous group is fully used, so a multi-skill group is cast
            // in order over several calls.
            if (skillQueue.Count == 0)
            {
                var usableSkills = GetCanUseSkill();
                foreach(var s in usableSkills)
                {
                    skillQueue.Enqueue(s);
                }
            }

            if (skillQueue == null || skillQueue.Count == 0)
            {
                isCaptainAttack = false;
                return;
            }

            // Peek, not Dequeue: the skill leaves the queue only once its message is sent, so a
            // failed approach keeps it for the next try.
            SkillDef skill = skillQueue.Peek();
            
            MoveToTarget(skill.attackRangeMax, attackingMosnter.transform, (result) => {

                isCaptainAttack = false;
                if (result)
                {
                    if (skillQueue.Count == 0)
                    {
                        return;
                    }

                    SendUseSkillMessage(skill, attackingMosnter);

                }
                else
                {
                    attackingMosnter = null;
                    if (damage != null)
                    {
                        EffectQueuePlay.Instance.StopCoroutine(damage);
                        damage = null;
                    }
                }
            });
            
        }
        else
        {
            isCaptainAttack = false;
        }
    }
    //移动目标
    private void MoveToTarget(float range, Transform target, System.Action<bool> call)
    {
        System.Action toMove = () => {
            MoveToTarget(range, target, call);
        };

        if (captain != null)
        {
            // Unless the captain is attacking, a target more than FOLLOW_RANGE from the captain is
            // rejected.
            if ((captain.transform.position - target.position).magnitude > FOLLOW_RANGE && !isCaptainAttack)
            {
                call.Invoke(false);
                return;
            }
        }

        // A range of 0 is treated as 2, so attackRangeMax 0 succeeds within 2 units and 5 within 5
        // units.
        if ((transform.position - target.position).magnitude < (range == 0 ? 2 : range))
        {
            call.Invoke(true);
        }
        else
        {
            // Starts a find-move toward the target with toMove, which reruns this same check with
            // the same range and callback.
            data.Player.ChangeState(CharacterStateType.FIND_MOVE, target, toMove, data);
        }
    }

    #region 跟随攻击技能
    private void SendUseSkillMessage(SkillDef skill, Monster monster)
    {
        ReqUseSkillMessage msg = new ReqUseSkillMessage();
        msg.skillID = skill.m_skillId;
        if (monster == null)
        {
            Debug.Log("没有攻击目标,不发送技能消息");
            return;
        }
        Vector3 dir = (monster.transform.position - transform.position).normalized;
        float angle = Vector3.SignedAngle(Vector3.forward, dir, Vector3.up);
        msg.dircetionY = angle;
        msg.robotId = data.teamPlayer.id;
        msg.targetID = monster.mInfoBase.ID;
        TCPConnection.instance.Send(msg.msgID, msg);

        if (damage != null)
        {
            EffectQueuePlay.Instance.StopCoroutine(damage);
            damage = null;
        }

        // m_hitTimes entries are waited in sequence, so each is a delay after the previous hit.
        damage = EffectQueuePlay.Instance.StartCoroutine(WaitDamagePoint(skill.skillEffectInfo.m_hitTimes, skill));

        data.isUsingSkill = true;

        monster.PlayHUD(HUDShowMode.EnterBattle);

        skillQueue.Dequeue();
    }

    IEnumerator WaitDamagePoint(List<float> list,SkillDef skill)
    {
        foreach (float time in list)
        {
            yield return new WaitForSeconds(time);
            SendSkillDamageMessage(skill);
        }

        damage = null;
    }

    private void SendSkillDamageMessage(SkillDef skill)
    {
        ReqCountHurtResultMessage msg = new ReqCountHurtResultMessage();
        msg.skillID = skill.m_skillId;
        CountTarget target = new CountTarget();
        // Targets whatever attackingMosnter holds when the hit fires, which can differ from the
        // monster the skill was cast on.
        target.targetID = attackingMosnter.mInfoBase.id;
        msg.count.Add(target);
        msg.acttackCount = 1;
        msg.robotId = data.teamPlayer.id;
        msg.useType = 0;
        TCPConnection.instance.Send(MID.ReqCountHurtResult, msg);
    }

    #endregion

    List<ExcuteSkill> GetSkills(int job,int sex,int level)
    {
        List<ExcuteSkill> skillGroups = new List<ExcuteSkill>();

        //添加普攻
        List<SkillDef> normal = new List<SkillDef>();
        // With job 1 and sex 2 the first ID is 1201101, and ten probes step by 100 up to 1202001.
        // Missing IDs are skipped, and the found skills form one group.
        int normal_key = int.Parse(string.Format("{0}{1}01101", job, sex));
        for (int i = 0; i < 10; i++)
        {
            SkillDef def1 = SkillDefManager.Instance.GetDataByID(normal_key);
            if (def1 != null)
            {
                normal.Add(def1);
            }

            normal_key += 100;
        }
        
        skillGroups.Add(new ExcuteSkill(normal));

        //添加其他技能
        int other_key = int.Parse(string.Format("{0}{1}021{2:00}", job, sex, level));

        // With job 1, sex 2 and level 5 the first ID is 1202105, and ten probes step by 1000. Each
        // skill found becomes its own group.
        for (int i = 0; i < 10; i++)
        {
            SkillDef def1 = SkillDefManager.Instance.GetDataByID(other_key);
            if (def1 != null)
            {
                skillGroups.Add(new ExcuteSkill(new List<SkillDef> { def1 }));
            }

            other_key += 1000;
        }

        skillGroups.Sort((x,y)=> {
            return x.sort.CompareTo(y.sort);
        });

        return skillGroups;
    }

    List<SkillDef> GetCanUseSkill()
    {
        foreach (ExcuteSkill skill in skills)
        {
            // Takes the first group with a nonzero hotkey that is not cooling and starts its
            // cooldown; if none qualifies, the first group after sorting is returned with no
            // cooldown.
            if (skill.sort != 0 && !skill.isCooling)
            {
                skill.Cooling();
                return skill.skills;
            }
        }

        return skills[0].skills;
    }

    public void Stop()
    {
        Destroy(this);
    }
}
