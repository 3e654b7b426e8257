/*
 * Reads one record as an int id followed by three length-prefixed strings, in file order. GetKey
 * returns m_id.
 */
using UnityEngine;
using System.IO;

public class XiuXianBigBattleRewardDef
    {
        public int m_id;
	public string m_condition;
	public string m_reward;
	public string m_name;



	#region public
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_condition = reader.ReadString();
		m_reward = reader.ReadString();
		m_name = reader.ReadString();
	}

	public int GetKey()
	{
		return m_id;
	}

	#endregion
} 
