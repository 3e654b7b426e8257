/*
 * Asks DropItemPlayer to remove a drop once it has existed for destroyTime seconds, counted per
 * object.
 */
using Game;
using UnityEngine;
using Util;
using Util.SingleInstance;

namespace Game
{
    public class DropItemCycle : MonoBehaviour
    {
        [HideInInspector]
        public long dropItemId;

        /// <summary>
        /// Shared by all drops and starts at 5. While it is at most 30, each Start sets it from
        /// global definition 134, floored at 30, and an unparsable value gives 30. Once it is above
        /// 30 the lookup is skipped.
        /// </summary>
        static float destroyTime = 5;

        float existTime;

        void Start()
        {
            if (destroyTime <= 30)
            {
                GlobalDef defClick = GlobalDefManager.instance.GetDataByID(134);
                if (defClick != null)
                {
                    int.TryParse(defClick.m_value, out var globalDefMonsterRemoveTime);
                    destroyTime = Mathf.Max(30, globalDefMonsterRemoveTime);
                }
            }
        }

        void Update()
        {
            existTime += Time.deltaTime;
            if (existTime >= destroyTime)
            {
                existTime = 0;
                DropItemPlayer.instance.DoRemove(dropItemId);
            }
        }
    }

    public class DropItemPlayerInstance : SingleInstance<DropItemPlayer>
    {
    }
}
