/*
 * Loads TreasureDef records of three ints from a binary resource into an id-keyed dictionary
 * exposed by TreasureDefManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureDef
{
	
	public int	m_id;
	public int	m_level_limit;
	public int	m_map_id;	

	public TreasureDef(){}

	
	/// <summary>
	/// Records are a fixed 12 bytes. A 60-byte file loads 5 rows, while a 62-byte file loads 5 and
	/// then throws while reading the sixth.
	/// </summary>
	public void LoadPublicData( System.IO.BinaryReader reader )
	{
		m_id	=	reader.ReadInt32();
		m_level_limit	=	reader.ReadInt32();
		m_map_id	=	reader.ReadInt32();
	}
	public int GetKey()
	{
		return m_id;	
	}
}

public class TreasureDefManagerInstance : Util.SingleInstance.SingleInstance<TreasureDefManager> {}
public class TreasureDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, TreasureDef> m_data;
	
	public string m_fileName = "TreasureDef";

	
	public TreasureDefManager()
	{
		m_data = new Dictionary<int, TreasureDef>();
		
		m_path = "TreasureDef";
	}
	

	
	public TreasureDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, TreasureDef> data
	{
		get{ return m_data; }
	}
	
	protected override void Save( System.IO.BinaryWriter writer )
	{
		
	}
	protected override void Load( System.IO.BinaryReader reader )
	{
		// Clearing first keeps a reload from colliding in Add with ids left from the previous
		// load.
		m_data.Clear();
		
		while( reader.BaseStream.Length != reader.BaseStream.Position )
		{
			var _data = new TreasureDef();
			_data.LoadPublicData( reader );
			m_data.Add( _data.GetKey(), _data );
		}
	}
}
