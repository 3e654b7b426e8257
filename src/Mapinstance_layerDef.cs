/*
 * Reads per-layer records from a binary stream into a dictionary keyed by id.
 * Mapinstance_layerDefManager loads the records back to back, exposes the dictionary and answers
 * lookups by id.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class Mapinstance_layerDef
{
	public int m_id;
	public int m_exp;
	public int m_challenge_time;
	public string m_m_award;
	public string m_award;
	
	/// <summary>
	/// Each record is three Int32 values followed by two length-prefixed strings. That makes 12
	/// fixed bytes plus the strings, and the read order must match the data file.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_exp = reader.ReadInt32();
		m_challenge_time = reader.ReadInt32();
		m_m_award = reader.ReadString();
		m_award = reader.ReadString();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
public class Mapinstance_layerDefManager : ResourceBinaryFile
{
	private Dictionary<int, Mapinstance_layerDef> m_data = null;

	public string m_fileName = "Mapinstance_layerDef";
	
	public Mapinstance_layerDefManager()
	{
		m_data = new Dictionary<int, Mapinstance_layerDef>();
		m_path = "Mapinstance_layerDef";
	}
	
	public Mapinstance_layerDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, Mapinstance_layerDef> data { get { return m_data; } }
	protected override void Save(BinaryWriter writer)
	{
	}
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear();
		// An empty stream leaves the table empty. A record cut short makes the reader throw at the
		// end of the stream.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			Mapinstance_layerDef info = new Mapinstance_layerDef();
			info.LoadPublicData(reader);
			m_data.Add (info.GetKey(), info);
		}
	}
}
public class Mapinstance_layerDefManagerInstance : Util.SingleInstance.SingleInstance<Mapinstance_layerDefManager> {}
