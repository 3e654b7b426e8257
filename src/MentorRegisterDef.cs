/*
 * Loads id-to-question pairs from a binary stream into MentorRegisterDef records.
 * MentorRegisterDefManager keeps them in a dictionary keyed by id.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class MentorRegisterDef
{
	public int m_id;
	public string m_question;
	
	/// <summary>
	/// A record is one Int32 id followed by one length-prefixed string: 4 bytes plus the string's
	/// prefix and contents.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_question = reader.ReadString();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
public class MentorRegisterDefManager : ResourceBinaryFile
{
	private Dictionary<int, MentorRegisterDef> m_data = null;

	public string m_fileName = "MentorRegisterDef";
	
	public MentorRegisterDefManager()
	{
		m_data = new Dictionary<int, MentorRegisterDef>();
		m_path = "MentorRegisterDef";
	}
	
	public MentorRegisterDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, MentorRegisterDef> data { get { return m_data; } }
	protected override void Save(BinaryWriter writer)
	{
	}
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear();
		// The loop stops only when the position equals the length exactly, so every pass must
		// consume a whole record.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			MentorRegisterDef info = new MentorRegisterDef();
			info.LoadPublicData(reader);
			m_data.Add (info.GetKey(), info);
		}
	}
}
public class MentorRegisterDefManagerInstance : Util.SingleInstance.SingleInstance<MentorRegisterDefManager> {}
