namespace ProtoMessage
{
    /// <summary>
    /// Progress of an achievement or title, in order: Processing (1), then Achieve (2, reached, reward
    /// not yet taken), then Get (3, taken); the numbers UIAchievementItem reads from
    /// Achievement.status. Code counts "status &gt; Achieve" as taken, so the order matters.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AccomplishmentStatus")]
    public enum AccomplishmentStatus
    {
        [global::ProtoBuf.ProtoEnum(Name = @"Processing", Value = 1)]
        Processing = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"Achieve", Value = 2)]
        Achieve = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"Get", Value = 3)]
        Get = 3
    }
}
