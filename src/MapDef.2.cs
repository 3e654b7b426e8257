using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

/// <summary>
/// One row of the MapDef table. Its fields are set only by LoadPublicData, in file order.
/// </summary>
public class MapDef
{
	public int m_id;
	public string m_mapName;
	public string m_titleIconName;
	public string m_sceneName;
	public string m_guards;
	public string m_bgMusic;
	public int m_type;
	public string m_spaceInfo;
	public Vector2 m_witchPosition;
	public float m_mainDirection;
	public int m_mainCameraId;
	public string m_entranceName;
	public string m_exitName;
	public string m_entrance;
	public string m_relive;
	public string m_exit;
	public int m_openLevel;
	public int m_position_x;
	public int m_position_z;
	public int m_bornX;
	public int m_bornZ;
	public int m_indexID;
	
	/// <summary>
	/// Reads one record from the reader's current position. The read order is the file layout.
	/// Moving, adding or retyping a read shifts every later field and every following record.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_mapName = reader.ReadString();
		m_titleIconName = reader.ReadString();
		m_sceneName = reader.ReadString();
		m_guards = reader.ReadString();
		m_bgMusic = reader.ReadString();
		m_type = reader.ReadInt32();
		m_spaceInfo = reader.ReadString();
		// Assigning .x and .y in place works because m_witchPosition is a field. Through a
		// property this would not compile.
		m_witchPosition.x = reader.ReadSingle();
		m_witchPosition.y = reader.ReadSingle();
		m_mainDirection = reader.ReadSingle();
		m_mainCameraId = reader.ReadInt32();
		m_entranceName = reader.ReadString();
		m_exitName = reader.ReadString();
		m_entrance = reader.ReadString();
		m_relive = reader.ReadString();
		m_exit = reader.ReadString();
		m_openLevel = reader.ReadInt32();
		m_position_x = reader.ReadInt32();
		m_position_z = reader.ReadInt32();
		m_bornX = reader.ReadInt32();
		m_bornZ = reader.ReadInt32();
		m_indexID = reader.ReadInt32();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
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
		// Loops until Position equals Length exactly. A cut-off last record throws
		// EndOfStreamException, and an empty file leaves an empty table. Reading Length needs a
		// seekable stream.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			MapDef info = new MapDef();
			info.LoadPublicData(reader);
			// Add throws on a repeated id, which stops the load and keeps only the rows already
			// read.
			m_data.Add (info.GetKey(), info);
		}
	}
}
public class MapDefManagerInstance : Util.SingleInstance.SingleInstance<MapDefManager> {}
