namespace Game
{
    /// <summary>
    /// ResUseSkillMessage.isUseSucceed: 1 the cast went through (PetAPI.UseSkillSync), 2 it was not used (PetAI.FollowAttack
    /// leaves the pet out then).
    /// </summary>
    public enum UseSkillResultType
    {
        NotUse = 2,
    }
}
