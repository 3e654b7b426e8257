/// <summary>
/// 连线路徒弟奖励类型
/// </summary>
public enum LianXianGetAward
{
    //全通领取
    AllPass = 0,
    //难度
    Difficulty = 1,
    //通关领取
    FirstPass = 2,
    // A row's claim state, as UILianXianLuDetailItem reads it; a claim sends AllFinished.
    NotFinish = 0,
    Finish_NotReward = 1,
    AllFinished = 2,
}
