using System.IO;
using UnityEngine;
using Util;

// 神祇等级基础表
public class God_levelDef
{
	public int m_id; //神祇等级ID
	public string m_icon; //神祗图标
	public string m_icon_effect; //拜神特效
	public int m_goods_id; //神祇等级道具ID
	public int m_level; //神祇等级
	public int m_next_id; //下一级道具ID
	public int m_need_star; //升级需要的星级
	public int m_need_exp; //升级所需经验
	public string m_level_ability; //等级属性提升参数

	/// <summary>
	/// Two strings follow the id before the run of ints, so swapping any read shifts the stream.
	/// m_level_ability is left as unparsed text.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32(); //神祇等级ID
		m_icon = reader.ReadString(); //神祗图标
		m_icon_effect = reader.ReadString(); //拜神特效
		m_goods_id = reader.ReadInt32(); //神祇等级道具ID
		m_level = reader.ReadInt32(); //神祇等级
		m_next_id = reader.ReadInt32(); //下一级道具ID
		m_need_star = reader.ReadInt32(); //升级需要的星级
		m_need_exp = reader.ReadInt32(); //升级所需经验
		m_level_ability = reader.ReadString(); //等级属性提升参数
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
