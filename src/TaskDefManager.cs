/*
 * Reads TaskDef records from a binary resource until the stream ends and indexes them by m_id.
 * TaskDefManager holds the dictionary, which only Load refills. It exposes the records through
 * GetDataByID, which returns null for absent ids, and through the live data property.
 */
using UnityEngine;
using System.Collections.Generic;

public class TaskDef
{
	
	public int	m_id;
	public int	m_nextID;
	public int	m_name;
	public int	m_taskDesSummary;
	public int	m_taskDes;
	public int	m_type;
	public int	m_subType;
	public string	m_conditions;
	public int	m_targetmapId;
	public int	m_isAllowUsedFly;
	public int	m_isAutoCompleted;
	public string	m_conditionsTarget;
	public int	m_receivedtalkID;
	public int	m_completetalkid;
	public int	m_receivenpc;
	public int	m_completenpc;
	public int	m_level;
	public int	m_exp;
	public string	m_reward;
	public string	m_rewardRandom;
	public int	m_qualitys;
	public int	m_run_num;
	public string	m_costGold;	

	public TaskDef(){}

	
	/// <summary>
	/// Twenty-three reads happen in a fixed order: seven ints, a string, three ints, a string, six
	/// ints, two strings, two ints and a final string. Every read must stay in this order, or all
	/// later fields and records shift.
	/// </summary>
	public void LoadPublicData( System.IO.BinaryReader reader )
	{
		// One record with all five strings empty takes 18 ints × 4 bytes plus 5 one-byte length
		// prefixes, which is 77 bytes.
		m_id	=	reader.ReadInt32();
		m_nextID	=	reader.ReadInt32();
		m_name	=	reader.ReadInt32();
		m_taskDesSummary	=	reader.ReadInt32();
		m_taskDes	=	reader.ReadInt32();
		m_type	=	reader.ReadInt32();
		m_subType	=	reader.ReadInt32();
		m_conditions	=	reader.ReadString();
		m_targetmapId	=	reader.ReadInt32();
		m_isAllowUsedFly	=	reader.ReadInt32();
		m_isAutoCompleted	=	reader.ReadInt32();
		m_conditionsTarget	=	reader.ReadString();
		m_receivedtalkID	=	reader.ReadInt32();
		m_completetalkid	=	reader.ReadInt32();
		m_receivenpc	=	reader.ReadInt32();
		m_completenpc	=	reader.ReadInt32();
		m_level	=	reader.ReadInt32();
		m_exp	=	reader.ReadInt32();
		m_reward	=	reader.ReadString();
		m_rewardRandom	=	reader.ReadString();
		m_qualitys	=	reader.ReadInt32();
		m_run_num	=	reader.ReadInt32();
		m_costGold	=	reader.ReadString();
	}
	public int GetKey()
	{
		return m_id;	
	}
}

public class TaskDefManagerInstance : Util.SingleInstance.SingleInstance<TaskDefManager> {}
public class TaskDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, TaskDef> m_data;
	
	public string m_fileName = "TaskDef";

	
	public TaskDefManager()
	{
		m_data = new Dictionary<int, TaskDef>();
		
		m_path = "TaskDef";
	}
	

	
	public TaskDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, TaskDef> data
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
			var _data = new TaskDef();
			_data.LoadPublicData( reader );
			// A duplicate m_id throws here and stops the load partway.
			m_data.Add( _data.GetKey(), _data );
		}
	}
}
