using System.IO;
using UnityEngine;
using Util;

// 全局常量表
public class GlobalDef
{
	// Row id of the soul-pick cost and cap ("cost,max"); no file gives the number, so it is the
	// id of that row in the shipped table.
	public const int SOULPICK = 200;

	public int m_id;
	public string m_value;

	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		// Kept as raw text; nothing here converts it to a number.
		m_value = reader.ReadString();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
