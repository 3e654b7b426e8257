using System.IO;
using UnityEngine;
using Util;

// 功能开放
public class Function_openDef
{
	public int m_id; //功能开放ID
	public string m_name; //功能或系统名
	public int m_skillID; //技能解开后对应的技能ID
	public int m_job; //职业  0：不限制 1：战 2：刺 3：辅 4：弓 5：法
	public int m_unLockLevel; //解锁等级
	public int m_sex; //限制性别 0不限 1男 2女
	public string m_iconName; //图标
	public string m_rewards; //奖励
	public int m_isShowInPanel; //是否在面板中显示
	public int m_pointType; //需要显示红点的功能类型

	/// <summary>
	/// Job and sex codes are read as raw Int32 with no range check, so values outside the listed
	/// codes reach callers unchanged.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32(); //功能开放ID
		m_name = reader.ReadString(); //功能或系统名
		m_skillID = reader.ReadInt32(); //技能解开后对应的技能ID
		m_job = reader.ReadInt32(); //职业  0：不限制 1：战 2：刺 3：辅 4：弓 5：法
		m_unLockLevel = reader.ReadInt32(); //解锁等级
		m_sex = reader.ReadInt32(); //限制性别 0不限 1男 2女
		m_iconName = reader.ReadString(); //图标
		m_rewards = reader.ReadString(); //奖励
		m_isShowInPanel = reader.ReadInt32(); //是否在面板中显示
		m_pointType = reader.ReadInt32(); //需要显示红点的功能类型
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
