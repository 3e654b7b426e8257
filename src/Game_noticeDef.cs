/*
 * Each row is one Int32, stored in m_ignore and returned as key.
 */
using System.IO;
using UnityEngine;
using Util;

// 游戏公告配置表
public class Game_noticeDef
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
