/*
 * Loads market settings from a binary stream into MarketDef records keyed by id. MarketDefManager
 * reads the records back to back until the stream ends and answers lookups by id.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class MarketDef
{
	public int m_id;
	public float m_stallRate;
	public int m_stall_currency_type;
	public string m_sort;
	
	public void LoadPublicData(BinaryReader reader)
	{
		// m_stallRate is a four-byte float read with ReadSingle, so a record is Int32, float,
		// Int32 and then a length-prefixed string. That gives 12 fixed bytes plus the string's
		// prefix and encoded characters.
		m_id = reader.ReadInt32();
		m_stallRate = reader.ReadSingle();
		m_stall_currency_type = reader.ReadInt32();
		m_sort = reader.ReadString();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
public class MarketDefManager : ResourceBinaryFile
{
	private Dictionary<int, MarketDef> m_data = null;

	public string m_fileName = "MarketDef";
	
	public MarketDefManager()
	{
		m_data = new Dictionary<int, MarketDef>();
		m_path = "MarketDef";
	}
	
	public MarketDef GetDataByID(int id)
	{
		// Returns null rather than throwing when id is absent.
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, MarketDef> data { get { return m_data; } }
	protected override void Save(BinaryWriter writer)
	{
	}
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			MarketDef info = new MarketDef();
			info.LoadPublicData(reader);
			m_data.Add (info.GetKey(), info);
		}
	}
}
public class MarketDefManagerInstance : Util.SingleInstance.SingleInstance<MarketDefManager> {}
