/*
 * Toggles a red-dot child for operate activities of main type 8, based on a number inside the
 * first entry's link string. The parameterless OnCheck runs on enable and on full list refreshes.
 * It takes the first activity of that type and forwards it to the one-argument OnCheck, which
 * single-activity update events call directly. That overload ignores other main types and shows
 * the dot only if the link's second '_'-separated field parses to a positive integer.
 */
using System.Collections.Generic;
using Game;
using ProtoMessage;
using UnityEngine;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using System.Resources;

namespace UI.RedPoint
{
    public class RedPointXYDZP : MonoBehaviour
    {
        /// <summary>
        /// The dot object being toggled; this component's own GameObject stays active throughout.
        /// </summary>
        public GameObject redPoint;

        private int mainType = 8;

        private void Awake()
        {
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.OperateActivity_List, OnCheck);
            SingleInstance<GameEventManager>.Instance.AddEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnCheck);

        }

        private void OnDestroy()
        {
            SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.OperateActivity_List, OnCheck);
            SingleInstance<GameEventManager>.Instance.RemoveEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnCheck);
        }


        private void OnEnable()
        {
            OnCheck();
        }

        private void OnCheck()
        {
            List<OperateActivity> operateActivities = VipManager.Instance.GetOperateActivityList(mainType);
            // With no activities of this type the dot is not touched and keeps its previous state.
            if (operateActivities != null && operateActivities.Count > 0)
            {
                OnCheck(operateActivities[0]);
            }
        }

        private void OnCheck(OperateActivity operateActivity)
        {
            // Update events fire for every activity, so updates for other main types are dropped
            // here.
            if (operateActivity.mainType != mainType)
                return;

            bool isShow = false;
            // An activity with no entries hides the badge; the link needs at least two '_' parts, or
            // this throws.
            if (operateActivity.activityList.Count == 0)
            {
                redPoint.SetActive(isShow);
                return;
            }
            var ad = operateActivity.activityList[0];
            string[] cmds = ad.link.Split('_');
            int fenShu;
            // Example: link "a_3" gives 3 and shows the dot; "a_0" or a non-numeric second field
            // gives 0 and hides it.
            int.TryParse(cmds[1], out fenShu);
            if (fenShu > 0)
            {
                isShow = true;
            }
            redPoint.SetActive(isShow);
        }
    }
}
