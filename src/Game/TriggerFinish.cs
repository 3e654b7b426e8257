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
            // The player entering while alive asks the server to finish the level;
            // the level finishes when the finish event arrives.
            MainCharacterBase player = MonoSingleInstanceDontDestroy<MainCharacterBase>.GetInstance();
            if (col.transform.IsChildOf(player.transform) && player.GetState() != CharacterStateType.DEAD_STATE)
            {

                Util.BaseManager<MapInstanceData>.instance.ReqMapInstanceFinish(1);//地宫 关卡类型为1
            }
        }
    }
}
