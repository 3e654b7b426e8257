using Util;

/// <summary>
/// Counts against times the server sends as unix seconds, read on the server clock
/// (TimeHelper.UnixTime).
/// </summary>
public class ServerUnixTimeCounter
{
    private long m_endTime;
    private long m_startTime;
    private long m_createTime;

    public void SetEndTime(long unixTime)
    {
        m_endTime = unixTime;
    }

    public void SetStartTime(long unixTime)
    {
        m_startTime = unixTime;
    }

    public void SetCreateTime(long unixTime)
    {
        m_createTime = unixTime;
    }

    /// <summary>
    /// Seconds left until the end time; negative once it has passed.
    /// </summary>
    public int GetRemainTime()
    {
        return (int)(m_endTime - TimeHelper.UnixTime());
    }

    /// <summary>
    /// The remaining time as "mm:ss", "00:00" once it has passed.
    /// </summary>
    public string GetRemainTimeString()
    {
        int remain = GetRemainTime();
        return TimeHelper.SecondToMinString(remain > 0 ? remain : 0);
    }

    /// <summary>
    /// Seconds left until the start time; zero or less once it has begun.
    /// </summary>
    public int GetStartTime()
    {
        return (int)(m_startTime - TimeHelper.UnixTime());
    }
}
