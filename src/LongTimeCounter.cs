/*
 * Measures wall-clock elapsed time since construction or the last reset, using DateTime.Now ticks.
 */
using System;

/// <summary>
/// 计时器
/// </summary>
public class LongTimeCounter
{
    private long m_startTime;
    public LongTimeCounter()
    {
        this.m_startTime = DateTime.Now.Ticks;
    }

    public float GetPassTime()
    {
        // One tick is 100 nanoseconds, so multiplying by 1e-7 converts ticks to seconds.
        return (DateTime.Now.Ticks - this.m_startTime) * 0.0000001f;
    }
    public long GetPassLongTime()
    {
        return DateTime.Now.Ticks - m_startTime;
    }

    public void ResetCounter()
    {
        this.m_startTime = DateTime.Now.Ticks;
    }
}
