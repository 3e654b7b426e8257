/*
 * Decodes a binary table of map instance settings into MapinstanceDef records and indexes them by
 * id. MapinstanceDefManager.Load loops until the stream position equals its length. Each pass
 * constructs one record, lets LoadPublicData consume exactly that record's fields, and stores it
 * under GetKey. Lookups go through GetDataByID, which yields null for an absent id, or through
 * data, which returns the manager's own dictionary rather than a copy.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class MapinstanceDef
{
	public int m_id;
	public string m_name;
	public int m_type;
	public int m_challenge_max_count;
	public int m_born_monster_delay;
	public int m_result_show_time;
	public string m_awards;
	public string m_must_awards;
	public string m_main_awards;
	public int m_reconmend_fight;
	public int m_exist_time;
	public int m_map_id;
	public string m_time_limit;
	public int m_min_level;
	public int m_max_level;
	public int m_min_players;
	public int m_max_players;
	public int m_describe_id;
	public int m_is_fast;
	public int m_team_confirm;
	public int m_quit_team;
	public int m_difficulty_level;
	public int m_link_taskType;
	public int m_has_mercenary;
	public int m_petCount;
	
	/// <summary>
	/// Fields are read in a fixed order that must match the data file: 20 four-byte Int32 values
	/// and 5 length-prefixed strings, interleaved. Reordering, adding or dropping a read shifts
	/// every later field and misaligns every following record.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_name = reader.ReadString();
		m_type = reader.ReadInt32();
		m_challenge_max_count = reader.ReadInt32();
		m_born_monster_delay = reader.ReadInt32();
		m_result_show_time = reader.ReadInt32();
		m_awards = reader.ReadString();
		m_must_awards = reader.ReadString();
		m_main_awards = reader.ReadString();
		m_reconmend_fight = reader.ReadInt32();
		m_exist_time = reader.ReadInt32();
		m_map_id = reader.ReadInt32();
		m_time_limit = reader.ReadString();
		m_min_level = reader.ReadInt32();
		m_max_level = reader.ReadInt32();
		m_min_players = reader.ReadInt32();
		m_max_players = reader.ReadInt32();
		m_describe_id = reader.ReadInt32();
		m_is_fast = reader.ReadInt32();
		m_team_confirm = reader.ReadInt32();
		m_quit_team = reader.ReadInt32();
		m_difficulty_level = reader.ReadInt32();
		m_link_taskType = reader.ReadInt32();
		m_has_mercenary = reader.ReadInt32();
		m_petCount = reader.ReadInt32();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
public class MapinstanceDefManager : ResourceBinaryFile
{
	private Dictionary<int, MapinstanceDef> m_data = null;

	public string m_fileName = "MapinstanceDef";
	
	public MapinstanceDefManager()
	{
		m_data = new Dictionary<int, MapinstanceDef>();
		m_path = "MapinstanceDef";
	}
	
	public MapinstanceDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, MapinstanceDef> data { get { return m_data; } }
	protected override void Save(BinaryWriter writer)
	{
	}
	protected override void Load(BinaryReader reader)
	{
		// Clearing first means a second Load replaces the table instead of merging into it. A
		// duplicate id within one stream makes Dictionary.Add throw.
		m_data.Clear();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			MapinstanceDef info = new MapinstanceDef();
			info.LoadPublicData(reader);
			m_data.Add (info.GetKey(), info);
		}
	}
}
public class MapinstanceDefManagerInstance : Util.SingleInstance.SingleInstance<MapinstanceDefManager> {}
