using System.IO;
using UnityEngine;
using Util;

// 成班属性参数基础表
public class FightDef
{
	public int m_id; //属性id
	public float m_warrior; //战士
	public float m_assassin; //刺客
	public float m_accompanist; //辅助
	public float m_archer; //弓兵
	public float m_wizard; //法师
	public float m_sword; //剑
	public float m_attack; //攻击
	public float m_defence; //防御
	public float m_crit; //暴击
	public float m_resist; //抗暴
	public float m_hit; //命中
	public float m_hp; //生命

	/// <summary>
	/// Reads one Int32 then twelve Singles in declared order: 4 + 12 × 4 = 52 bytes per row.
	/// Reordering any read shifts every later value.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_warrior = reader.ReadSingle(); //战士
		m_assassin = reader.ReadSingle(); //刺客
		m_accompanist = reader.ReadSingle(); //辅助
		m_archer = reader.ReadSingle(); //弓兵
		m_wizard = reader.ReadSingle(); //法师
		m_sword = reader.ReadSingle(); //剑
		m_attack = reader.ReadSingle(); //攻击
		m_defence = reader.ReadSingle(); //防御
		m_crit = reader.ReadSingle(); //暴击
		m_resist = reader.ReadSingle(); //抗暴
		m_hit = reader.ReadSingle(); //命中
		m_hp = reader.ReadSingle(); //生命
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
