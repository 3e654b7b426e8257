/*
 * Maps numeric music ids to names loaded from a binary stream. MusicDefManager fills its
 * dictionary from MusicDef records stored back to back.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class MusicDef
{
	public int m_id;
	public string m_name;
	
	/// <summary>
	/// Reads the Int32 id and then the length-prefixed name; a record holds nothing else.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_name = reader.ReadString();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
public class MusicDefManager : ResourceBinaryFile
{
	private Dictionary<int, MusicDef> m_data = null;

	public string m_fileName = "MusicDef";
	
	public MusicDefManager()
	{
		m_data = new Dictionary<int, MusicDef>();
		m_path = "MusicDef";
	}
	
	public MusicDef GetDataByID(int id)
	{
		// Absent ids yield null, so callers need a null check before reading m_name.
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, MusicDef> data { get { return m_data; } }
	protected override void Save(BinaryWriter writer)
	{
	}
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			MusicDef info = new MusicDef();
			info.LoadPublicData(reader);
			m_data.Add (info.GetKey(), info);
		}
	}
}
public class MusicDefManagerInstance : Util.SingleInstance.SingleInstance<MusicDefManager> {}
