/*
 * Reads a binary table whose records each hold one 32-bit challenge id, and indexes them by that
 * id. Load clears the dictionary, then calls LoadPublicData once per record until the stream ends;
 * lookups go through GetDataByID or the data property.
 */
using System.IO;
using System.Collections.Generic;
using Util.SingleInstance;

public class GuildChallengeDef
{
public int m_id; //挑战编号 
  
public void LoadPublicData(System.IO.BinaryReader reader)
{
    m_id = reader.ReadInt32();  
}
    public int GetKey()
    {
        return m_id;
    }
}
public class GuildChallengeDefManagerInstance : SingleInstance<GuildChallengeDefManager>
{
}
public class GuildChallengeDefManager : Util.ResourceBinaryFile
{
    private Dictionary<int, GuildChallengeDef> m_data; 
    public string m_fileName = "GuildChallengeDef";
    public GuildChallengeDefManager()
    {
        m_data = new Dictionary<int, GuildChallengeDef>();
        m_path = this.m_fileName;
    }
    public GuildChallengeDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, GuildChallengeDef> data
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
        // Each record is exactly 4 bytes, so a 12-byte stream yields three entries, while a
        // 10-byte stream throws EndOfStreamException on the third read.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            GuildChallengeDef tmpData = new GuildChallengeDef();
            tmpData.LoadPublicData(reader);
            m_data.Add(tmpData.GetKey(), tmpData);
        }
    }
}
