/*
 * Loads privilege tiers from a binary stream into OpenPrivilegeDef records and indexes them by id
 * in OpenPrivilegeDefManager. Each record holds a recharge figure, two award strings and three
 * float modifiers. The holder class appears before the manager, which C# allows because
 * declaration order does not matter.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class OpenPrivilegeDef
{
	public int m_id;
	public int m_recharge;
	public string m_purchaseAward;
	public string m_everyDayAward;
	public float m_expAdd;
	public float m_hurtAdd;
	public float m_hurtReduction;
	
	/// <summary>
	/// Reads two Int32 values, two length-prefixed strings, then three floats. The floats are read
	/// as stored, with no scaling here.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_recharge = reader.ReadInt32();
		m_purchaseAward = reader.ReadString();
		m_everyDayAward = reader.ReadString();
		m_expAdd = reader.ReadSingle();
		m_hurtAdd = reader.ReadSingle();
		m_hurtReduction = reader.ReadSingle();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
public class OpenPrivilegeDefManagerInstance : Util.SingleInstance.SingleInstance<OpenPrivilegeDefManager> {}
public class OpenPrivilegeDefManager : ResourceBinaryFile
{
	private Dictionary<int, OpenPrivilegeDef> m_data = null;

	public string m_fileName = "OpenPrivilegeDef";
	
	public OpenPrivilegeDefManager()
	{
		m_data = new Dictionary<int, OpenPrivilegeDef>();
		m_path = "OpenPrivilegeDef";
	}
	
	public OpenPrivilegeDef GetDataByID(int id)
	{
		// Unknown ids return null.
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, OpenPrivilegeDef> data { get { return m_data; } }
	protected override void Save(BinaryWriter writer)
	{
	}
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			OpenPrivilegeDef info = new OpenPrivilegeDef();
			info.LoadPublicData(reader);
			m_data.Add (info.GetKey(), info);
		}
	}
}
