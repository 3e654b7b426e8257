using System;

namespace Util.DebugTools
{
    /// <summary>
    /// One debug log line and the time it was added; ToString gives "[HH:mm:ss] line".
    /// </summary>
    public class DebugNodeData
    {
        public string m_data;
        public DateTime m_time;

        public DebugNodeData(string data)
        {
            m_data = data;
            m_time = DateTime.Now;
        }

        public override string ToString()
        {
            return string.Format("[{0:HH:mm:ss}] {1}", m_time, m_data);
        }
    }
}
