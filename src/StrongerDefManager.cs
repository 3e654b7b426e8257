/*
 * Reads StrongerDef records from a binary resource until its end and indexes them by m_id.
 * StrongerDefManager keeps the dictionary, and GetDataByID yields null for missing ids.
 */
using UnityEngine;
using System.Collections.Generic;

public class StrongerDef
{
	
	public int	m_id;
	public string	m_name;
	public string	m_type;
	public int	m_star;
	public string	m_icon;
	public int	m_describe;
	public int	m_function_open_id;
	public int	m_activity_id;
	public string	m_function;	

	public StrongerDef(){}

	
	/// <summary>
	/// Ints and strings alternate here (an int, two strings, an int, a string, three ints, a
	/// string). Records therefore vary in length, and each one can only be found by reading every
	/// earlier record in order.
	/// </summary>
	public void LoadPublicData( System.IO.BinaryReader reader )
	{
		m_id	=	reader.ReadInt32();
		m_name	=	reader.ReadString();
		m_type	=	reader.ReadString();
		m_star	=	reader.ReadInt32();
		m_icon	=	reader.ReadString();
		m_describe	=	reader.ReadInt32();
		m_function_open_id	=	reader.ReadInt32();
		m_activity_id	=	reader.ReadInt32();
		m_function	=	reader.ReadString();
	}
	public int GetKey()
	{
		return m_id;	
	}
}

public class StrongerDefManagerInstance : Util.SingleInstance.SingleInstance<StrongerDefManager> {}
public class StrongerDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, StrongerDef> m_data;
	
	public string m_fileName = "StrongerDef";

	
	public StrongerDefManager()
	{
		m_data = new Dictionary<int, StrongerDef>();
		
		m_path = "StrongerDef";
	}
	

	
	public StrongerDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, StrongerDef> data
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
			var _data = new StrongerDef();
			_data.LoadPublicData( reader );
			// A repeated m_id makes Dictionary.Add throw ArgumentException, and the rows read
			// before it stay in the table.
			m_data.Add( _data.GetKey(), _data );
		}
	}
}
