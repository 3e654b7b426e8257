/*
 * Reads Tianmo_rank_awardDef rows, each three ints and an award string, from a binary resource
 * into a dictionary keyed by m_id. Tianmo_rank_awardDefManager serves lookups from it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tianmo_rank_awardDef
{
	
	public int	m_id;
	public int	m_rank_start;
	public int	m_rank_end;
	public string	m_award;	

	public Tianmo_rank_awardDef(){}

	
	/// <summary>
	/// m_rank_start and m_rank_end are read as raw ints. Nothing here checks that start is not
	/// above end, or that ranges do not overlap.
	/// </summary>
	public void LoadPublicData( System.IO.BinaryReader reader )
	{
		m_id	=	reader.ReadInt32();
		m_rank_start	=	reader.ReadInt32();
		m_rank_end	=	reader.ReadInt32();
		m_award	=	reader.ReadString();
	}
	public int GetKey()
	{
		return m_id;	
	}
}

public class Tianmo_rank_awardDefManagerInstance : Util.SingleInstance.SingleInstance<Tianmo_rank_awardDefManager> {}
public class Tianmo_rank_awardDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, Tianmo_rank_awardDef> m_data;
	
	public string m_fileName = "Tianmo_rank_awardDef";

	
	public Tianmo_rank_awardDefManager()
	{
		m_data = new Dictionary<int, Tianmo_rank_awardDef>();
		
		m_path = "Tianmo_rank_awardDef";
	}
	

	
	public Tianmo_rank_awardDef GetDataByID(int id)
	{
		// Lookup is by row id only, not by rank, and returns null when the id is missing.
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, Tianmo_rank_awardDef> data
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
			var _data = new Tianmo_rank_awardDef();
			_data.LoadPublicData( reader );
			m_data.Add( _data.GetKey(), _data );
		}
	}
}
