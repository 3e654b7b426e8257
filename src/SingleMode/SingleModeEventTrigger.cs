/*
 * Raises SM_Event_Trigger with its eventType when any collider enters, then destroys its whole
 * GameObject, so it fires only once.
 */
using UnityEngine;

namespace SingleMode
{
    /// <summary>
    /// 单人模式触发器
    /// 触发一个事件(SingleModeEventTrigger).eventType
    /// </summary>
    public class SingleModeEventTrigger : MonoBehaviour
    {
        /// <summary>
        /// 触发事件类型
        /// </summary>
        public int eventType;

        private void OnTriggerEnter(Collider other)
        {
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.OnEvent(Game.GameEventEnum.SM_Event_Trigger, this.eventType);
            Destroy(gameObject);
        }
    }
}
