/*
 * Loads a binary resource of AchievetitleDef records into a dictionary keyed by m_id and answers
 * lookups by that id, returning null for unknown ids. Each record reads its own fields from the
 * shared reader, and the manager's Load override keeps creating records until the stream is used
 * up.
 */
using System.Collections.Generic;
using System.IO;

public class AchievetitleDef
{
	public int m_id;
	public int m_tabName;
	public string m_totalValue;
	public int m_days;
	public string m_property_des;
	public string m_attribute_percent;
	public int m_name;
	public int m_ignore;
	public int m_desc;
	public int m_ignore1;
	public string m_color_rgb;
	public AchievetitleDef()
	{
	}
	/// <summary>
	/// Reads eleven fields in a fixed order, seven Int32 values and four length-prefixed strings,
	/// interleaved as declared; a change to this order shifts every later field and record.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_tabName = reader.ReadInt32();
		m_totalValue = reader.ReadString();
		m_days = reader.ReadInt32();
		m_property_des = reader.ReadString();
		m_attribute_percent = reader.ReadString();
		m_name = reader.ReadInt32();
		m_ignore = reader.ReadInt32();
		m_desc = reader.ReadInt32();
		m_ignore1 = reader.ReadInt32();
		m_color_rgb = reader.ReadString();
	}

	public int GetKey()
	{
		return m_id;
	}
}


public class AchievetitleDefManagerInstance:Util.SingleInstance.SingleInstance<AchievetitleDefManager>
{
}

public class AchievetitleDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, AchievetitleDef> m_data;
    public string m_fileName = "AchievetitleDef";

	public AchievetitleDefManager()
		:base()
	{
        m_data = new Dictionary<int, AchievetitleDef>();
        m_path = "AchievetitleDef";
	}

	public AchievetitleDef GetDataByID(int id)
	{
		if (m_data.ContainsKey(id))
			return m_data[id];
		else
			return null;
	}

    public Dictionary<int, AchievetitleDef> data
    {
        // Returns the live dictionary itself, so changes made through it affect GetDataByID.
        get { return m_data; }
    }

	protected override void Save(BinaryWriter writer)
	{

	}

	protected override void Load(BinaryReader reader)
	{
		m_data.Clear();

		// Stops when position equals length; a truncated record throws EndOfStreamException and a
		// repeated id throws from Dictionary.Add.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			AchievetitleDef order = new AchievetitleDef();
			order.LoadPublicData(reader);
			m_data.Add(order.GetKey(), order);
		}
	}
}
