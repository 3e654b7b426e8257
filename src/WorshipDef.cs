/*
 * Reads one record of twenty fields from a binary stream in a fixed order: seven ints, twelve
 * length-prefixed strings and one float. The stream has no markers between fields, so adding or
 * moving a field means changing this reader and the file layout together.
 */
using UnityEngine;
using System.IO;

public class WorshipDef
{
        public int m_id;
	public string m_time_limit;
	public int m_exist_time;
	public int m_minLevel;
	public int m_worshipNum;
	public int m_luckDrawNum;
	public string m_turntableReward;
	public string m_worshipReward;
	public int m_mapId;
	public string m_one;
	public string m_oneRotation;
	public string m_two;
	public string m_twoRotation;
	public string m_three;
	public string m_threeRotation;
	public string m_four;
	public string m_fourRotation;
	public string m_corePosition;
	public float m_radiust;
	public int m_expAddTime;



	#region public
	public void LoadPublicData(BinaryReader reader)
	{
		// In each record the seven ints and the float take 32 fixed bytes. Each of the twelve
		// strings adds its own length prefix plus its bytes.
		m_id = reader.ReadInt32();
		m_time_limit = reader.ReadString();
		m_exist_time = reader.ReadInt32();
		m_minLevel = reader.ReadInt32();
		m_worshipNum = reader.ReadInt32();
		m_luckDrawNum = reader.ReadInt32();
		m_turntableReward = reader.ReadString();
		m_worshipReward = reader.ReadString();
		m_mapId = reader.ReadInt32();
		m_one = reader.ReadString();
		m_oneRotation = reader.ReadString();
		m_two = reader.ReadString();
		m_twoRotation = reader.ReadString();
		m_three = reader.ReadString();
		m_threeRotation = reader.ReadString();
		m_four = reader.ReadString();
		m_fourRotation = reader.ReadString();
		m_corePosition = reader.ReadString();
		// ReadSingle consumes four bytes, the same width as ReadInt32. Reading the wrong one of
		// the two here would misread this value without shifting any later field.
		m_radiust = reader.ReadSingle();
		m_expAddTime = reader.ReadInt32();
	}

	public int GetKey()
	{
		return m_id;
	}

	#endregion
} 
