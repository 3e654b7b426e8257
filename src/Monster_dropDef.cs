/*
 * Reads monster drop rows from a binary stream into Monster_dropDef records.
 * Monster_dropDefManager collects them in a dictionary keyed by id and hands them out by id.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class Monster_dropDef
{
	public int m_id;
	public int m_draution;
	public string m_reward;
	public string m_drop_item_onbody_must_owner;
	
	/// <summary>
	/// Field order is fixed: Int32 m_id, then Int32 m_draution, then the two length-prefixed
	/// strings m_reward and m_drop_item_onbody_must_owner.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_draution = reader.ReadInt32();
		m_reward = reader.ReadString();
		m_drop_item_onbody_must_owner = reader.ReadString();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
public class Monster_dropDefManager : ResourceBinaryFile
{
	private Dictionary<int, Monster_dropDef> m_data = null;

	public string m_fileName = "Monster_dropDef";
	
	public Monster_dropDefManager()
	{
		m_data = new Dictionary<int, Monster_dropDef>();
		m_path = "Monster_dropDef";
	}
	
	public Monster_dropDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, Monster_dropDef> data { get { return m_data; } }
	protected override void Save(BinaryWriter writer)
	{
	}
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			Monster_dropDef info = new Monster_dropDef();
			info.LoadPublicData(reader);
			// GetKey returns m_id, so two records sharing an id make Add throw and abort the load.
			m_data.Add (info.GetKey(), info);
		}
	}
}
public class Monster_dropDefManagerInstance : Util.SingleInstance.SingleInstance<Monster_dropDefManager> {}
