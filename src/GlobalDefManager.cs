/*
 * Loads GlobalDef records from a binary stream into a dictionary and exposes the record with id 1
 * through the cached GlobalData property.
 */
using System.Collections.Generic;
using System.IO;

public class GlobalDefManager : Util.ResourceBinaryFile
{
    GlobalDef m_globalData;
    Dictionary<int, GlobalDef> m_data;
    public string m_fileName = "GlobalDef";
    public GlobalDefManager() : base()
    {
        m_data = new Dictionary<int, GlobalDef>();
        m_path = "GlobalDef";
    }
    public GlobalDef GlobalData
    {
        get
        {
            // Cached on first use; if read before Load, null is returned and the lookup is retried
            // next time, and after a reload the earlier cached record is kept.
            if (m_globalData == null)
            {
                m_globalData = GetDataByID(1);
            }
            return m_globalData;
        }
    }
    public GlobalDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ?  m_data[id] : null;
    }

    public Dictionary<int, GlobalDef> data
    {
        get {  return m_data; }
    }
    protected override void Save(BinaryWriter writer)
    {
    }
    protected override void Load(BinaryReader reader)
    {
        // Clearing here does not reset the GlobalData cache.
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            GlobalDef info = new GlobalDef();
            info.LoadPublicData(reader);
            m_data.Add(info.GetKey(), info);
        }
    }
}
