using System.IO;
using UnityEngine;
using Util;

// 五灵石
public class Five_spirit_stoneDef
{
	public int m_id; //ID
	public int m_next_id; //下一级ID
	public string m_name; //名字
	public string m_icon; //Icon
	public int m_type; //部位类型
	public int m_element_type; //属性类型
	public int m_quality; //品质颜色索引
	public int m_reaml_type; //境界类型
	public int m_level; //等级
	public int m_exp_up; //提升等级消耗经验
	public int m_fragment; //分解得到灵力
	public string m_cost_fragment; //下级的灵力消耗
	public int m_buff_id; //buffid
	public string m_attr; //加成属性

	/// <summary>
	/// Ten Int32 fields (40 bytes) are interleaved with four length-prefixed strings. The read
	/// order must match the file column for column, or every later field is misread.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_next_id = reader.ReadInt32(); //下一级ID
		m_name = reader.ReadString(); //名字
		m_icon = reader.ReadString(); //Icon
		m_type = reader.ReadInt32(); //部位类型
		m_element_type = reader.ReadInt32(); //属性类型
		m_quality = reader.ReadInt32(); //品质颜色索引
		m_reaml_type = reader.ReadInt32(); //境界类型
		m_level = reader.ReadInt32(); //等级
		m_exp_up = reader.ReadInt32(); //提升等级消耗经验
		m_fragment = reader.ReadInt32(); //分解得到灵力
		m_cost_fragment = reader.ReadString(); //下级的灵力消耗
		m_buff_id = reader.ReadInt32(); //buffid
		m_attr = reader.ReadString(); //加成属性
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
