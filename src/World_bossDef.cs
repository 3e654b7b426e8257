/*
 * Reads one record from a binary stream: two ints, a length-prefixed string, two more ints and two
 * more strings, in exactly the order the file stores them. GetKey returns m_id as the record's
 * dictionary key.
 */
using UnityEngine;
using System.IO;

public class World_bossDef
{
        public int m_id;
	public int m_boss_id;
	public string m_head_icon;
	public int m_min_level;
	public int m_max_leve;
	public string m_refresh_time;
	public string m_participation_award;



	#region public
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_boss_id = reader.ReadInt32();
		m_head_icon = reader.ReadString();
		m_min_level = reader.ReadInt32();
		m_max_leve = reader.ReadInt32();
		m_refresh_time = reader.ReadString();
		m_participation_award = reader.ReadString();
	}

	public int GetKey()
	{
		return m_id;
	}

	#endregion
} 
