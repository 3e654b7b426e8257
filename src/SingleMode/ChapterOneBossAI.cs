/*
 * Keeps a boss fixed at its start position and, at randomised check intervals, attacks the main
 * character once a cooldown has passed. Each attack casts the next skill id from a fixed rotation
 * with a signed yaw toward the player. It then fills a reused hurt message with a random damage
 * value and passes it to SingleModeDispatcher.CalcDamage. CareerGameObjectList is a separate
 * serializable helper that shows or hides a group of objects together.
 */
using UnityEngine;

namespace SingleMode
{
    public class ChapterOneBossAI : MonoBehaviour
    {
        /// <summary>
        /// Cycled in order; with five entries, 900063 comes up once every five attacks.
        /// </summary>
        int[] skillList = new int[] { 900061, 900062, 900061, 900062, 900063 };

        /// <summary>
        /// These message objects are created once and reused by every attack; their fields are
        /// overwritten and their lists cleared each time.
        /// </summary>
        ProtoMessage.ResUseSkillMessage attackMsg = new ProtoMessage.ResUseSkillMessage();

        ProtoMessage.ResCountHurtResultMessage hurtMsg = new ProtoMessage.ResCountHurtResultMessage();
        ProtoMessage.HurtResultInfo hurtResultInfo = new ProtoMessage.HurtResultInfo();
        ProtoMessage.HurtResult hurtResult = new ProtoMessage.HurtResult();

        ProtoMessage.MapObjectSyncResponse objSync = new ProtoMessage.MapObjectSyncResponse();

        int curSkillIndex = 0;
        [HideInInspector]
        public SingoeModeNormalMonsterInfo singleModeInfo = new SingoeModeNormalMonsterInfo();
        float intervalDetect = 1.0f;
        float deltaTimeDetect = 0.0f;
        float deltaTimeAttack = 0.0f;
        Vector3 originPosition;
        Game.Monster monster;
        /// <summary>
        /// Overwrites damage and attack interval on every Awake, so values assigned to
        /// singleModeInfo beforehand do not survive; the HUD call is skipped when no Monster exists
        /// among the children, inactive ones included.
        /// </summary>
        void Awake()
        {
            monster = GetComponentInChildren<Game.Monster>(true);
            singleModeInfo.damage = 100;
            singleModeInfo.intervalAttack = 2.0f;

            if (monster != null)
                monster.PlayHUD(Game.HUDShowMode.EnterBattle);
        }

        void Start()
        {
            originPosition = transform.position;
        }

        void Update()
        {
            deltaTimeDetect += Time.deltaTime;
            deltaTimeAttack += Time.deltaTime;
            if (deltaTimeDetect >= intervalDetect)
            {
                // The next check waits a random 0.8 to 1.2 seconds, and the timer restarts from
                // zero, dropping any overshoot.
                intervalDetect = 1.0f * UnityEngine.Random.Range(0.8f, 1.2f);
                deltaTimeDetect = 0f;
                DetectAI();
            }

            // Restoring the start position every frame keeps the boss in place whatever else moves
            // it.
            transform.position = originPosition;
        }

        void DetectAI()
        {
            //检查有没有玩家靠近
            float distance = Vector3.Distance(Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.transform.position, monster.transform.position);

            // The cooldown is only tested when a check fires, so with a 2-second interval an
            // attack lands on the first check past 2 seconds, giving gaps of about 2 to 3.2
            // seconds.
            if (deltaTimeAttack > singleModeInfo.intervalAttack)
            {
                deltaTimeAttack = 0;
                int skillid = skillList[curSkillIndex];
                curSkillIndex = (curSkillIndex + 1) % skillList.Length;

                attackMsg.CasterID = monster.m_info.id;
                attackMsg.targetID = Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.id;
                attackMsg.SkillID = skillid;

                Vector3 dir = (Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.transform.position - monster.transform.position).normalized;
                float angle = Vector3.Angle(Vector3.forward, dir);
                // Vector3.Angle returns only 0 to 180, so a positive cross-product y (target to
                // the right) keeps it and otherwise it is negated; a target along +x gives +90,
                // along -x gives -90.
                bool right = Vector3.Cross(Vector3.forward, dir).y > 0 ? true : false;
                angle = right ? angle : -angle;
                attackMsg.dircetionY = angle;

                monster.SkillCast(attackMsg);


                hurtMsg.CasterID = monster.mInfoBase.ID; //释放技能的怪
                // Both lists are cleared before adding because the same objects are reused;
                // otherwise entries from earlier attacks would pile up.
                hurtMsg.hurtResult.Clear();
                hurtResultInfo.hurtResult.Clear();
                hurtResult.hurtType = 0;
                // Random.Range includes both ends and the cast truncates, so damage 100 yields
                // 1000 to 1500.
                hurtResult.hurtValue = (int)(singleModeInfo.damage * UnityEngine.Random.Range(10f, 15f));
                hurtResultInfo.hurtResult.Add(hurtResult);
                hurtResultInfo.TargetID = Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.id;
                hurtMsg.hurtResult.Add(hurtResultInfo);

                hurtMsg.skillID = skillid;

                Util.SingleInstance.SingleInstance<SingleModeDispatcher>.instance.CalcDamage(hurtMsg);

            }
        }
    }

    [System.Serializable]
    public class CareerGameObjectList
    {
        public GameObject[] objList;

        /// <summary>
        /// A null array is ignored; otherwise each object is set active or inactive in order.
        /// </summary>
        public void SetVisible(bool state)
        {
            if (objList != null)
            {
                for (int i = 0; i < objList.Length; i++)
                {
                    objList[i].SetActive(state);
                }
            }
        }
    }
}
