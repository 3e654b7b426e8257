using System.IO;
using UnityEngine;
using Util;

// 成长历程
public class GrowthCourseDef
{
	public int m_id; //ID
	public int m_day; //第几天
	public string m_total_count; //累计次数
	public string m_des; //描述
	public int m_point_award; //积分奖励
	public string m_award; //物品奖励
	public string m_goto_function; //跳转功能
	public int m_need_function; //是否开启了该功能

	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32(); //ID
		m_day = reader.ReadInt32(); //第几天
		// Read as a string, not Int32, despite holding a count; changing its type shifts every
		// later read.
		m_total_count = reader.ReadString(); //累计次数
		m_des = reader.ReadString(); //描述
		m_point_award = reader.ReadInt32(); //积分奖励
		m_award = reader.ReadString(); //物品奖励
		m_goto_function = reader.ReadString(); //跳转功能
		m_need_function = reader.ReadInt32(); //是否开启了该功能
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
