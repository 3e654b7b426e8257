/*
 * Keeps this object active only once functionOpen is unlocked for the main character's level,
 * checking at Start, on every enable and on each OpenFunction game event. The first success is
 * latched in isOpen, so later checks never hide the object again.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Game;
using Util;
using Util.SingleInstance;

namespace UI
{
    public class AutoFunctionOpenCheck : MonoBehaviour
    {
        public GameDefine.FunctionOpen functionOpen;
        [NonSerialized]
        public bool isShrink = true;
        bool isOpen;
        void Awake()
        {
            GameEventManager.Instance.AddEvent(Game.GameEventEnum.OpenFunction, OnFunctionOpening);
        }
        private void Start()
        {
            OnFunctionOpening();
        }
        void OnEnable()
        {
            OnFunctionOpening();
        }
        private void OnDestroy()
        {
            GameEventManager.Instance.RemoveEvent(Game.GameEventEnum.OpenFunction, OnFunctionOpening);
        }
        void OnFunctionOpening()
        {
            // A failed check deactivates this object, so OnEnable stops firing; the subscription
            // made in Awake stays live until OnDestroy, so an OpenFunction event can still re-show
            // it.
            if (isOpen)
                return;
            bool result = OpenFunctionDefManager.Instance.CheckFunctionOpen(functionOpen,MainCharacterBase.instance.mInfo.Level, false);
            if (result)
            {
                gameObject.SetActive(true);
                isOpen = true;
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }
}
