/*
 * Loads condition records that carry only an id from a binary stream into a dictionary keyed by
 * that id, so each record contributes nothing beyond its key.
 */
using System.Collections.Generic;
using System.IO;

public class CommonconditionDef
{
    public int m_id;
    public void LoadPublicData(BinaryReader reader)
    {
        // A record is just four bytes, so a 12-byte stream produces three entries.
        m_id = reader.ReadInt32();
    }

    public int GetKey()
    {
        return m_id;
    }
}


[System.Serializable]
public class CommonconditionDefManagerInstance : Util.SingleInstance.SingleInstance<CommonconditionDefManager>
{
}
public class CommonconditionDefManager : Util.ResourceBinaryFile
{
    Dictionary<int, CommonconditionDef> m_data;
    public string m_fileName = "CommonconditionDef";
    public CommonconditionDefManager() : base()
    {
        m_data = new Dictionary<int, CommonconditionDef>();
        m_path = "CommonconditionDef";
    }

    public CommonconditionDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ?  m_data[id] : null;
    }

    public Dictionary<int, CommonconditionDef> data
    {
        get {  return m_data; }
    }
    protected override void Save(BinaryWriter writer)
    {
    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        // The loop ends only when position and length match exactly; a leftover of one to three
        // bytes makes the read throw.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            CommonconditionDef info = new CommonconditionDef();
            info.LoadPublicData(reader);
            m_data.Add(info.GetKey(), info);
        }
    }
}
