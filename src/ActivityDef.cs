/*
 * Loads a binary resource of ActivityDef records into a dictionary keyed by m_id and answers
 * lookups by that id. The manager's Load override clears the table, then repeatedly creates a
 * record and lets it read its fields from the shared BinaryReader until the stream ends.
 * GetDataByID returns null for unknown ids, while the data property hands out the dictionary
 * itself.
 */
using System.Collections.Generic;
using System.IO;

public class ActivityDef
{
	public int m_id;
	public string m_name;
	public string m_icon;
	public int m_quality;
	public int m_filter;
	public int m_corner;
	public int m_q_sub_type;
	public string m_open_type;
	public int m_level;
	public string m_limit_time;
	public int m_number;
	public string m_tili;
	public string m_anima_value;
	public string m_point_award;
	public int m_item_award;
	public string m_des_status;
	public string m_startToEnd;
	public string m_des_time;
	public int m_detail_describe;
	public string m_reward;
	public int m_team_target;
	public string m_function;
	public ActivityDef()
	{
	}
	/// <summary>
	/// Reads twenty-two fields in declaration order, ten Int32 values and twelve length-prefixed
	/// strings; each read advances the shared reader, so the order here is the file layout and any
	/// mismatch shifts every later field and record.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_name = reader.ReadString();
		m_icon = reader.ReadString();
		m_quality = reader.ReadInt32();
		m_filter = reader.ReadInt32();
		m_corner = reader.ReadInt32();
		m_q_sub_type = reader.ReadInt32();
		m_open_type = reader.ReadString();
		m_level = reader.ReadInt32();
		m_limit_time = reader.ReadString();
		m_number = reader.ReadInt32();
		m_tili = reader.ReadString();
		m_anima_value = reader.ReadString();
		m_point_award = reader.ReadString();
		m_item_award = reader.ReadInt32();
		m_des_status = reader.ReadString();
		m_startToEnd = reader.ReadString();
		m_des_time = reader.ReadString();
		m_detail_describe = reader.ReadInt32();
		m_reward = reader.ReadString();
		m_team_target = reader.ReadInt32();
		m_function = reader.ReadString();
	}

	public int GetKey()
	{
		return m_id;
	}
}


public class ActivityDefManagerInstance:Util.SingleInstance.SingleInstance<ActivityDefManager>
{
}

public class ActivityDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, ActivityDef> m_data;
    public string m_fileName = "ActivityDef";

	public ActivityDefManager()
		:base()
	{
        m_data = new Dictionary<int, ActivityDef>();
        m_path = "ActivityDef";
	}

	public ActivityDef GetDataByID(int id)
	{
		if (m_data.ContainsKey(id))
			return m_data[id];
		else
			return null;
	}

    public Dictionary<int, ActivityDef> data
    {
        get { return m_data; }
    }

	protected override void Save(BinaryWriter writer)
	{

	}

	protected override void Load(BinaryReader reader)
	{
		// Clearing first means a reload replaces the table instead of merging, and avoids
		// duplicate-key errors from the previous load.
		m_data.Clear();

		// A record cut short by the end of the stream throws EndOfStreamException; two records
		// with the same id make Dictionary.Add throw.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			ActivityDef order = new ActivityDef();
			order.LoadPublicData(reader);
			m_data.Add(order.GetKey(), order);
		}
	}
}
