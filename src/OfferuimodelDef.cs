/*
 * Loads per-id model display settings from a binary stream into OfferuimodelDef records held by
 * OfferuimodelDefManager. Position and rotation are stored as strings and scale as a float.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class OfferuimodelDef
{
	public int m_id;
	public string m_position;
	public string m_rotation;
	public float m_scale;
	
	/// <summary>
	/// m_position and m_rotation are kept as raw strings. This method does not split or parse them;
	/// it only reads them in order before the float scale.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_position = reader.ReadString();
		m_rotation = reader.ReadString();
		m_scale = reader.ReadSingle();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
public class OfferuimodelDefManager : ResourceBinaryFile
{
	private Dictionary<int, OfferuimodelDef> m_data = null;

	public string m_fileName = "OfferuimodelDef";
	
	public OfferuimodelDefManager()
	{
		m_data = new Dictionary<int, OfferuimodelDef>();
		m_path = "OfferuimodelDef";
	}
	
	public OfferuimodelDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, OfferuimodelDef> data { get { return m_data; } }
	protected override void Save(BinaryWriter writer)
	{
	}
	protected override void Load(BinaryReader reader)
	{
		// Clear runs before reading, so a repeated Load leaves no stale ids behind.
		m_data.Clear();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			OfferuimodelDef info = new OfferuimodelDef();
			info.LoadPublicData(reader);
			m_data.Add (info.GetKey(), info);
		}
	}
}
public class OfferuimodelDefManagerInstance : Util.SingleInstance.SingleInstance<OfferuimodelDefManager> {}
