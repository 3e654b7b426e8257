/*
 * Shows its GameObject only while VipManager holds at least one operate activity for mainType,
 * checking on enable and on every OperateActivity_List event. The listener stays from Awake to
 * OnDestroy, so a hidden button can come back.
 */
using Game;
using Util;
using Util.SingleInstance;
using UIFrameWork;
using ProtoMessage;
using System.Collections.Generic;
using UI;
using UnityEngine;

namespace UI
{
    public class OperateCheckButton : MonoBehaviour
    {
        /// <summary>
        /// Set in the inspector; selects which activity list is counted.
        /// </summary>
        public int mainType;  //主类型

        private void Awake()
        {
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.OperateActivity_List, OnCheck);
        }

        private void OnDestroy()
        {
            SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.OperateActivity_List, OnCheck);
        }

        private void OnEnable()
        {
            OnCheck();
        }

        public void OnCheck()
        {
            List<OperateActivity> oas = VipManager.Instance.GetOperateActivityList(mainType);
            gameObject.SetActive(oas.Count > 0);
        }

    }
}
