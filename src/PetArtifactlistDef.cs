/*
 * Loads the pet artifact list from a binary stream into PetArtifactlistDef records held by
 * PetArtifactlistDefManager. Each row holds an id, a name and an icon name.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class PetArtifactlistDef
{
	public int m_id;
	public string m_name;
	public string m_iconName;
	
	/// <summary>
	/// A record is an Int32 followed by two length-prefixed strings, read in the order id, name,
	/// icon name.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_name = reader.ReadString();
		m_iconName = reader.ReadString();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
public class PetArtifactlistDefManagerInstance : Util.SingleInstance.SingleInstance<PetArtifactlistDefManager> {}
public class PetArtifactlistDefManager : ResourceBinaryFile
{
	private Dictionary<int, PetArtifactlistDef> m_data = null;

	public string m_fileName = "PetArtifactlistDef";
	
	public PetArtifactlistDefManager()
	{
		m_data = new Dictionary<int, PetArtifactlistDef>();
		m_path = "PetArtifactlistDef";
	}
	
	public PetArtifactlistDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// Hands out the manager's own dictionary, so removing entries through it affects every later
	/// lookup.
	/// </summary>
	public Dictionary<int, PetArtifactlistDef> data { get { return m_data; } }
	protected override void Save(BinaryWriter writer)
	{
	}
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			PetArtifactlistDef info = new PetArtifactlistDef();
			info.LoadPublicData(reader);
			m_data.Add (info.GetKey(), info);
		}
	}
}
