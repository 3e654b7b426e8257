/*
 * Fills a dictionary of GuildbossDef records keyed by GetKey, reading them back to back from the
 * stream handed to Load until its position reaches its length.
 */
using System.Collections.Generic;
using System.IO;

public class GuildbossDefManager : Util.ResourceBinaryFile
{
    private Dictionary<int, GuildbossDef> m_data;
    public string m_fileName = "GuildbossDef";
    public GuildbossDefManager()
    {
        m_data = new Dictionary<int, GuildbossDef>();
        m_path = this.m_fileName;
    }
    public GuildbossDef GetDataByID(int id)
    {
        // Returns null for an unknown id instead of throwing, so callers have to check for null.
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, GuildbossDef> data
    {
        get
        {
            return m_data;
        }
    }
    protected override void Save(BinaryWriter writer)
    {

    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            GuildbossDef tmpData = new GuildbossDef();
            tmpData.LoadPublicData(reader);
            m_data.Add(tmpData.GetKey(), tmpData);
        }
    }
}
