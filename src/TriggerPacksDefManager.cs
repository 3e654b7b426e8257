/*
 * Reads TriggerPacksDef records from a binary resource until the stream ends and keys them by
 * m_id. TriggerPacksDefManager returns one record per id, or null.
 */
using UnityEngine;
using System.Collections.Generic;

public class TriggerPacksDef
{
	
	public int	m_id;
	public string	m_total_count;
	public int	m_type;
	public string	m_award;
	public int	m_recharge;
	public string	m_des;
	public string	m_hint;
	public string	m_title;
	public string	m_titleicon;
	public string	m_topres;	

	public TriggerPacksDef(){}

	
	/// <summary>
	/// Three ints (m_id, m_type, m_recharge) are interleaved with seven length-prefixed strings.
	/// With every string empty, a record is 12 + 7 = 19 bytes.
	/// </summary>
	public void LoadPublicData( System.IO.BinaryReader reader )
	{
		m_id	=	reader.ReadInt32();
		m_total_count	=	reader.ReadString();
		m_type	=	reader.ReadInt32();
		m_award	=	reader.ReadString();
		m_recharge	=	reader.ReadInt32();
		m_des	=	reader.ReadString();
		m_hint	=	reader.ReadString();
		m_title	=	reader.ReadString();
		m_titleicon	=	reader.ReadString();
		m_topres	=	reader.ReadString();
	}
	public int GetKey()
	{
		return m_id;	
	}
}

public class TriggerPacksDefManagerInstance : Util.SingleInstance.SingleInstance<TriggerPacksDefManager> {}
public class TriggerPacksDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, TriggerPacksDef> m_data;
	
	public string m_fileName = "TriggerPacksDef";

	
	public TriggerPacksDefManager()
	{
		m_data = new Dictionary<int, TriggerPacksDef>();
		
		m_path = "TriggerPacksDef";
	}
	

	
	public TriggerPacksDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, TriggerPacksDef> data
	{
		// Returns the same dictionary that Load refills, so cached references see a reload.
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
			var _data = new TriggerPacksDef();
			_data.LoadPublicData( reader );
			// A repeated m_id makes Add throw ArgumentException, and the records added before it
			// are kept.
			m_data.Add( _data.GetKey(), _data );
		}
	}
}
