/*
 * Shows or hides its own GameObject depending on whether the activity with smallType 41 still has
 * a detail whose status is not 3. It checks when a full activity list arrives, when a single
 * activity update arrives, and on every enable. The event handlers are registered in Awake and
 * removed in OnDestroy, so they stay active while the object is hidden.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;
using UIFrameWork;
using ProtoMessage;
using Game;
using Util.Network;
using Util.Resources;
namespace UI
{
    /// <summary>
    /// 天天福利界面button
    /// </summary>
    public class TTFLButton : MonoBehaviour
    {
        void Awake()
        {
            // Registering here and not in OnEnable lets a hidden button receive updates and show
            // itself again.
            GameEventManager.instance.AddEvent(GameEventEnum.OperateActivity_List, OnCheck);
            GameEventManager.instance.AddEvent< ProtoMessage.OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnCheckOne);
        }
        void OnDestroy()
        {
            GameEventManager.instance.RemoveEvent(GameEventEnum.OperateActivity_List, OnCheck);
            GameEventManager.instance.RemoveEvent<ProtoMessage.OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnCheckOne);
        }
        private void OnEnable()
        {
            OnCheck();
        }
        /// <summary>
        /// 检查
        /// </summary>
        public void OnCheck()
        {
            OnCheckOne(GameCenter.vipMgr.GetOperateActivityByType(41));
        }

        /// <summary>
        /// 检查
        /// </summary>
        public void OnCheckOne(OperateActivity activity)
        {
            // Null lookups and updates for other activity types return early and leave visibility
            // unchanged.
            if (activity == null || activity.smallType != 41)
            {
                return;
            }
            //检查是否 领取完毕  
            bool isOver = true;

            if (activity!=null)
            {
                // Statuses [3, 2] keep the button visible. An empty activityList leaves isOver
                // true, so the button hides.
                foreach (var item in activity.activityList)
                {
                    if (item.status != 3)
                    {
                        isOver = false;
                        break;
                    }
                }
            }
            gameObject.SetActive(!isOver);
        }
    }
}
