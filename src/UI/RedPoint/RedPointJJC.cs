/*
 * Shows the arena red point while the arena info reports oneRemainCount above zero. It checks the
 * cached ArenaManager response on enable and the new response on each Update_ArenaInfo event.
 */
using UnityEngine;
using Util.SingleInstance;
using Game;
using ProtoMessage;
using Util;

namespace UI.RedPoint
{
    /// <summary>
    /// 竞技场红点
    /// </summary>
    public class RedPointJJC : MonoBehaviour
    {
        public GameObject redPoint;

        void Awake()
        {
            GameEventManager.Instance.AddEvent<ArenaInfoResponse>(GameEventEnum.Update_ArenaInfo, OnCheck);
        }

        void OnEnable()
        {
            OnCheck(BaseManager<ArenaManager>.instance.response);
        }

        void OnDestroy()
        {
            GameEventManager.Instance.RemoveEvent<ArenaInfoResponse>(GameEventEnum.Update_ArenaInfo, OnCheck);
        }

        void OnCheck(ArenaInfoResponse response)
        {
            // When the response is null, the lifted comparison gives false, so the point is
            // hidden.
            redPoint.SetActive(response?.oneRemainCount > 0);
        }
    }
}
