/*
 * Keeps log lines for each DebugTypeEnum in a DebugData, created on the first AddData for that
 * type. GetData returns null for types never written, which DebugWindows checks before drawing.
 */
using UnityEngine;
using Util.SingleInstance;
using System.Collections.Generic;
namespace Util.DebugTools
{
	public class DebugManager :SingleInstance<DebugManager>
	{
		public Dictionary<DebugTypeEnum, DebugData> m_dic;

		public DebugManager()
		{
			m_dic = new Dictionary<DebugTypeEnum, DebugData> ();
		}

		public DebugData GetData(DebugTypeEnum e)
		{
			if(false == m_dic.ContainsKey(e))
			{
				return null;
			}
			return m_dic [e];
		}

		public void AddData(DebugTypeEnum e, string data)
		{
			if(false == m_dic.ContainsKey(e))
			{
				m_dic.Add (e, new DebugData());
			}
			m_dic [e].Add (data);
		}
	}
}
