/*
 * Reads one record of five ints, 20 bytes in all, in file order. GetKey returns m_id.
 */
using UnityEngine;
using System.IO;

public class Yuan_levelDef
    {
        public int m_id;
	public int m_next_id;
	public int m_element_type;
	public int m_level;
	public int m_exp_up;



	#region public
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_next_id = reader.ReadInt32();
		m_element_type = reader.ReadInt32();
		m_level = reader.ReadInt32();
		m_exp_up = reader.ReadInt32();
	}

	public int GetKey()
	{
		return m_id;
	}

	#endregion
} 
