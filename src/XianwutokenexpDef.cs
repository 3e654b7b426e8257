/*
 * Reads one record of three ints and one 64-bit int, 20 bytes in all, in file order. GetKey
 * returns m_id.
 */
using UnityEngine;
using System.IO;

public class XianwutokenexpDef
    {
        public int m_id;
	public int m_next_id;
	public int m_level;
	public long m_next_exp;



	#region public
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_next_id = reader.ReadInt32();
		m_level = reader.ReadInt32();
		m_next_exp = reader.ReadInt64();
	}

	public int GetKey()
	{
		return m_id;
	}

	#endregion
} 
