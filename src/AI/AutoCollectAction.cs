using Game;
using Util;
using Util.SingleInstance;

namespace AI
{
    /// <summary>
    /// Collect step of the auto-task state: finds the nearest gatherable object of targetCollectId
    /// and clicks it, which walks there and starts the gather.
    /// </summary>
    public class AutoCollectAction
    {
        public Collect curTarget;
        public int targetCollectId;
        public bool isCollecting;

        public void Collect()
        {
            var mc = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
            var state = mc.GetState();
            isCollecting = state == CharacterStateType.COLLECT_STATE || state == CharacterStateType.COLLECTION_STATE;
            // Nothing new is started while gathering or while the walk to the object runs.
            if (isCollecting || mc.moveControl.GetState().KindOf(MoveStateEnum.AutoMove))
                return;
            if (curTarget == null || !curTarget.gatherEnable)
                curTarget = BaseManager<CharacterManager>.instance.FindCollect(targetCollectId);
            if (curTarget != null)
                curTarget.OnRayClick();
        }
    }
}
