/*
 * Loads box records from a binary stream into a dictionary keyed by id, each record read field by
 * field in BoxDef.LoadPublicData and added by BoxDefManager.Load until no bytes remain.
 */
using System.Collections.Generic;
using System.IO;

public class BoxDef
{
    public int m_id;
    public string m_iconName;
    public string m_reward;
    public string m_goods_random_job;
    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_iconName = reader.ReadString();
        m_reward = reader.ReadString();
        m_goods_random_job = reader.ReadString();
    }

    public int GetKey()
    {
        return m_id;
    }
}


[System.Serializable]
public class BoxDefManagerInstance : Util.SingleInstance.SingleInstance<BoxDefManager>
{
}
public class BoxDefManager : Util.ResourceBinaryFile
{
    Dictionary<int, BoxDef> m_data;
    public string m_fileName = "BoxDef";
    public BoxDefManager() : base()
    {
        m_data = new Dictionary<int, BoxDef>();
        m_path = "BoxDef";
    }

    public BoxDef GetDataByID(int id)
    {
        // Returns null, not an exception, when the id was not loaded.
        return m_data.ContainsKey(id) ?  m_data[id] : null;
    }

    public Dictionary<int, BoxDef> data
    {
        get {  return m_data; }
    }
    protected override void Save(BinaryWriter writer)
    {
    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        // A truncated final record makes the reader throw instead of ending the loop, and a
        // repeated id makes Add throw.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            BoxDef info = new BoxDef();
            info.LoadPublicData(reader);
            m_data.Add(info.GetKey(), info);
        }
    }

}
