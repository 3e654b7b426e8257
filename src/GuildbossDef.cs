using System.IO;
using UnityEngine;
using Util;

// 工会boss
public class GuildbossDef
{
	public int m_id; //id
	public int m_boss_id; //bossid
	public int m_desc; //desc
	public string m_boss_apply_time; //工会boss挑战开放时间
	public string m_award_show; //奖池展示
	public string m_award; //奖励
	public string m_rank_award; //排行榜奖励
	public int m_fund_expend; //开启消耗的基金
	public int m_fund_cost_perday; //每天消耗基金

	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32(); //id
		m_boss_id = reader.ReadInt32(); //bossid
		// m_desc is an Int32, not text. Four strings follow it, so the row length varies with the
		// time and award text.
		m_desc = reader.ReadInt32(); //desc
		m_boss_apply_time = reader.ReadString(); //工会boss挑战开放时间
		m_award_show = reader.ReadString(); //奖池展示
		m_award = reader.ReadString(); //奖励
		m_rank_award = reader.ReadString(); //排行榜奖励
		m_fund_expend = reader.ReadInt32(); //开启消耗的基金
		m_fund_cost_perday = reader.ReadInt32(); //每天消耗基金
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
