/*
 * Loads StarsnumerologyDef rows of five ints each from a binary resource into a dictionary keyed
 * by m_id. StarsnumerologyDefManager fills the dictionary in Load and reads it in GetDataByID and
 * the data property.
 */
using UnityEngine;
using System.Collections.Generic;

public class StarsnumerologyDef
{
	
	public int	m_id;
	public int	m_type;
	public int	m_describeid;
	public int	m_isRetain;
	public int	m_isAdd;	

	public StarsnumerologyDef(){}

	
	/// <summary>
	/// Each record is exactly 20 bytes (five Int32 values), so a 100-byte file yields 5 records. If
	/// the length is not a multiple of 20, the last record is partial and its read throws
	/// EndOfStreamException.
	/// </summary>
	public void LoadPublicData( System.IO.BinaryReader reader )
	{
		m_id	=	reader.ReadInt32();
		m_type	=	reader.ReadInt32();
		m_describeid	=	reader.ReadInt32();
		m_isRetain	=	reader.ReadInt32();
		m_isAdd	=	reader.ReadInt32();
	}
	public int GetKey()
	{
		return m_id;	
	}
}

public class StarsnumerologyDefManagerInstance : Util.SingleInstance.SingleInstance<StarsnumerologyDefManager> {}
public class StarsnumerologyDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, StarsnumerologyDef> m_data;
	
	public string m_fileName = "StarsnumerologyDef";

	
	public StarsnumerologyDefManager()
	{
		m_data = new Dictionary<int, StarsnumerologyDef>();
		
		m_path = "StarsnumerologyDef";
	}
	

	
	public StarsnumerologyDef GetDataByID(int id)
	{
		// Returns null rather than throwing for a missing id.
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, StarsnumerologyDef> data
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
			var _data = new StarsnumerologyDef();
			_data.LoadPublicData( reader );
			m_data.Add( _data.GetKey(), _data );
		}
	}
}
