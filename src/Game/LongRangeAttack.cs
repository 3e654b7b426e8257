/*
 * Plays a ranged attack as two delayed steps. After 延迟播放时间 it spawns the projectile prefab and
 * launches it with MonsterBullet from this object's position plus 初始偏移. The projectile flies
 * toward the target character's "hit" bone, or the character's root if there is no such bone.
 * After 延迟播放时间 plus 飞行时间 it spawns the hit effect as a child of that bone, with
 * DelayedDestroyController attached. Each step looks up the character by ID again, as the main
 * character or through CharacterManager. If the character or its meshControl is missing at that
 * moment, only that step is skipped.
 */
using UnityEngine;
using static Util.Helper;
using Util.SingleInstance;

namespace Game
{
    /// <summary>
    /// 			长距离攻击特效
    /// </summary>
    public class LongRangeAttack : MonoBehaviour
    {
        [HideInInspector]
        public Transform target;
        /// <summary>
        /// Added to this object's position to give the launch point. Example: (0, 2, 0) launches 2
        /// units above the shooter.
        /// </summary>
        public Vector3 初始偏移 = new Vector3(0, 2.0f, 0);
        public float 延迟播放时间 = 0.4f;
        public float 飞行时间 = 0.4f;
        public float 重力 = 15;
        public string 特效预制名 = "FX_guaiwu_yuancheng";
        public string 受击特效预制名 = string.Empty;
        public void PlayShoot(long playerId)
        {
            Util.Helper.AddDelayAction(延迟播放时间, () =>
            {
                CharacterUnitBase character = null;
                // The main character is not looked up in CharacterManager, so its ID is checked
                // first.
                if(playerId == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
                {
                    character = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
                }
                else
                {
                    character = Util.BaseManager<CharacterManager>.instance.GetCharacter(playerId);
                }
                if (character != null&&character.meshControl!=null)
                {
                    SingleInstance<Util.Resources.ResourceManager>.instance.LoadGameObject(特效预制名, (GameObject go) =>
                    {
                        // This local hides the target field. The bone is read only once the effect
                        // has loaded.
                        Transform target = character.meshControl.GetBoneByName("hit");
                        if (target == null)
                        {
                            target = character.transform;
                        }
                        GameObject bullet = Instantiate(go);
                        MonsterBullet mb = bullet.AddComponent<MonsterBullet>();
                        mb.Shoot(target, transform.position + 初始偏移, 飞行时间, 重力);
                    }, true);
                }
            });

            // Timed to match the projectile's arrival. Example: with the defaults, 0.4 + 0.4 puts
            // the hit effect 0.8 s after PlayShoot.
            Util.Helper.AddDelayAction(延迟播放时间 + 飞行时间, () =>
            {
                CharacterUnitBase character = null;
                if (playerId == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
                {
                    character = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
                }
                else
                {
                    character = Util.BaseManager<CharacterManager>.instance.GetCharacter(playerId);
                }
                if (character != null&&character.meshControl!=null)
                {
                    SingleInstance<Util.Resources.ResourceManager>.instance.LoadGameObject(受击特效预制名, (GameObject go) =>
                    {
                        Transform target = character.meshControl.GetBoneByName("hit");
                        if (target == null)
                        {
                            target = character.transform;
                        }
                        GameObject bullet = Instantiate(go);
                        target.AddChild(bullet.transform);
                        bullet.SetActive(true);
                        bullet.AddComponent<DelayedDestroyController>();
                    }, true);
                }
            });
        }
    }
}
