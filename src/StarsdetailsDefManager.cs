/*
 * Reads StarsdetailsDef records one after another from a binary resource until the stream ends,
 * reading each record field by field in a fixed order, and indexes them by m_id.
 * StarsdetailsDefManager owns the dictionary. Load clears and refills it, GetDataByID returns null
 * for ids not present, and data exposes the same live dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class StarsdetailsDef
{
	
	public int	m_id;
	public int	m_nextid;
	public int	m_stars_id;
	public int	m_type;
	public int	m_sub_type;
	public int	m_name_id;
	public int	m_level;
	public string	m_changeLifeMoney;
	public string	m_changeLifeProp;
	public string	m_numerology;
	public string	m_numerologyProp;	

	public StarsdetailsDef(){}

	
	/// <summary>
	/// Field order here is the file layout: seven 4-byte little-endian ints (28 bytes), then four
	/// length-prefixed strings. Reordering a read, or adding one, misaligns every later record.
	/// </summary>
	public void LoadPublicData( System.IO.BinaryReader reader )
	{
		m_id	=	reader.ReadInt32();
		m_nextid	=	reader.ReadInt32();
		m_stars_id	=	reader.ReadInt32();
		m_type	=	reader.ReadInt32();
		m_sub_type	=	reader.ReadInt32();
		m_name_id	=	reader.ReadInt32();
		m_level	=	reader.ReadInt32();
		m_changeLifeMoney	=	reader.ReadString();
		m_changeLifeProp	=	reader.ReadString();
		m_numerology	=	reader.ReadString();
		m_numerologyProp	=	reader.ReadString();
	}
	public int GetKey()
	{
		return m_id;	
	}
}

public class StarsdetailsDefManagerInstance : Util.SingleInstance.SingleInstance<StarsdetailsDefManager> {}
public class StarsdetailsDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, StarsdetailsDef> m_data;
	
	public string m_fileName = "StarsdetailsDef";

	
	public StarsdetailsDefManager()
	{
		m_data = new Dictionary<int, StarsdetailsDef>();
		
		m_path = "StarsdetailsDef";
	}
	

	
	public StarsdetailsDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, StarsdetailsDef> data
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
			var _data = new StarsdetailsDef();
			_data.LoadPublicData( reader );
			m_data.Add( _data.GetKey(), _data );
		}
	}
}
