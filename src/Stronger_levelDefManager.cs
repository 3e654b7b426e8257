/*
 * Loads Stronger_levelDef pairs of id and power from a binary resource into a dictionary keyed by
 * id. Stronger_levelDefManager serves them through GetDataByID and data.
 */
using UnityEngine;
using System.Collections.Generic;

public class Stronger_levelDef
{
	
	public int	m_id;
	public int	m_power;	

	public Stronger_levelDef(){}

	
	/// <summary>
	/// Each record is two Int32 values, or 8 bytes, so a 40-byte file holds 5 rows.
	/// </summary>
	public void LoadPublicData( System.IO.BinaryReader reader )
	{
		m_id	=	reader.ReadInt32();
		m_power	=	reader.ReadInt32();
	}
	public int GetKey()
	{
		return m_id;	
	}
}

public class Stronger_levelDefManagerInstance : Util.SingleInstance.SingleInstance<Stronger_levelDefManager> {}
public class Stronger_levelDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, Stronger_levelDef> m_data;
	
	public string m_fileName = "Stronger_levelDef";

	
	public Stronger_levelDefManager()
	{
		m_data = new Dictionary<int, Stronger_levelDef>();
		
		m_path = "Stronger_levelDef";
	}
	

	
	public Stronger_levelDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// Returns the live dictionary, not a copy, so edits by callers change what GetDataByID
	/// returns.
	/// </summary>
	public Dictionary<int, Stronger_levelDef> data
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
			var _data = new Stronger_levelDef();
			_data.LoadPublicData( reader );
			m_data.Add( _data.GetKey(), _data );
		}
	}
}
