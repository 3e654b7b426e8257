namespace UI
{
    /// <summary>
    /// Pet exploration slot status as PetManager and PetExplorePanel read it: 1 idle, 2 exploring,
    /// 3 finished with a reward to take.
    /// </summary>
    public enum Explore_Status
    {
        Cloes = 1,
        Step = 2,
        Over = 3,
    }
}
