namespace Game
{
    public enum Arena_Reward_Type
    {
        /// <summary>
        /// Starts at 1; 0 is unnamed.
        /// </summary>
        Win3V3 = 1,//3v3 【胜利】
        EveryDay = 2,//每日
        Life = 3,         //生死劫
        Chanllenge_Win = 4,       //竞技场挑战【胜利】
        Chanllenge_Lose = 5,       //竞技场挑战【失败】
    }
}
