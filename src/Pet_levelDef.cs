/*
 * Loads pet level rows from a binary stream into Pet_levelDef records keyed by id, each holding
 * m_next_id and a 64-bit m_next_exp. Pet_levelDefManager stores the rows and returns them by id.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class Pet_levelDef
{
	public int m_id;
	public int m_next_id;
	public long m_next_exp;
	
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_next_id = reader.ReadInt32();
		// m_next_exp is read with ReadInt64, which takes eight bytes, so a record is 4 + 4 + 8 =
		// 16 bytes with no strings.
		m_next_exp = reader.ReadInt64();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
public class Pet_levelDefManagerInstance : Util.SingleInstance.SingleInstance<Pet_levelDefManager> {}
public class Pet_levelDefManager : ResourceBinaryFile
{
	private Dictionary<int, Pet_levelDef> m_data = null;

	public string m_fileName = "Pet_levelDef";
	
	public Pet_levelDefManager()
	{
		m_data = new Dictionary<int, Pet_levelDef>();
		m_path = "Pet_levelDef";
	}
	
	public Pet_levelDef GetDataByID(int id)
	{
		// Returns null for an id with no record, including any m_next_id value that has no row.
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, Pet_levelDef> data { get { return m_data; } }
	protected override void Save(BinaryWriter writer)
	{
	}
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			Pet_levelDef info = new Pet_levelDef();
			info.LoadPublicData(reader);
			m_data.Add (info.GetKey(), info);
		}
	}
}
