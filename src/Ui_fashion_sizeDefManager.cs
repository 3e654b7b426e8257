/*
 * Loads Ui_fashion_sizeDef records from a binary resource into a dictionary keyed by m_id.
 * Ui_fashion_sizeDefManager serves single rows by id or the whole table.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ui_fashion_sizeDef
{
	
	public int	m_id;
	public string	m_position;
	public string	m_rotation;
	public string	m_scale;	

	public Ui_fashion_sizeDef(){}

	
	/// <summary>
	/// Position, rotation and scale are all read as strings here. Ui_modelDef reads its scale as a
	/// float, so the two tables' files differ in layout.
	/// </summary>
	public void LoadPublicData( System.IO.BinaryReader reader )
	{
		m_id	=	reader.ReadInt32();
		m_position	=	reader.ReadString();
		m_rotation	=	reader.ReadString();
		m_scale	=	reader.ReadString();
	}
	public int GetKey()
	{
		return m_id;	
	}
}

public class Ui_fashion_sizeDefManagerInstance : Util.SingleInstance.SingleInstance<Ui_fashion_sizeDefManager> {}
public class Ui_fashion_sizeDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, Ui_fashion_sizeDef> m_data;
	
	public string m_fileName = "Ui_fashion_sizeDef";

	
	public Ui_fashion_sizeDefManager()
	{
		m_data = new Dictionary<int, Ui_fashion_sizeDef>();
		
		m_path = "Ui_fashion_sizeDef";
	}
	

	
	public Ui_fashion_sizeDef GetDataByID(int id)
	{
		// Returns null for an absent id, so callers must check before use.
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, Ui_fashion_sizeDef> data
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
			var _data = new Ui_fashion_sizeDef();
			_data.LoadPublicData( reader );
			m_data.Add( _data.GetKey(), _data );
		}
	}
}
