/*
 * Numbers the two condition kinds, level and task, starting at 1.
 */
namespace Game
{
    public enum Fun_Condition
    {
        Level = 1,    //等级
        Task = 2     //任务
    }
}
