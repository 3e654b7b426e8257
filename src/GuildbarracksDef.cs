/*
 * Reads a single Int32 per row into m_ignore, which GetKey returns.
 */
using System.IO;
using UnityEngine;
using Util;

// 工会兵营表
public class GuildbarracksDef
{
	public int m_ignore;

	public void LoadPublicData(BinaryReader reader)
	{
		m_ignore = reader.ReadInt32();
	}
	
	public int GetKey()
	{
		return m_ignore;
	}
}
