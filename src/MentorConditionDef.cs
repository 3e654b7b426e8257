/*
 * Turns a binary table of mentor condition rows into MentorConditionDef objects indexed by id.
 * MentorConditionDefManager owns the dictionary, rebuilds it on each Load and serves lookups by
 * id.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class MentorConditionDef
{
	public int m_id;
	public string m_conndition;
	public int m_targetCount;
	public int m_languge;
	
	/// <summary>
	/// Reads Int32, string, Int32, Int32 in that order. The reader's position after the last read
	/// is where the manager's loop expects the next record to begin.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_conndition = reader.ReadString();
		m_targetCount = reader.ReadInt32();
		m_languge = reader.ReadInt32();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
public class MentorConditionDefManager : ResourceBinaryFile
{
	private Dictionary<int, MentorConditionDef> m_data = null;

	public string m_fileName = "MentorConditionDef";
	
	public MentorConditionDefManager()
	{
		m_data = new Dictionary<int, MentorConditionDef>();
		m_path = "MentorConditionDef";
	}
	
	public MentorConditionDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// Returns the manager's live dictionary, so changes made by callers are visible to later
	/// GetDataByID calls.
	/// </summary>
	public Dictionary<int, MentorConditionDef> data { get { return m_data; } }
	protected override void Save(BinaryWriter writer)
	{
	}
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			MentorConditionDef info = new MentorConditionDef();
			info.LoadPublicData(reader);
			m_data.Add (info.GetKey(), info);
		}
	}
}
public class MentorConditionDefManagerInstance : Util.SingleInstance.SingleInstance<MentorConditionDefManager> {}
