/*
 * Reads one record as an int, two length-prefixed strings and seven more ints, in file order.
 * GetKey returns m_id.
 */
using UnityEngine;
using System.IO;

public class YuanDef
    {
        public int m_id;
	public string m_name;
	public string m_icon;
	public int m_type;
	public int m_element_type;
	public int m_quality;
	public int m_hole_type;
	public int m_flagment_id;
	public int m_num;
	public int m_exp;



	#region public
	public void LoadPublicData(BinaryReader reader)
	{
		// The eight ints take 32 fixed bytes per record, plus the two strings with their length
		// prefixes.
		m_id = reader.ReadInt32();
		m_name = reader.ReadString();
		m_icon = reader.ReadString();
		m_type = reader.ReadInt32();
		m_element_type = reader.ReadInt32();
		m_quality = reader.ReadInt32();
		m_hole_type = reader.ReadInt32();
		m_flagment_id = reader.ReadInt32();
		m_num = reader.ReadInt32();
		m_exp = reader.ReadInt32();
	}

	public int GetKey()
	{
		return m_id;
	}

	#endregion
} 
