/*
 * Reads one guild-activity row of five Int32 columns, 20 bytes in total, in the fixed order the
 * binary table was written, and GetKey hands m_id to the manager as key.
 */
using System.IO;
using UnityEngine;
using Util;

// 公会活动
public class GuildActivityDef
{
	public int m_id; //ID
	public int m_existenceTime; //领土战额外持续时间（单位秒）
	public int m_result_show_time; //结果持续展示时间(单位秒)
	public int m_exp_rate; //活动结果经验收益
	public int m_one_result_show_time; //工会战一页时间（单位秒）

	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32(); //ID
		m_existenceTime = reader.ReadInt32(); //领土战额外持续时间（单位秒）
		m_result_show_time = reader.ReadInt32(); //结果持续展示时间(单位秒)
		m_exp_rate = reader.ReadInt32(); //活动结果经验收益
		m_one_result_show_time = reader.ReadInt32(); //工会战一页时间（单位秒）
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
