namespace AI
{
    /// <summary>
    /// All values are implicit from 0 with None as default; adding a member anywhere but the end
    /// renumbers the rest, so append new states last.
    /// </summary>
    public enum MainCharacterAIStateType
    {
        ///<summary>
        ///默认状态
        ///</summary>
        None,
        ///<summary>
        ///自动地图副本
        ///</summary>
        AutoMapInstance,
        ///<summary>
        ///自动完成任务
        ///</summary>
        AutoTask,
        ///<summary> 
        ///自动战斗
        ///</summary>
        AutoFight,
        ///<summary> 
        ///跟随打怪
        ///</summary>
        AutoFollowFight,
        ///<summary>
        ///自动修炼
        ///</summary>
        AutoTraining,
        /// <summary>
        /// 狩猎
        /// </summary>
        AutoHunt,
        /// <summary>
        /// 跟随目标
        /// </summary>
        AutoFollowTarget,
        /// <summary>
        /// 移动状态
        /// </summary>
        AutoMapMoving,
        /// <summary>
        /// 解谜副本
        /// </summary>
        PuzzleState
    }
}
