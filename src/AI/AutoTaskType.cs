/*
 * Names the kinds of step an automatic task can take, such as talking, collecting, killing,
 * opening a function or using an item.
 */
namespace AI
{
    public enum AutoTaskType
    {
        None,
        Goto_Task_Talk,
        Goto_MapInstance,
        Goto_OpenNpcPanel,
        Goto_Task_Collect,
        Goto_OpenFunction,
        Goto_TaskKill,
        Goto_Position,
        Goto_Task_Talk_Check,
        Goto_UseItem,

    }
}
