/*
 * Reads one god-star row in its written column order, mixing Int32 values with length-prefixed
 * strings, and GetKey returns m_id as the manager's dictionary key.
 */
using System.IO;
using UnityEngine;
using Util;

// 神祇星级基础表
public class God_starDef
{
	public int m_id; //神祇星级ID
	public int m_next_id; //下一级道具ID
	public int m_goods_id; //神祇星级道具ID
	public int m_need_level; //升星需要的等级
	public string m_ability; //星级属性
	public int m_skill_id; //技能ID
	public string m_consume; //消耗材料[[[物品ID，物品数量],...],[[物品ID，物品数量],...]]（以,分割一阶+少主外形，|分割材料组，如只有一个材料直接为物品ID。最后一个组手动经验）

	public void LoadPublicData(BinaryReader reader)
	{
		// Swapping any two reads would misread every later column, because a string's length
		// prefix would be taken as part of an int.
		m_id = reader.ReadInt32(); //神祇星级ID
		m_next_id = reader.ReadInt32(); //下一级道具ID
		m_goods_id = reader.ReadInt32(); //神祇星级道具ID
		m_need_level = reader.ReadInt32(); //升星需要的等级
		m_ability = reader.ReadString(); //星级属性
		m_skill_id = reader.ReadInt32(); //技能ID
		m_consume = reader.ReadString(); //消耗材料[[[物品ID，物品数量],...],[[物品ID，物品数量],...]]（以,分割一阶+少主外形，|分割材料组，如只有一个材料直接为物品ID。最后一个组手动经验）
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
