/*
 * Tracks whether a collider on layer 8 is inside this trigger and copies that into
 * WorshipManager.isEnterExpArea. It raises a WorshipTrigger event with true on entry, and with
 * false on exit or when the component is disabled. Every path first requires BattleManager to
 * return a WORSHIP_BUTTON inhaul cable, and the flag check lets each transition fire the event
 * only once.
 */
using UnityEngine;
using Util;
using DG.Tweening;
using ProtoMessage;

namespace Game
{
    public class TriggerWorship : GameObjectUnit
    {
        private void OnTriggerEnter(Collider col)
        {
            // Only colliders on layer 8 count as entering; exit below applies the same layer check,
            // so only such a collider leaving clears the flag.
            if (col.gameObject.layer == 8)
            {
                // With no WORSHIP_BUTTON cable, an entry is ignored and is not recorded for later.
                if(BattleManager.instance.GetInhaulCable(InhaulCableEnum.WORSHIP_BUTTON) != null)
                {
                    if (!WorshipManager.instance.isEnterExpArea)
                    {
                        WorshipManager.instance.isEnterExpArea = true;
                        GameEventManager.instance.OnEvent<bool>(GameEventEnum.WorshipTrigger, true);
                    }
                }
                
            }
        }

        private void OnTriggerExit(Collider col)
        {
            if(col.gameObject.layer == 8 && BattleManager.instance.GetInhaulCable(InhaulCableEnum.WORSHIP_BUTTON) != null)
            {
                if (WorshipManager.instance.isEnterExpArea)
                {
                    WorshipManager.instance.isEnterExpArea = false;
                    GameEventManager.instance.OnEvent<bool>(GameEventEnum.WorshipTrigger, false);
                }
            }
           
        }

        /// <summary>
        /// Clears the shared flag and sends false when this component is disabled, so the flag does
        /// not stay set after the trigger stops receiving callbacks.
        /// </summary>
        private void OnDisable()
        {
            if (BattleManager.instance.GetInhaulCable(InhaulCableEnum.WORSHIP_BUTTON) != null)
            {
                if (WorshipManager.instance.isEnterExpArea)
                {
                    WorshipManager.instance.isEnterExpArea = false;
                    GameEventManager.instance.OnEvent<bool>(GameEventEnum.WorshipTrigger, false);
                }
            }
        }

        public void Delete()
        {
            Destroy(gameObject);
        }
    }
}
