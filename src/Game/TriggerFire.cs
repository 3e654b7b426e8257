/*
 * Sets up a fire area whose mesh is hidden. While the living player's collider is inside, a
 * coroutine asks the map instance to add buffID once per second. Entering restarts the coroutine,
 * and leaving or the player's death stops it through StopAllCoroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Util;
using Game;
using Util.SingleInstance;

namespace Game
{
	public class TriggerFire : Util.GameObjectUnit
	{
       
        public int buffID;
        bool bInFire = false;
		protected override void Awake()
		{
			base.Awake();
            GetComponent<MeshRenderer>().enabled = false;

            // The handler is registered on the main-character death event, so a death inside the
            // area ends the repeating requests even without an exit event.
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.MainCharacterDead, () => { OnMainCharacterDead(); });
		}
        void OnMainCharacterDead()
        {
            bInFire = false;
           
            StopAllCoroutines();

        }
		void OnTriggerEnter(Collider col)
		{
            if (col.transform.IsChildOf(MonoSingleInstanceDontDestroy<MainCharacterBase>.GetInstance().transform) && MonoSingleInstanceDontDestroy<MainCharacterBase>.GetInstance().GetState() != CharacterStateType.DEAD_STATE)
            {
                bInFire = true;
                // Stopping first keeps a re-entry from running two loops at once and doubling the
                // request rate.
                StopAllCoroutines();
                StartCoroutine( TriggerBuff(bInFire));

            }
		   
		}
        /// <summary>
        /// 主角未死亡时请求相应火buff
        /// </summary>
        void WaitForTriggerBuff()
        {
            if (MonoSingleInstanceDontDestroy<MainCharacterBase>.GetInstance().GetState() != CharacterStateType.DEAD_STATE)
            {
                Util.BaseManager<MapInstanceData>.instance.ReqMapInstanceAddBuff(buffID);

            }
        }
        /// <summary>
        /// 1秒触发一次buff
        /// </summary>
        IEnumerator TriggerBuff(bool b)
        {

            // b is a copy taken when the coroutine starts, so later changes to bInFire don't end
            // the loop. Only StopAllCoroutines ends it.
            while (b)
            {
                if (MonoSingleInstanceDontDestroy<MainCharacterBase>.GetInstance().GetState() == CharacterStateType.DEAD_STATE)
                {

                    yield return null;
                }
                Util.BaseManager<MapInstanceData>.instance.ReqMapInstanceAddBuff(buffID);
                yield return new WaitForSeconds(1);
            }

        }
		void OnTriggerStay(Collider col)
		{
          
		}
		void OnTriggerExit(Collider col)
		{
            // Other colliders leaving are ignored, so only the player's exit stops the loop.
            if (!col.transform.IsChildOf(MonoSingleInstanceDontDestroy<MainCharacterBase>.GetInstance().transform))
                return;

            bInFire = false;
           
            StopAllCoroutines();
        }
	}
}
