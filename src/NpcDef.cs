/*
 * Builds the NPC definition table. NpcDefManager.Load reads NpcDef records one after another from
 * the stream, and each record parses its own fields. The results are stored by id for GetDataByID
 * and the data property, and a reload clears earlier entries first.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class NpcDef
{
	public int m_id;
	public string m_name;
	public string m_poptalk;
	public float m_poptalk_duration;
	public int m_basetalk;
	public string m_mesh;
	public int m_mapId;
	public int m_type;
	public string m_funtion_condition;
	public string m_function;
	public float m_panel_scale;
	public string m_panel_offset;
	public float m_size;
	public int m_allow_rotate;
	
	/// <summary>
	/// The 14 fields mix 5 Int32 values, 3 four-byte floats and 6 length-prefixed strings. For
	/// example, the float m_poptalk_duration sits between the string m_poptalk and the Int32
	/// m_basetalk, so it must stay a ReadSingle at exactly that position.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_name = reader.ReadString();
		m_poptalk = reader.ReadString();
		m_poptalk_duration = reader.ReadSingle();
		m_basetalk = reader.ReadInt32();
		m_mesh = reader.ReadString();
		m_mapId = reader.ReadInt32();
		m_type = reader.ReadInt32();
		m_funtion_condition = reader.ReadString();
		m_function = reader.ReadString();
		m_panel_scale = reader.ReadSingle();
		m_panel_offset = reader.ReadString();
		m_size = reader.ReadSingle();
		m_allow_rotate = reader.ReadInt32();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
public class NpcDefManager : ResourceBinaryFile
{
	private Dictionary<int, NpcDef> m_data = null;

	public string m_fileName = "NpcDef";
	
	public NpcDefManager()
	{
		m_data = new Dictionary<int, NpcDef>();
		m_path = "NpcDef";
	}
	
	public NpcDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, NpcDef> data { get { return m_data; } }
	protected override void Save(BinaryWriter writer)
	{
	}
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			NpcDef info = new NpcDef();
			info.LoadPublicData(reader);
			m_data.Add (info.GetKey(), info);
		}
	}
}
public class NpcDefManagerInstance : Util.SingleInstance.SingleInstance<NpcDefManager> {}
