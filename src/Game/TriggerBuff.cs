using UnityEngine;
using Game;
using Util.SingleInstance;

namespace Game
{
	public class TriggerBuff : Util.GameObjectUnit
	{
        public int buffID;
		/// <summary>
		/// Any collider that enters requests the buff, not only the player; the only check is that
		/// the player is not dead.
		/// </summary>
		void OnTriggerEnter(Collider col)
		{
            if (MonoSingleInstanceDontDestroy<MainCharacterBase>.GetInstance().GetState() != CharacterStateType.DEAD_STATE)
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
