/*
 * Loads Strength_stoneDef records from a binary resource into an id-keyed dictionary held by
 * Strength_stoneDefManager. Callers read single rows with GetDataByID or the whole table through
 * data.
 */
using UnityEngine;
using System.Collections.Generic;

public class Strength_stoneDef
{
	
	public int	m_id;
	public int	m_next_id;
	public int	m_grade;
	public int	m_level;
	public int	m_level_max;
	public int	m_attack;
	public int	m_defence;
	public int	m_magic_attack;
	public int	m_magic_defence;
	public int	m_hp;
	public int	m_additive;
	public string	m_stone;	

	public Strength_stoneDef(){}

	
	/// <summary>
	/// Eleven Int32 fields take 44 bytes before the single length-prefixed m_stone string. The read
	/// order must match the writer's order exactly, because the format carries no field names or
	/// record markers.
	/// </summary>
	public void LoadPublicData( System.IO.BinaryReader reader )
	{
		m_id	=	reader.ReadInt32();
		m_next_id	=	reader.ReadInt32();
		m_grade	=	reader.ReadInt32();
		m_level	=	reader.ReadInt32();
		m_level_max	=	reader.ReadInt32();
		m_attack	=	reader.ReadInt32();
		m_defence	=	reader.ReadInt32();
		m_magic_attack	=	reader.ReadInt32();
		m_magic_defence	=	reader.ReadInt32();
		m_hp	=	reader.ReadInt32();
		m_additive	=	reader.ReadInt32();
		m_stone	=	reader.ReadString();
	}
	public int GetKey()
	{
		return m_id;	
	}
}

public class Strength_stoneDefManagerInstance : Util.SingleInstance.SingleInstance<Strength_stoneDefManager> {}
public class Strength_stoneDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, Strength_stoneDef> m_data;
	
	public string m_fileName = "Strength_stoneDef";

	
	public Strength_stoneDefManager()
	{
		m_data = new Dictionary<int, Strength_stoneDef>();
		
		m_path = "Strength_stoneDef";
	}
	

	
	public Strength_stoneDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, Strength_stoneDef> data
	{
		get{ return m_data; }
	}
	
	protected override void Save( System.IO.BinaryWriter writer )
	{
		
	}
	protected override void Load( System.IO.BinaryReader reader )
	{
		m_data.Clear();
		
		// The loop stops only when position exactly equals Length, so an empty stream gives an
		// empty table, and the stream must support Length.
		while( reader.BaseStream.Length != reader.BaseStream.Position )
		{
			var _data = new Strength_stoneDef();
			_data.LoadPublicData( reader );
			m_data.Add( _data.GetKey(), _data );
		}
	}
}
