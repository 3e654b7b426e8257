/*
 * Shows the red point for the operate activity of small type 43. On enable, on activity-list
 * updates and on backpack item updates, it fetches that activity from VipManager and shows the
 * point according to CheckJRHDRedData. Single-activity updates for any other type are ignored.
 */
using UnityEngine;
using Util.SingleInstance;
using Game;
using ProtoMessage;

namespace UI.RedPoint
{
    /// <summary>
    /// 今日活动红点
    /// </summary>
    public class RedPointJRHD : MonoBehaviour
    {
        public GameObject redPoint;

        void Awake()
        {
            GameEventManager.Instance.AddEvent(GameEventEnum.OperateActivity_List, OnCheck);
            GameEventManager.Instance.AddEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnCheckOne);
            GameEventManager.Instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, OnCheck);
        }

        void OnDestroy()
        {
            GameEventManager.Instance.RemoveEvent(GameEventEnum.OperateActivity_List, OnCheck);
            GameEventManager.Instance.RemoveEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnCheckOne);
            GameEventManager.Instance.RemoveEvent(GameEventEnum.BackPackUI_UpdateItem, OnCheck);
        }

        void OnEnable()
        {
            OnCheck();
        }

        public void OnCheck()
        {
            // Looks up the activity of small type 43, which is the only type OnCheckOne accepts.
            OnCheckOne(VipManager.instance.GetOperateActivityByType(43));
        }

        /// <summary>
        /// 检查是否需要显示红点
        /// </summary>
        /// <param name="activity">对应的活动</param>
        public void OnCheckOne(OperateActivity activity)
        {
            // A null or other-type activity returns without touching the point, so the point keeps
            // its previous state.
            if (activity == null || activity.smallType != 43)
                return;
            var ret = false;
            if(activity != null)
                ret = VipManager.instance.CheckJRHDRedData();
            redPoint.SetActive(ret);
        }
    }
}
