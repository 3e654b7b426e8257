/*
 * Reads collect definitions from a binary stream into a map keyed by id, with
 * CollectDefManager.Load creating one CollectDef per record and letting LoadPublicData consume its
 * fifteen fields before Add stores it. The loop stops only when the stream position equals its
 * length, so any leftover bytes are taken as the start of another record.
 */
using System.Collections.Generic;
using System.IO;

public class CollectDef
{
    public int m_id;
    public string m_des;
    public string m_name;
    public int m_type;
    public string m_icon_name;
    public int m_duration;
    public int m_monsterID;
    public string m_meshName;
    public int m_descId;
    public int m_mapID;
    public string m_reward;
    public int m_collectLevel;
    public string m_consume_power;
    public int m_exp;
    public int m_boxid;
    /// <summary>
    /// Ints and strings alternate irregularly here, so adding a column means inserting its read at
    /// the matching spot in the stream layout.
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_des = reader.ReadString();
        m_name = reader.ReadString();
        m_type = reader.ReadInt32();
        m_icon_name = reader.ReadString();
        m_duration = reader.ReadInt32();
        m_monsterID = reader.ReadInt32();
        m_meshName = reader.ReadString();
        m_descId = reader.ReadInt32();
        m_mapID = reader.ReadInt32();
        m_reward = reader.ReadString();
        m_collectLevel = reader.ReadInt32();
        m_consume_power = reader.ReadString();
        m_exp = reader.ReadInt32();
        m_boxid = reader.ReadInt32();
    }

    public int GetKey()
    {
        return m_id;
    }
}


[System.Serializable]
public class CollectDefManagerInstance : Util.SingleInstance.SingleInstance<CollectDefManager>
{
}
public class CollectDefManager : Util.ResourceBinaryFile
{
    Dictionary<int, CollectDef> m_data;
    public string m_fileName = "CollectDef";
    public CollectDefManager() : base()
    {
        m_data = new Dictionary<int, CollectDef>();
        m_path = "CollectDef";
    }

    public CollectDef GetDataByID(int id)
    {
        // Null marks an id absent from the last load.
        return m_data.ContainsKey(id) ?  m_data[id] : null;
    }

    public Dictionary<int, CollectDef> data
    {
        get {  return m_data; }
    }
    protected override void Save(BinaryWriter writer)
    {
    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        // Two records sharing an id make Add throw ArgumentException and abandon the rest of the
        // load.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            CollectDef info = new CollectDef();
            info.LoadPublicData(reader);
            m_data.Add(info.GetKey(), info);
        }
    }
}
