/*
 * Reads one record as an int, two length-prefixed strings and an int, in file order. GetKey
 * returns m_id.
 */
using UnityEngine;
using System.IO;

public class XiuXianBigBattleExchangeDef
    {
        public int m_id;
	public string m_cost;
	public string m_reward;
	public int m_num;



	#region public
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_cost = reader.ReadString();
		m_reward = reader.ReadString();
		m_num = reader.ReadInt32();
	}

	public int GetKey()
	{
		return m_id;
	}

	#endregion
} 
