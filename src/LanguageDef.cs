/*
 * Loads a table of id-and-text pairs into a dictionary keyed by id, reading each pair with
 * LoadPublicData until the stream ends.
 */
using System.IO;
using System.Collections.Generic;
using Util.SingleInstance;

public class LanguageDef
{
public int m_id; //ID 
public string m_chinese; //中文 
  
public void LoadPublicData(System.IO.BinaryReader reader)
{
    m_id = reader.ReadInt32();  
    // ReadString decodes with the reader's encoding, so the text must have been written with the
    // same encoding the reader is built with.
    m_chinese = reader.ReadString();  
}
    public int GetKey()
    {
        return m_id;
    }
}
public class LanguageDefManagerInstance : SingleInstance<LanguageDefManager>
{
}
public class LanguageDefManager : Util.ResourceBinaryFile
{
    private Dictionary<int, LanguageDef> m_data; 
    public string m_fileName = "LanguageDef";
    public LanguageDefManager()
    {
        m_data = new Dictionary<int, LanguageDef>();
        m_path = this.m_fileName;
    }
    public LanguageDef GetDataByID(int id)
    {
        // For an unknown id, callers get null rather than an exception.
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, LanguageDef> data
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
            LanguageDef tmpData = new LanguageDef();
            tmpData.LoadPublicData(reader);
            m_data.Add(tmpData.GetKey(), tmpData);
        }
    }
}
