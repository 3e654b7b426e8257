/*
 * Holds VIP definition records read from a binary resource, along with a manager that loads them
 * into a dictionary keyed by id. Load clears the dictionary, then reads records back to back until
 * the stream ends. Each record's fields must be stored in the exact order LoadPublicData reads
 * them, because nothing separates one record from the next. Callers look records up through
 * GetDataByID or the data property.
 */
using System.IO;
using System.Collections.Generic;
using Util;
using Util.SingleInstance;

public class VipDef
{
    public int m_id;
    public string m_name;
    public int m_recharge;
    public int m_vipType;
    public int m_day;
    public int m_rmb;
    public int m_first_yuanbao;
    public int m_everyday_yuanbao;
    public int m_vipBoxid_First;
    public int m_vipBoxId;
    public int m_vipBoxid_EveryDay;

    public VipDef()
    {
    }
    
    /// <summary>
    /// Strings use BinaryReader's length-prefixed format, so a record's size depends on the length
    /// of m_name.
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_name = reader.ReadString();
        m_recharge = reader.ReadInt32();
        m_vipType = reader.ReadInt32();
        m_day = reader.ReadInt32();
        m_rmb = reader.ReadInt32();
        m_first_yuanbao = reader.ReadInt32();
        m_everyday_yuanbao = reader.ReadInt32();
		m_vipBoxid_First = reader.ReadInt32();
        m_vipBoxId = reader.ReadInt32();
        m_vipBoxid_EveryDay = reader.ReadInt32();
    }

    public int GetKey()
    {
        return m_id;
    }
}
public class VipDefManagerInstance : SingleInstance<VipDefManager>
{
}

public class VipDefManager : ResourceBinaryFile
{
	private Dictionary<int, VipDef> m_data;
	public string m_fileName = "VipDef";

	public VipDefManager()
	{
		m_data = new Dictionary<int, VipDef>();
		m_path = "VipDef";
	}

	public VipDef GetDataByID(int id)
	{
	    // Returns null for an unknown id instead of throwing, so callers must check the result.
	    return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, VipDef> data
	{
	    get { return m_data; }
	}

	override protected void Save(BinaryWriter writer)
	{
	}

    override protected void Load(BinaryReader reader)
	{
	    // Clearing first means a second Load replaces the earlier records rather than merging with
	    // them.
	    m_data.Clear();
	    // A stream that ends partway through a record makes ReadInt32 or ReadString throw
	    // EndOfStreamException.
	    while(reader.BaseStream.Length != reader.BaseStream.Position)
	    {
            VipDef temp = new VipDef();
			temp.LoadPublicData(reader);
            // Dictionary.Add throws ArgumentException when two records share an id.
            m_data.Add(temp.GetKey(), temp);
	    } 
	}
}
