/*
 * Reads one record as three ints (12 bytes) followed by two length-prefixed strings, in the order
 * the file stores them. GetKey returns m_id as the record's key.
 */
using UnityEngine;
using System.IO;

public class XianwutokenrewardDef
    {
        public int m_id;
	public int m_number;
	public int m_receive_level;
	public string m_ordinary_rewards;
	public string m_advanced_rewards;



	#region public
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_number = reader.ReadInt32();
		m_receive_level = reader.ReadInt32();
		m_ordinary_rewards = reader.ReadString();
		m_advanced_rewards = reader.ReadString();
	}

	public int GetKey()
	{
		return m_id;
	}

	#endregion
} 
