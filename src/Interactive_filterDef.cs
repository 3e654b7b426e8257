/*
 * Loads interaction filter rows, each an id, a filter list string and two integer flags, into a
 * dictionary keyed by id. The manager's Load resets the dictionary and reads rows until the stream
 * ends, and the data property hands out that same dictionary.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;

public class Interactive_filterDef
{
public int m_id; //主键 
public string m_filterList; //过滤交互项列表 
public int m_isShowInPanel; //列表中添加额外按钮 
public int m_pointType;
  
public void LoadPublicData(System.IO.BinaryReader reader)
{
    m_id = reader.ReadInt32();  
    m_filterList = reader.ReadString();  
    m_isShowInPanel = reader.ReadInt32();  
    // Each row ends with two 4-byte ints, so exactly 8 more bytes are consumed after the filter
    // string.
    m_pointType = reader.ReadInt32();  
}
    public int GetKey()
    {
        return m_id;
    }
}
public class Interactive_filterDefManagerInstance : SingleInstance<Interactive_filterDefManager>
{
}
public class Interactive_filterDefManager : Util.ResourceBinaryFile
{
    private Dictionary<int, Interactive_filterDef> m_data; 
    public string m_fileName = "Interactive_filterDef";
    public Interactive_filterDefManager()
    {
        m_data = new Dictionary<int, Interactive_filterDef>();
        m_path = this.m_fileName;
    }
    public Interactive_filterDef GetDataByID(int id)
    {
        // An id missing from the table yields null rather than a KeyNotFoundException.
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, Interactive_filterDef> data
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
            Interactive_filterDef tmpData = new Interactive_filterDef();
            tmpData.LoadPublicData(reader);
            m_data.Add(tmpData.GetKey(), tmpData);
        }
    }
}
