using UnityEngine;
using Game;
using Util.SingleInstance;


namespace Game
{
    public class TriggerFinish : Util.GameObjectUnit
    {

        protected override void Awake()
        {
            base.Awake();
        }
        void OnTriggerEnter(Collider col)
        {
            // Any collider entering while the player is alive asks the server to finish the level;
            // the level finishes when the finish event arrives.
            if (MonoSingleInstanceDontDestroy<MainCharacterBase>.GetInstance().GetState() != CharacterStateType.DEAD_STATE)
            {

                Util.BaseManager<MapInstanceData>.instance.ReqMapInstanceFinish(1);//地宫 关卡类型为1
            }
        }
    }
}
