/*
 * Loads site records, each an int id followed by a length-prefixed name string, into a dictionary
 * keyed by id. The manager's Load walks the stream record by record through LoadPublicData, and
 * GetDataByID returns null for ids the table lacks.
 */
using System.IO;
using System.Collections.Generic;
using Util.SingleInstance;

public class GuildChallengeSiteDef
{
public int m_id; //ID 
public string m_name; //国家名 
  
public void LoadPublicData(System.IO.BinaryReader reader)
{
    m_id = reader.ReadInt32();  
    // ReadString expects the length prefix that BinaryWriter.Write(string) produces, so the bytes
    // must come in exactly this id-then-name order.
    m_name = reader.ReadString();  
}
    public int GetKey()
    {
        return m_id;
    }
}
public class GuildChallengeSiteDefManagerInstance : SingleInstance<GuildChallengeSiteDefManager>
{
}
public class GuildChallengeSiteDefManager : Util.ResourceBinaryFile
{
    private Dictionary<int, GuildChallengeSiteDef> m_data; 
    public string m_fileName = "GuildChallengeSiteDef";
    public GuildChallengeSiteDefManager()
    {
        m_data = new Dictionary<int, GuildChallengeSiteDef>();
        m_path = this.m_fileName;
    }
    public GuildChallengeSiteDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, GuildChallengeSiteDef> data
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
            GuildChallengeSiteDef tmpData = new GuildChallengeSiteDef();
            tmpData.LoadPublicData(reader);
            // Add throws ArgumentException if two rows share an id, and the rows read before that
            // point stay in the dictionary.
            m_data.Add(tmpData.GetKey(), tmpData);
        }
    }
}
