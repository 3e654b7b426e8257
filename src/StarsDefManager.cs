/*
 * Loads StarsDef records from the binary resource named by the inherited m_path into a dictionary
 * keyed by each record's GetKey value, and answers lookups by id.
 */
using UnityEngine;
using System.Collections.Generic;

public class StarsDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, StarsDef> m_data;
	
	public string m_fileName = "StarsDef";

	
	public StarsDefManager()
	{
		m_data = new Dictionary<int, StarsDef>();
		
		m_path = "StarsDef";
	}
	
	public StarsDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, StarsDef> data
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
			var _data = new StarsDef();
			_data.LoadPublicData( reader );
			// Dictionary.Add throws on a repeated key, so a duplicate id aborts loading.
			m_data.Add( _data.GetKey(), _data );
		}
	}
}
