/*
 * Reads Strength_resonateDef records in sequence from a binary resource and stores them by m_id in
 * the manager's dictionary. Load is the only method that fills it. It clears first, so a second
 * load replaces the rows rather than merging them, and lookups through GetDataByID or data see the
 * new rows in the same dictionary object.
 */
using UnityEngine;
using System.Collections.Generic;

public class Strength_resonateDef
{
	
	public int	m_id;
	public int	m_levelneed;
	public int	m_attack;
	public int	m_attack_magic;
	public int	m_defense;
	public int	m_defense_magic;
	public int	m_hp;
	public string	m_gold;
	public string	m_item_cost;	

	public Strength_resonateDef(){}

	
	/// <summary>
	/// Seven Int32 fields (28 bytes) come first, then two BinaryReader strings. Each string is a
	/// 7-bit length prefix plus UTF-8 bytes, so a value of "100" costs 4 bytes.
	/// </summary>
	public void LoadPublicData( System.IO.BinaryReader reader )
	{
		m_id	=	reader.ReadInt32();
		m_levelneed	=	reader.ReadInt32();
		m_attack	=	reader.ReadInt32();
		m_attack_magic	=	reader.ReadInt32();
		m_defense	=	reader.ReadInt32();
		m_defense_magic	=	reader.ReadInt32();
		m_hp	=	reader.ReadInt32();
		m_gold	=	reader.ReadString();
		m_item_cost	=	reader.ReadString();
	}
	public int GetKey()
	{
		return m_id;	
	}
}

public class Strength_resonateDefManagerInstance : Util.SingleInstance.SingleInstance<Strength_resonateDefManager> {}
public class Strength_resonateDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, Strength_resonateDef> m_data;
	
	public string m_fileName = "Strength_resonateDef";

	
	public Strength_resonateDefManager()
	{
		m_data = new Dictionary<int, Strength_resonateDef>();
		
		m_path = "Strength_resonateDef";
	}
	

	
	public Strength_resonateDef GetDataByID(int id)
	{
		// ContainsKey followed by the indexer makes two hash lookups, and the result is null when
		// the id is missing.
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, Strength_resonateDef> data
	{
		get{ return m_data; }
	}
	
	protected override void Save( System.IO.BinaryWriter writer )
	{
		
	}
	protected override void Load( System.IO.BinaryReader reader )
	{
		m_data.Clear();
		
		while( reader.BaseStream.Length != reader.BaseStream.Position )
		{
			var _data = new Strength_resonateDef();
			_data.LoadPublicData( reader );
			m_data.Add( _data.GetKey(), _data );
		}
	}
}
