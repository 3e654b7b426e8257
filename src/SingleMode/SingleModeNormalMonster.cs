/*
 * Runs a simple test AI for one monster and treats the main character as its only target. Every
 * 0.8–1.2 s it measures the distance to the main character. At 2 units or more the monster is sent
 * a two-point path to a random spot 1.5 units from the player. Closer in, and once the attack
 * interval has passed, it casts its skill toward the player and passes a hurt message to
 * SingleModeDispatcher.CalcDamage. All message objects are fields that are reused on each call.
 */
using Game;
using ProtoMessage;
using UnityEngine;
using Util.SingleInstance;
using Util.Pool;
using Util;
using Vector3 = UnityEngine.Vector3;


namespace SingleMode
{
    /// <summary>
    /// Per-monster settings: the seconds between attacks and the base damage before the random
    /// multiplier.
    /// </summary>
    public class SingoeModeNormalMonsterInfo
    {
        public float intervalAttack = 3;
        public int damage = 10;
    }
    /// <summary>
    /// 暂时普通怪物预设体功能实现（攻击，作为测试使用）
    /// </summary>
    public class SingleModeNormalMonster : MonoBehaviour
    {
        [HideInInspector]
        /// <summary>
        /// 怪物附加信息
        /// </summary>
        public SingoeModeNormalMonsterInfo singleModeInfo = new SingoeModeNormalMonsterInfo();
        /// <summary>
        /// 每间隔时间侦测
        /// </summary>
        private float intervalDetect = 1;

        private float deltaTimeDetect;
        private float deltaTimeAttack;
        /// <summary>
        /// These are reused for every attack; the hurt lists are cleared and filled again each
        /// time.
        /// </summary>
        private ResUseSkillMessage attackMsg = new ResUseSkillMessage();
        private ResCountHurtResultMessage hurtMsg = new ResCountHurtResultMessage();

        private ProtoMessage.HurtResultInfo hurtResultInfo = new ProtoMessage.HurtResultInfo();
        private ProtoMessage.HurtResult hurtResult = new ProtoMessage.HurtResult();

        private Monster monster;
        private MapObjectSyncResponse objSync = new MapObjectSyncResponse();


        private void Awake()
        {
            // The Monster is searched for among the children, including inactive ones, and its HUD
            // is switched to battle mode only when one is found.
            monster = GetComponentInChildren<Monster>(true);
            if (monster != null)
            {
                monster.PlayHUD(HUDShowMode.EnterBattle);
            }
        }



        private void Update()
        {
            deltaTimeDetect += Time.deltaTime;
            // The attack timer keeps running while the monster moves, so on the first check after
            // it comes within range it may attack at once.
            deltaTimeAttack += Time.deltaTime;
            if (deltaTimeDetect >= intervalDetect)
            {
                // The next check interval is drawn again on each check, between 0.8 and 1.2 s.
                intervalDetect = 1 * UnityEngine.Random.Range(0.8f, 1.2f);

                deltaTimeDetect = 0;
                DetectAI();
            }
        }

        private void DetectAI()
        {
            float dis = Vector3.Distance(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position, monster.transform.position);
            if (dis >= 2) //移动
            {
                float x = UnityEngine.Random.Range(-1f, 1f);
                float z = UnityEngine.Random.Range(-1f, 1f);
                Vector3 randomDir = new Vector3(x, 0, z);
                // A zero vector cannot be normalized. The fallback (1,1,1) becomes about 0.577 on
                // each axis, so after the ×1.5 the spot is raised about 0.866 in y.
                if (randomDir.Equals(Vector3.zero))
                {
                    randomDir = Vector3.one;
                }
                randomDir.Normalize();
                // Otherwise the spot lies 1.5 units from the player in the horizontal plane.
                randomDir *= 1.5f;
                Vector3 monsterPos = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position + randomDir;

                // The path runs from the monster's current position to the chosen spot.
                objSync.absInfos = new AbsInfo();
                objSync.paths.Clear();
                objSync.paths.Add(new ProtoMessage.Vector3());
                objSync.paths.Add(new ProtoMessage.Vector3());
                objSync.paths[0].x = monster.transform.position.x;
                objSync.paths[0].y = monster.transform.position.y;
                objSync.paths[0].z = monster.transform.position.z;

                objSync.paths[1].x = monsterPos.x;
                objSync.paths[1].y = monsterPos.y;
                objSync.paths[1].z = monsterPos.z;

                monster.MoveByMessage(objSync);
            }
            else if (deltaTimeAttack > singleModeInfo.intervalAttack) //攻击
            {
                deltaTimeAttack = 0;
                int skId;
                // The skill ID is the text before the first '_' of m_useSkill. A parsed 0 becomes
                // 1000001. If parsing fails, skId also becomes 1000001.
                if (!int.TryParse(monster.m_info?.m_baseInfo?.m_useSkill?.Split('_')[0], out skId) || skId == 0)
                {
                    skId = 1000001;
                }
                attackMsg.CasterID = monster.m_info.id;
                attackMsg.targetID = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id;
                attackMsg.SkillID = skId;

                // This is a signed yaw from world forward. For a target straight along +x the
                // angle is 90, and the cross product's y is 1, so the value stays +90; a target
                // along -x gives -90.
                Vector3 targetDir = (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position - monster.transform.position).normalized;
                float targetAngle = Vector3.Angle(Vector3.forward, targetDir);

                bool sign = Vector3.Cross(Vector3.forward, targetDir).y > 0;
                targetAngle = sign ? targetAngle : -targetAngle;

                attackMsg.dircetionY = targetAngle;

                monster.SkillCast(attackMsg);

                hurtMsg.CasterID = monster.mInfoBase.ID;
                hurtMsg.hurtResult.Clear();
                hurtResultInfo.hurtResult.Clear();
                hurtResult.hurtType = 0;
                // With the default damage of 10, each hit is 10 to 15 after the cast to int.
                hurtResult.hurtValue = (int)(singleModeInfo.damage * UnityEngine.Random.Range(1.0f, 1.5f));
                hurtResultInfo.hurtResult.Add(hurtResult);
                hurtResultInfo.TargetID = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id;
                hurtMsg.hurtResult.Add(hurtResultInfo);
                // The skill ID lets CalcDamage find the skill definition. Because the caster is
                // not the main character, the damage numbers wait for the skill's m_damage_point
                // delay.
                hurtMsg.skillID = skId;
                SingleInstance<SingleModeDispatcher>.instance.CalcDamage(hurtMsg);
            }
        }


    }
}
