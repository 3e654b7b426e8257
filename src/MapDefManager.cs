/*
 * Holds MapDef records keyed by id. Load empties the dictionary, then has one MapDef after another
 * read itself from the reader until the stream is exhausted, storing each under GetKey.
 * GetDataByID and the data property hand the records to callers.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class MapDefManager : ResourceBinaryFile
{
	private Dictionary<int, MapDef> m_data = null;

	public string m_fileName = "MapDef";
	
	public MapDefManager()
	{
		m_data = new Dictionary<int, MapDef>();
		m_path = "MapDef";
	}
	
	public MapDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, MapDef> data { get { return m_data; } }
	protected override void Save(BinaryWriter writer)
	{
	}
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			MapDef info = new MapDef();
			info.LoadPublicData(reader);
			m_data.Add (info.GetKey(), info);
		}
	}
}
public class MapDefManagerInstance : Util.SingleInstance.SingleInstance<MapDefManager> {}
