/*
 * Works as a timed damage zone that hurts the main character while it stands inside. The collider
 * starts disabled and is turned on once delayTime has passed. From then on, while the main
 * character is inside, each intervalTime a hurt message is built and passed to
 * SingleModeDispatcher.CalcDamage. After damageTimes hits the collider is turned off, and it stays
 * off. The component removes itself when the game is not in single mode.
 */
using System;
using UnityEngine;

namespace SingleMode
{
    public class SingleModeDamageCollider : MonoBehaviour
    {
        /// <summary>
        /// 伤害数值倍率(每次伤害)
        /// </summary>
        public int damageRate = 100;
        /// <summary>
        /// 技能伤害次数
        /// </summary>
        public int damageTimes = 1;
        /// <summary>
        /// 延迟开启碰撞体的时间
        /// </summary>
        public float delayTime = 0.5f;
        /// <summary>
        /// 每次伤害的间隔时间
        /// </summary>
        public float intervalTime = 0.3f;

        /// <summary>
        /// curTime counts the hits already dealt, deltaTimeDelay is the time since the component
        /// started, and deltaTimeDamage is the time since the last hit.
        /// </summary>
        private int curTime;
        private float deltaTimeDelay;
        private float deltaTimeDamage;

        public int castId;

        private bool isCharcterIn;
        private Collider targetCollider;

        private void Awake()
        {
            // Only this component is removed, not the GameObject or its collider.
            if (!Game.GameGlobalData.SINGLE_MODE)
            {
                Destroy(this);
            }
        }

        void Start()
        {
            targetCollider = GetComponent<Collider>();
            // Needs a Collider on the same GameObject; it starts disabled so that nothing triggers
            // before the delay has passed.
            targetCollider.enabled = false;
            // Starting the damage timer at intervalTime means the first hit lands on the first
            // frame with the collider on and the character inside, with no wait.
            deltaTimeDamage = intervalTime;
        }

        private void OnTriggerEnter(Collider other)
        {
            Game.MainCharacterBase characterBase = other.GetComponent<Game.MainCharacterBase>();
            if (characterBase != null)
            {
                isCharcterIn = true;
            }
        }

        private void OnTriggerExit(Collider other)
        {
            Game.MainCharacterBase characterBase = other.GetComponent<Game.MainCharacterBase>();
            if (characterBase != null)
            {
                isCharcterIn = false;
            }
        }

        void Update()
        {
            deltaTimeDelay += Time.deltaTime;
            if (deltaTimeDelay > delayTime)
            {
                targetCollider.enabled = true;
                // Setting the delay to infinity lets the enable step run only once, so after the
                // last hit turns the collider off, nothing turns it back on.
                delayTime = float.PositiveInfinity;
            }


            // Time only builds up while the character is inside. With damageTimes 3 and
            // intervalTime 0.3, hits land at about 0 s, 0.3 s and 0.6 s of time spent inside, and
            // then the collider is turned off.
            if (targetCollider.enabled && isCharcterIn)
            {
                deltaTimeDamage += Time.deltaTime;
                if (deltaTimeDamage > intervalTime)
                {
                    deltaTimeDamage = 0;
                    SendMessage();
                    curTime++;
                    if (curTime >= damageTimes)
                    {
                        targetCollider.enabled = false;
                    }
                }

            }
        }

        private void SendMessage()
        {
            Util.SingleInstance.SingleInstance<SingleModeDispatcher>.instance.CalcDamage(CreateMessage());
        }

        private ProtoMessage.ResCountHurtResultMessage CreateMessage()
        {
            ProtoMessage.ResCountHurtResultMessage message = new ProtoMessage.ResCountHurtResultMessage();
            ProtoMessage.HurtResultInfo hurtResultInfo = new ProtoMessage.HurtResultInfo();
            ProtoMessage.HurtResult hurtResult = new ProtoMessage.HurtResult();

            message.CasterID = this.castId;
            message.hurtResult.Clear();
            hurtResultInfo.hurtResult.Clear();
            hurtResult.hurtType = 0;
            // The roll is between 10 and 15 times the rate and is then cut to an int, so the
            // default rate of 100 gives 1000 to 1500.
            hurtResult.hurtValue = (int)(damageRate * UnityEngine.Random.Range(10f, 15f));

            hurtResultInfo.hurtResult.Add(hurtResult);
            // The target is always the main character; the caster is whatever castId holds.
            hurtResultInfo.TargetID = Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.id;
            message.hurtResult.Add(hurtResultInfo);

            return message;
        }
    }
}
