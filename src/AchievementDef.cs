/*
 * Loads a binary resource of AchievementDef records into a dictionary keyed by m_id and serves
 * lookups by that id. The manager's Load override creates one record per pass, and each record
 * reads its own fields in order.
 */
using System.Collections.Generic;
using System.IO;

public class AchievementDef
{
	public int m_id;
	public int m_filter;
	public string m_totalValue;
	public int m_boxID;
	public int m_name;
	public int m_condition;
	public AchievementDef()
	{
	}
	/// <summary>
	/// Reads six fields in a fixed order, five Int32 values and one length-prefixed string; this
	/// order must match the file exactly or every later field and record shifts.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_filter = reader.ReadInt32();
		m_totalValue = reader.ReadString();
		m_boxID = reader.ReadInt32();
		m_name = reader.ReadInt32();
		m_condition = reader.ReadInt32();
	}

	public int GetKey()
	{
		return m_id;
	}
}


public class AchievementDefManagerInstance:Util.SingleInstance.SingleInstance<AchievementDefManager>
{
}

public class AchievementDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, AchievementDef> m_data;
    public string m_fileName = "AchievementDef";

	public AchievementDefManager()
		:base()
	{
        m_data = new Dictionary<int, AchievementDef>();
        m_path = "AchievementDef";
	}

	public AchievementDef GetDataByID(int id)
	{
		// Returns null for an id that is not in the table.
		if (m_data.ContainsKey(id))
			return m_data[id];
		else
			return null;
	}

    public Dictionary<int, AchievementDef> data
    {
        get { return m_data; }
    }

	protected override void Save(BinaryWriter writer)
	{

	}

	protected override void Load(BinaryReader reader)
	{
		m_data.Clear();

		// Reads until the stream position reaches its length; a record cut short raises
		// EndOfStreamException, and a repeated id makes Dictionary.Add throw.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			AchievementDef order = new AchievementDef();
			order.LoadPublicData(reader);
			m_data.Add(order.GetKey(), order);
		}
	}
}
