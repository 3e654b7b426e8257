/*
 * Defines one boundary record read from binary and a manager that loads every record of a stream
 * into a map keyed by m_id. Load calls LoadPublicData repeatedly until the stream position reaches
 * its length, so the stream must hold whole records back to back with no header. Lookups through
 * GetDataByID return null for an unknown id.
 */
using System.Collections.Generic;
using System.IO;

public class BoundaryDef
{
    public int m_id;
    public int m_level;
    public string m_name;
    public string m_condition;
    public string m_attr;
    public string m_reward;
    public string m_rewardBuy;
    public string m_rewardBuyCosts;
    public int m_instance_id;
    public string m_iconName;
    public string m_buffName;
    public string m_desc;
    /// <summary>
    /// Fields must be read in this exact order, ints as four bytes and strings as length-prefixed
    /// BinaryReader strings; reordering a read shifts every later field.
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_level = reader.ReadInt32();
        m_name = reader.ReadString();
        m_condition = reader.ReadString();
        m_attr = reader.ReadString();
        m_reward = reader.ReadString();
        m_rewardBuy = reader.ReadString();
        m_rewardBuyCosts = reader.ReadString();
        m_instance_id = reader.ReadInt32();
        m_iconName = reader.ReadString();
        m_buffName = reader.ReadString();
        m_desc = reader.ReadString();
    }

    public int GetKey()
    {
        return m_id;
    }
}


[System.Serializable]
public class BoundaryDefManagerInstance : Util.SingleInstance.SingleInstance<BoundaryDefManager>
{
}
public class BoundaryDefManager : Util.ResourceBinaryFile
{
    Dictionary<int, BoundaryDef> m_data;
    public string m_fileName = "BoundaryDef";
    public BoundaryDefManager() : base()
    {
        m_data = new Dictionary<int, BoundaryDef>();
        m_path = "BoundaryDef";
    }

    public BoundaryDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ?  m_data[id] : null;
    }

    public Dictionary<int, BoundaryDef> data
    {
        get {  return m_data; }
    }
    protected override void Save(BinaryWriter writer)
    {
    }
    protected override void Load(BinaryReader reader)
    {
        // Clearing first lets a repeated Load replace the map rather than merge into it.
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            BoundaryDef info = new BoundaryDef();
            info.LoadPublicData(reader);
            m_data.Add(info.GetKey(), info);
        }
    }
}
