/*
 * Reads buff definitions from a binary table into a map keyed by id, where BuffDefManager.Load
 * calls BuffDef.LoadPublicData once per record until the stream position equals its length.
 * Callers look up a single buff with GetDataByID, which yields null for absent ids, or walk the
 * whole map through data.
 */
using System.Collections.Generic;
using System.IO;

public class BuffDef
{
    public int m_id;
    public string m_name;
    public string m_des;
    public string m_icon;
    public int m_type;
    public int m_isShow;
    public int m_time;
    public string m_effect;
    public string m_effect_bone;
    public string m_ability;
    public int m_person_state;
    /// <summary>
    /// One record is the int id, three strings, three ints, three strings and a final int, read in
    /// that order.
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_name = reader.ReadString();
        m_des = reader.ReadString();
        m_icon = reader.ReadString();
        m_type = reader.ReadInt32();
        m_isShow = reader.ReadInt32();
        m_time = reader.ReadInt32();
        m_effect = reader.ReadString();
        m_effect_bone = reader.ReadString();
        m_ability = reader.ReadString();
        m_person_state = reader.ReadInt32();
    }

    public int GetKey()
    {
        return m_id;
    }
}


[System.Serializable]
public class BuffDefManagerInstance : Util.SingleInstance.SingleInstance<BuffDefManager>
{
}
public class BuffDefManager : Util.ResourceBinaryFile
{
    Dictionary<int, BuffDef> m_data;
    public string m_fileName = "BuffDef";
    public BuffDefManager() : base()
    {
        m_data = new Dictionary<int, BuffDef>();
        m_path = "BuffDef";
    }

    public BuffDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ?  m_data[id] : null;
    }

    public Dictionary<int, BuffDef> data
    {
        // Hands out the live dictionary, so edits by callers change what later lookups see.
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
            BuffDef info = new BuffDef();
            info.LoadPublicData(reader);
            m_data.Add(info.GetKey(), info);
        }
    }
}
