/*
 * Loads TeamTargetDef records from a binary resource into a dictionary keyed by m_id. Lookups
 * through TeamTargetDefManager return null for unknown ids.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamTargetDef
{
	
	public int	m_id;
	public string	m_name;
	public int	m_layer;
	public int	m_parent;
	public int	m_levelMin;
	public int	m_levelMax;	

	public TeamTargetDef(){}

	
	/// <summary>
	/// The layout is an int, a length-prefixed name, then four ints, so a record with an empty name
	/// takes 4 + 1 + 16 = 21 bytes.
	/// </summary>
	public void LoadPublicData( System.IO.BinaryReader reader )
	{
		m_id	=	reader.ReadInt32();
		m_name	=	reader.ReadString();
		m_layer	=	reader.ReadInt32();
		m_parent	=	reader.ReadInt32();
		m_levelMin	=	reader.ReadInt32();
		m_levelMax	=	reader.ReadInt32();
	}
	public int GetKey()
	{
		return m_id;	
	}
}

public class TeamTargetDefManagerInstance : Util.SingleInstance.SingleInstance<TeamTargetDefManager> {}
public class TeamTargetDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, TeamTargetDef> m_data;
	
	public string m_fileName = "TeamTargetDef";

	
	public TeamTargetDefManager()
	{
		m_data = new Dictionary<int, TeamTargetDef>();
		
		m_path = "TeamTargetDef";
	}
	

	
	public TeamTargetDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// Hands out the internal dictionary itself, so adding or removing entries affects every user
	/// of this manager.
	/// </summary>
	public Dictionary<int, TeamTargetDef> data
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
			var _data = new TeamTargetDef();
			_data.LoadPublicData( reader );
			m_data.Add( _data.GetKey(), _data );
		}
	}
}
