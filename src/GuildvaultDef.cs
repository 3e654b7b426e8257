/*
 * Reads a table of 4-byte records, one integer per vault slot, into a dictionary keyed by that
 * integer, m_ignore. Load empties the dictionary and reads records until the stream position
 * equals its length.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;

public class GuildvaultDef
{
public int m_ignore; //仓库格id
  
public void LoadPublicData(System.IO.BinaryReader reader)
{
    m_ignore = reader.ReadInt32();  
}
    public int GetKey()
    {
        return m_ignore;
    }
}
public class GuildvaultDefManagerInstance : SingleInstance<GuildvaultDefManager>
{
}
public class GuildvaultDefManager : Util.ResourceBinaryFile
{
    private Dictionary<int, GuildvaultDef> m_data;
    public string m_fileName = "GuildvaultDef";
    
    public GuildvaultDefManager()
    {
        m_data = new Dictionary<int, GuildvaultDef>();
        m_path = this.m_fileName;
    }
    public GuildvaultDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, GuildvaultDef> data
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
        // An empty stream skips the loop and leaves the dictionary empty, so every GetDataByID
        // call then returns null.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            GuildvaultDef tmpData = new GuildvaultDef();
            tmpData.LoadPublicData(reader);
            m_data.Add(tmpData.GetKey(), tmpData);
        }
    }
}
