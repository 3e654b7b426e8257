using UnityEngine;
using Game;
using Util.SingleInstance;

namespace Game
{
	public class TriggerBuff : Util.GameObjectUnit
	{
        public int buffID;
		/// <summary>
		/// Only the player's own collider requests the buff, and only while the player is not dead.
		/// </summary>
		void OnTriggerEnter(Collider col)
		{
            if (col.transform.IsChildOf(MonoSingleInstanceDontDestroy<MainCharacterBase>.GetInstance().transform) && MonoSingleInstanceDontDestroy<MainCharacterBase>.GetInstance().GetState() != CharacterStateType.DEAD_STATE)
            {

                Util.BaseManager<MapInstanceData>.instance.ReqMapInstanceAddBuff(buffID);
                
            }
		}
		void OnTriggerStay(Collider col)
		{
		}
		void OnTriggerExit(Collider col)
		{

		}
	}
}
