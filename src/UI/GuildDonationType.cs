namespace UI
{
    /// <summary>
    /// ReqGuildDonateMessage.donateType. UIGuildPanel sends 1 (donate) and 2 (donate all) as
    /// numbers; the jade donation takes the next free value.
    /// </summary>
    public enum GuildDonationType
    {
        c_guildDonateJade = 3,
    }
}
