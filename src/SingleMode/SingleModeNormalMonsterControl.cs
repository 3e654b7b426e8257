/*
 * Drives movement for all monsters from one object. Every intervalDetect seconds it goes through
 * CharacterManager's monsters and sends each one that is 2 or more units from the main character a
 * two-point path to a random spot 1.5 units from the player. Monsters that are closer get no order
 * here. One sync message is shared and rebuilt for each monster.
 */
using System.Collections.Generic;
using Game;
using ProtoMessage;
using UnityEngine;
using Util.SingleInstance;
using Util.Pool;
using Util;
using Vector3 = UnityEngine.Vector3;

namespace SingleMode
{
    public class SingleModeNormalMonsterControl : MonoBehaviour
    {
        /// <summary>
        /// 每间隔时间侦测
        /// </summary>
        public float intervalDetect = 1;
        private float deltaTimeDetect;

        private MapObjectSyncResponse objSync = new MapObjectSyncResponse();


        void Start()
        {

        }

        void Update()
        {
            deltaTimeDetect += Time.deltaTime;
            if (deltaTimeDetect >= intervalDetect)
            {
                // The timer is reset to 0 rather than reduced, so the time past the interval is
                // dropped and checks come no more often than intervalDetect.
                deltaTimeDetect = 0;
                DetectAI();
            }
        }

        private void DetectAI()
        {
            Dictionary<long, Monster> monsters = BaseManager<CharacterManager>.instance.GetMonsters();
            // When GetMonsters returns null, the whole check is skipped.
            if (monsters != null)
            {
                foreach (Monster monster in monsters.Values)
                {
                    float dis = Vector3.Distance(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position, monster.transform.position);
                    if (dis >= 2) //移动
                    {
                        float x = UnityEngine.Random.Range(-1f, 1f);
                        float z = UnityEngine.Random.Range(-1f, 1f);
                        Vector3 randomDir = new Vector3(x, 0, z);
                        if (randomDir.Equals(Vector3.zero))
                        {
                            // As in SingleModeNormalMonster, this fallback adds a y offset of
                            // about 0.866 after scaling.
                            randomDir = Vector3.one;
                        }
                        randomDir.Normalize();
                        randomDir *= 1.5f;
                        Vector3 monsterPos = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position + randomDir;

                        // The same objSync is cleared and refilled for each monster before its
                        // MoveByMessage call.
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
                }
            }
        }
    }
}
