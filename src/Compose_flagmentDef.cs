/*
 * Loads compose rows, each an id, a string and an int, from a binary stream into a map keyed by
 * id; the manager's Load reads rows back to back until the stream is used up, and GetDataByID
 * fetches one by id.
 */
using System.Collections.Generic;
using System.IO;

public class Compose_flagmentDef
{
    public int m_id;
    public string m_silver;
    public int m_num;
    /// <summary>
    /// Record length varies with the string, whose length prefix tells BinaryReader how many bytes
    /// follow, so rows cannot be located by a fixed offset.
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_silver = reader.ReadString();
        m_num = reader.ReadInt32();
    }

    public int GetKey()
    {
        return m_id;
    }
}


[System.Serializable]
public class Compose_flagmentDefManagerInstance : Util.SingleInstance.SingleInstance<Compose_flagmentDefManager>
{
}
public class Compose_flagmentDefManager : Util.ResourceBinaryFile
{
    Dictionary<int, Compose_flagmentDef> m_data;
    public string m_fileName = "Compose_flagmentDef";
    public Compose_flagmentDefManager() : base()
    {
        m_data = new Dictionary<int, Compose_flagmentDef>();
        m_path = "Compose_flagmentDef";
    }

    public Compose_flagmentDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ?  m_data[id] : null;
    }

    public Dictionary<int, Compose_flagmentDef> data
    {
        get {  return m_data; }
    }
    protected override void Save(BinaryWriter writer)
    {
    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Compose_flagmentDef info = new Compose_flagmentDef();
            info.LoadPublicData(reader);
            m_data.Add(info.GetKey(), info);
        }
    }
}
