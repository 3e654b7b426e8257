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
}
