/*
 * Rolling buffer of log lines for one category: each Add appends a line, and the 121st line pushes
 * out the oldest so at most 120 remain.
 */
using System.Collections.Generic;

namespace Util.DebugTools
{
	public class DebugData
	{
		const int MAX_LENGTH = 120;
		public List <DebugNodeData> m_data;
		public DebugData()
		{
			m_data = new List<DebugNodeData> ();
		}

		public void Add(string data)
		{
			DebugNodeData node = new DebugNodeData (data);
			m_data.Add (node);

			if(m_data.Count > MAX_LENGTH)
			{
				m_data.RemoveAt (0);
			}

		}
	}
}
