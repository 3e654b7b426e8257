/*
 * Reads one row of a single Int32 into m_id, which GetKey returns.
 */
using System.IO;
using UnityEngine;
using Util;

// 采纳道具
public class FeedbackItemDef
{
	public int m_id; //采纳道具id

	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
