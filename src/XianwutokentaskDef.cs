/*
 * Reads one record as an int, two length-prefixed strings, two ints and one more string, in file
 * order. GetKey returns m_id.
 */
using UnityEngine;
using System.IO;

public class XianwutokentaskDef
    {
        public int m_id;
	public string m_condition;
	public string m_name;
	public int m_exp;
	public int m_level;
	public string m_function;



	#region public
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_condition = reader.ReadString();
		m_name = reader.ReadString();
		m_exp = reader.ReadInt32();
		m_level = reader.ReadInt32();
		m_function = reader.ReadString();
	}

	public int GetKey()
	{
		return m_id;
	}

	#endregion
} 
