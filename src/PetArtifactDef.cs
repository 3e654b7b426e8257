/*
 * Reads pet artifact rows from a binary stream into PetArtifactDef records keyed by id. Each row
 * carries a level and an m_next_level value alongside experience and two strings for attribute and
 * consume. PetArtifactDefManager stores the rows for lookup.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class PetArtifactDef
{
	public int m_id;
	public int m_order_number;
	public int m_level;
	public int m_next_level;
	public int m_exp;
	public string m_attribute;
	public string m_consume;
	
	/// <summary>
	/// Five Int32 values come first, then two length-prefixed strings, so the fixed part of a
	/// record is 20 bytes.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_order_number = reader.ReadInt32();
		m_level = reader.ReadInt32();
		m_next_level = reader.ReadInt32();
		m_exp = reader.ReadInt32();
		m_attribute = reader.ReadString();
		m_consume = reader.ReadString();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
public class PetArtifactDefManagerInstance : Util.SingleInstance.SingleInstance<PetArtifactDefManager> {}
public class PetArtifactDefManager : ResourceBinaryFile
{
	private Dictionary<int, PetArtifactDef> m_data = null;

	public string m_fileName = "PetArtifactDef";
	
	public PetArtifactDefManager()
	{
		m_data = new Dictionary<int, PetArtifactDef>();
		m_path = "PetArtifactDef";
	}
	
	public PetArtifactDef GetDataByID(int id)
	{
		// Returns null when id has no row; the dictionary is searched twice, once by ContainsKey
		// and once by the indexer.
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, PetArtifactDef> data { get { return m_data; } }
	protected override void Save(BinaryWriter writer)
	{
	}
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			PetArtifactDef info = new PetArtifactDef();
			info.LoadPublicData(reader);
			m_data.Add (info.GetKey(), info);
		}
	}
}
