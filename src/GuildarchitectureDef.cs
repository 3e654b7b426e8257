using System.IO;
using UnityEngine;
using Util;

// 工会建筑表
public class GuildarchitectureDef
{
	public int m_id; //id
	public int m_type; //类型
	public int m_level; //等级
	public int m_wood; //木材
	public int m_stone; //石料
	public int m_bullion; //金条
	public int m_summary; //简述
	public int m_description; //详述

	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32(); //id
		m_type = reader.ReadInt32(); //类型
		m_level = reader.ReadInt32(); //等级
		m_wood = reader.ReadInt32(); //木材
		m_stone = reader.ReadInt32(); //石料
		m_bullion = reader.ReadInt32(); //金条
		// Summary and description are Int32 columns, not text, so each takes 4 bytes and the row
		// is a fixed 32 bytes.
		m_summary = reader.ReadInt32(); //简述
		m_description = reader.ReadInt32(); //详述
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
