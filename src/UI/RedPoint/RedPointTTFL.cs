/*
 * Shows redPoint when the operate activity with smallType 41 has any entry whose status is 2, and
 * hides it otherwise. The check runs when the object is enabled, on each full-list event and on
 * each single-activity update event.
 */
using Game;
using ProtoMessage;
using UnityEngine;
using Util.SingleInstance;
namespace UI.RedPoint
{
    public class RedPointTTFL : MonoBehaviour
    {
        /// <summary>
        /// Nothing in this class assigns the marker, so it must be set before the first OnEnable
        /// check runs.
        /// </summary>
        public GameObject redPoint;

        /// <summary>
        /// These subscriptions are removed only in OnDestroy, so the handlers keep running while
        /// the object is disabled.
        /// </summary>
        private void Awake()
        {
            GameEventManager.Instance.AddEvent(GameEventEnum.OperateActivity_List, OnCheck);
            GameEventManager.Instance.AddEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnCheckOne);

        }
        private void OnDestroy()
        {
            GameEventManager.Instance.RemoveEvent(GameEventEnum.OperateActivity_List, OnCheck);
            GameEventManager.Instance.RemoveEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnCheckOne);

        }
        private void OnEnable()
        {
            OnCheck();
        }
        /// <summary>
        /// The list event carries no activity, so this fetches the smallType 41 activity itself and
        /// reuses OnCheckOne.
        /// </summary>
        public void OnCheck()
        {
            OnCheckOne(Util.BaseManager<VipManager>.instance.GetOperateActivityByType(41));
        }
        public void OnCheckOne(OperateActivity activity)
        {
            // Returning early leaves the marker untouched, so an update for some other activity
            // does not clear it.
            if (activity == null || activity.smallType != 41)
            {
                return;
            }
            // Starting from false means an empty activityList hides the marker. With statuses [1,
            // 2, 3], the loop stops at the second entry and the marker shows.
            bool r = false;
            if (activity != null)
            {
                foreach (var item in activity.activityList)
                {
                    if (item.status == 2)
                    {
                        r = true;
                        break;
                    }
                }
            }
            redPoint.SetActive(r);
        }
    }

}
