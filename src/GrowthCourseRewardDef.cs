/*
 * Reads one reward row: an Int32 id, an Int32 point stage and a length-prefixed award string. The
 * row is keyed by m_id.
 */
using System.IO;
using UnityEngine;
using Util;

// 成长计划奖励
public class GrowthCourseRewardDef
{
	public int m_id; //ID
	public int m_point_seg; //奖励积分阶段
	public string m_award; //奖励物品

	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32(); //ID
		m_point_seg = reader.ReadInt32(); //奖励积分阶段
		m_award = reader.ReadString(); //奖励物品
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
