/*
 * Keeps redPoint equal to XiuXianBigBattleManager's CheckRedPoint result. It rechecks on each
 * XiuXianBigBattle event, which is subscribed in Awake and removed in OnDestroy, and again
 * whenever the object is enabled.
 */
using Game;
using UnityEngine;
using Util.SingleInstance;

namespace UI.RedPoint
{
    public class RedPointXXDZZ : MonoBehaviour
    {
        public GameObject redPoint;
        private void Awake()
        {
            GameEventManager.Instance.AddEvent(Game.GameEventEnum.XiuXianBigBattle, OnCheck);

        }
        private void OnEnable()
        {
            OnCheck();
        }
        private void OnDestroy()
        {
            GameEventManager.Instance.RemoveEvent(Game.GameEventEnum.XiuXianBigBattle, OnCheck);

        }
        private void OnCheck()
        {
            redPoint.SetActive(Util.BaseManager<XiuXianBigBattleManager>.instance.CheckRedPoint());
        }
    }

}
