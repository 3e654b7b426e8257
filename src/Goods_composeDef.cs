using System.IO;
using UnityEngine;
using Util;

// 宝石合成配置表
public class Goods_composeDef
{
	public int m_id; //合成规则ID
	public string m_condition_id; //合成【条件】道具
	public string m_jewel_attr; //宝石属性
	public string m_pos; //镶嵌位置
	public int m_type; //合成类型
	public int m_gem_level; //宝石等级

	/// <summary>
	/// m_condition_id, m_jewel_attr and m_pos are strings, not Int32, so each carries its own
	/// length prefix in the row.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32(); //合成规则ID
		m_condition_id = reader.ReadString(); //合成【条件】道具
		m_jewel_attr = reader.ReadString(); //宝石属性
		m_pos = reader.ReadString(); //镶嵌位置
		m_type = reader.ReadInt32(); //合成类型
		m_gem_level = reader.ReadInt32(); //宝石等级
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
