/*
 * Reads one first-charge row of three Int32 columns, 12 bytes, and GetKey returns m_id as its key.
 */
using System.IO;
using UnityEngine;
using Util;

// 首冲
public class First_chargeDef
{
	public int m_id; //活动ID
	public int m_vipLimit; //首冲额度limit
	public int m_vipBoxid; //首冲额度奖励

	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_vipLimit = reader.ReadInt32(); //首冲额度limit
		m_vipBoxid = reader.ReadInt32(); //首冲额度奖励
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
