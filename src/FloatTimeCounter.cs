/*
 * Measures elapsed game time since construction or the last reset by reading Unity's Time.time,
 * and can report the time remaining against an end value given to the constructor.
 */
using UnityEngine;
public class FloatTimeCounter
{
    private float m_startTime;
    private float m_endTime;

    public FloatTimeCounter()
    {
        this.m_startTime = Time.time;
    }
    public FloatTimeCounter(float endtime)
    {
        this.m_startTime = Time.time;
        this.m_endTime = endtime;
    }

    public float GetPassTime()
    {
        return (Time.time - this.m_startTime);
    }
    public float GetPassTime(float factor)
    {
        return (Time.time * factor - this.m_startTime);
    }

    public float GetEndTime()
    {
        // Returns the end value minus elapsed time. With m_endTime 10 and 3 seconds passed it
        // returns 7; the result goes negative once the elapsed time exceeds the end value.
        return (this.m_endTime - GetPassTime());
    }
    public void AddStartTime(float time)
    {
        m_startTime += time;
    }

    public void ResetCounter()
    {
        this.m_startTime = Time.time;
    }
}
