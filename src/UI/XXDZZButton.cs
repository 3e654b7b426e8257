/*
 * Shows its GameObject only while XiuXianBigBattleManager reports IsOpen, rechecking on enable and
 * on each XiuXianBigBattle event. The listener stays from Awake to OnDestroy, so a hidden button
 * can reappear.
 */
using Game;
using UI;
using UIFrameWork;
using UnityEngine;
using Util;
using Util.SingleInstance;



namespace UI
{
    public class XXDZZButton : MonoBehaviour
    {
        private void Awake()
        {
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.XiuXianBigBattle, OnCheck);
        }

        private void OnDestroy()
        {
            SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.XiuXianBigBattle, OnCheck);
        }

        private void OnEnable()
        {
            OnCheck();
        }

        public void OnCheck()
        {
            gameObject.SetActive(XiuXianBigBattleManager.instance.IsOpen());
        }
    }
}
