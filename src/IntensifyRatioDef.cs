/*
 * Loads rows that pair an equipment position and a job with an attribute string, keyed by id. Load
 * reads them one after another until the stream position equals its length, calling LoadPublicData
 * for each.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;

public class IntensifyRatioDef
{
public int m_id; //主键
public int m_position; //装备位置
public int m_job; //职业 
public string m_attribute; //属性系数
  
public void LoadPublicData(System.IO.BinaryReader reader)
{
    m_id = reader.ReadInt32();  
    m_position = reader.ReadInt32();  
    m_job = reader.ReadInt32();  
    // The attribute string is stored as read; this loader does no parsing.
    m_attribute = reader.ReadString();  
}
    public int GetKey()
    {
        return m_id;
    }
}
public class IntensifyRatioDefManagerInstance : SingleInstance<IntensifyRatioDefManager>
{
}
public class IntensifyRatioDefManager : Util.ResourceBinaryFile
{
    private Dictionary<int, IntensifyRatioDef> m_data;
    public string m_fileName = "IntensifyRatioDef";
    public IntensifyRatioDefManager()
    {
        m_data = new Dictionary<int, IntensifyRatioDef>();
        m_path = this.m_fileName;
    }
    public IntensifyRatioDef GetDataByID(int id)
    {
        // Looks up by id only, so finding a row by position and job means scanning the values of
        // the data property.
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, IntensifyRatioDef> data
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
            IntensifyRatioDef tmpData = new IntensifyRatioDef();
            tmpData.LoadPublicData(reader);
            m_data.Add(tmpData.GetKey(), tmpData);
        }
    }
}
