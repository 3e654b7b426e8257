using System.IO;
using UnityEngine;
using Util;

// 反馈元宝替换ID
public class FeedbacckIngotDef
{
	public int m_id; //替换元宝id

	/// <summary>
	/// Each row is a single Int32, so it takes exactly 4 bytes.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
