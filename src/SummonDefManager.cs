/*
 * Reads SummonDef records from a binary resource into an id-keyed dictionary. Load clears and
 * refills it, and GetDataByID returns the row or null.
 */
using UnityEngine;
using System.Collections.Generic;

public class SummonDef
{
	
	public int	m_id;
	public int	m_next_id;
	public int	m_type;
	public string	m_quality_probability;
	public string	m_cost_currency;
	public string	m_cost_ingot;	

	public SummonDef(){}

	
	/// <summary>
	/// Three Int32 values (12 bytes) come first, then three length-prefixed strings that are kept
	/// exactly as read, with no parsing in this class.
	/// </summary>
	public void LoadPublicData( System.IO.BinaryReader reader )
	{
		m_id	=	reader.ReadInt32();
		m_next_id	=	reader.ReadInt32();
		m_type	=	reader.ReadInt32();
		m_quality_probability	=	reader.ReadString();
		m_cost_currency	=	reader.ReadString();
		m_cost_ingot	=	reader.ReadString();
	}
	public int GetKey()
	{
		return m_id;	
	}
}

public class SummonDefManagerInstance : Util.SingleInstance.SingleInstance<SummonDefManager> {}
public class SummonDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, SummonDef> m_data;
	
	public string m_fileName = "SummonDef";

	
	public SummonDefManager()
	{
		m_data = new Dictionary<int, SummonDef>();
		
		m_path = "SummonDef";
	}
	

	
	public SummonDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, SummonDef> data
	{
		get{ return m_data; }
	}
	
	protected override void Save( System.IO.BinaryWriter writer )
	{
		
	}
	protected override void Load( System.IO.BinaryReader reader )
	{
		m_data.Clear();
		
		// The loop stops when Position equals Length. A short last record instead throws
		// EndOfStreamException partway through the record.
		while( reader.BaseStream.Length != reader.BaseStream.Position )
		{
			var _data = new SummonDef();
			_data.LoadPublicData( reader );
			m_data.Add( _data.GetKey(), _data );
		}
	}
}
