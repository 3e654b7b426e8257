/*
 * Loads TalkDef records from a binary resource and keys them by m_id, so TalkDefManager can hand
 * out a record per id, or null when the id is absent.
 */
using UnityEngine;
using System.Collections.Generic;

public class TalkDef
{
	
	public int	m_id;
	public string	m_content;
	public int	m_nextid;
	public int	m_showtype;
	public int	m_npcid;
	public int	m_talktime;	

	public TalkDef(){}

	
	/// <summary>
	/// The string m_content comes second, between m_id and four ints, so its length prefix decides
	/// where the next int begins.
	/// </summary>
	public void LoadPublicData( System.IO.BinaryReader reader )
	{
		m_id	=	reader.ReadInt32();
		m_content	=	reader.ReadString();
		m_nextid	=	reader.ReadInt32();
		m_showtype	=	reader.ReadInt32();
		m_npcid	=	reader.ReadInt32();
		m_talktime	=	reader.ReadInt32();
	}
	public int GetKey()
	{
		return m_id;	
	}
}

public class TalkDefManagerInstance : Util.SingleInstance.SingleInstance<TalkDefManager> {}
public class TalkDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, TalkDef> m_data;
	
	public string m_fileName = "TalkDef";

	
	public TalkDefManager()
	{
		m_data = new Dictionary<int, TalkDef>();
		
		m_path = "TalkDef";
	}
	

	
	public TalkDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, TalkDef> data
	{
		get{ return m_data; }
	}
	
	protected override void Save( System.IO.BinaryWriter writer )
	{
		
	}
	protected override void Load( System.IO.BinaryReader reader )
	{
		// Clearing first makes a repeated Load replace the table in place.
		m_data.Clear();
		
		while( reader.BaseStream.Length != reader.BaseStream.Position )
		{
			var _data = new TalkDef();
			_data.LoadPublicData( reader );
			m_data.Add( _data.GetKey(), _data );
		}
	}
}
