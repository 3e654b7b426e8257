/// <summary>
/// Kind of an entry in the mini task list (Task.miniTaskType): 0 a main-line task, 2 to 4 the
/// offer, huangbang (黄榜) and shimen (师门) placeholders that FlyBootUtils reads by number,
/// then a task still locked by level and a YouSuo task.
/// </summary>
public enum MiniTaskType
{
    MAIN = 0,
    OFFER = 2,
    HUANGBANG = 3,
    SHIMEN = 4,
    UNLOCK = 5,
    YouSuoTaskType = 6,
}
