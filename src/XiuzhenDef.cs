/*
 * Reads one record of eleven fields in file order: four ints, a string, a string, an int, a
 * string, two ints and a string. That makes seven ints and four length-prefixed strings in all.
 * GetKey returns m_id.
 */
using UnityEngine;
using System.IO;

public class XiuzhenDef
    {
        public int m_id;
	public int m_next_id;
	public int m_level;
	public int m_exp;
	public string m_attr;
	public string m_currency_cost;
	public int m_currency_exp;
	public string m_tools_cost;
	public int m_tools_exp;
	public int m_boundray_level;
	public string m_icon_name;



	#region public
	public void LoadPublicData(BinaryReader reader)
	{
		// The seven ints take 28 fixed bytes per record. Each string adds its own length prefix
		// and bytes.
		m_id = reader.ReadInt32();
		m_next_id = reader.ReadInt32();
		m_level = reader.ReadInt32();
		m_exp = reader.ReadInt32();
		m_attr = reader.ReadString();
		m_currency_cost = reader.ReadString();
		m_currency_exp = reader.ReadInt32();
		m_tools_cost = reader.ReadString();
		m_tools_exp = reader.ReadInt32();
		m_boundray_level = reader.ReadInt32();
		m_icon_name = reader.ReadString();
	}

	public int GetKey()
	{
		return m_id;
	}

	#endregion
} 
