/*
 * Reads one record as three ints, a length-prefixed string, three ints and another string, in the
 * order the file stores them. GetKey returns m_id.
 */
using UnityEngine;
using System.IO;

public class Yuan_meltDef
    {
        public int m_id;
	public int m_nextId;
	public int m_start;
	public string m_attr;
	public int m_need_level;
	public int m_flagment_id;
	public int m_flagment;
	public string m_costCurrency;



	#region public
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_nextId = reader.ReadInt32();
		m_start = reader.ReadInt32();
		m_attr = reader.ReadString();
		m_need_level = reader.ReadInt32();
		m_flagment_id = reader.ReadInt32();
		m_flagment = reader.ReadInt32();
		m_costCurrency = reader.ReadString();
	}

	public int GetKey()
	{
		return m_id;
	}

	#endregion
} 
