using System.IO;
using UnityEngine;
using Util;

// 全局常量表
public class GlobalDef
{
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
