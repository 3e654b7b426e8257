/*
 * Loads head border rows, each an int id followed by name, icon and description strings, and
 * indexes them by id in the manager's dictionary. Load clears that dictionary before reading, so
 * it rebuilds it from scratch each time it runs.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;

public class HeadborderDef
{
public int m_id; //id 
public string m_name; //头像名称
public string m_icon; //头像狂小图标
public string m_desc; //头像框描述
  
public void LoadPublicData(System.IO.BinaryReader reader)
{
    m_id = reader.ReadInt32();  
    // The three strings are length-prefixed, so rows vary in size, and the loop can find row
    // boundaries only by reading every field in order.
    m_name = reader.ReadString();  
    m_icon = reader.ReadString();  
    m_desc = reader.ReadString();  
}
    public int GetKey()
    {
        return m_id;
    }
}
public class HeadborderDefManagerInstance : SingleInstance<HeadborderDefManager>
{
}
public class HeadborderDefManager : Util.ResourceBinaryFile
{
    private Dictionary<int, HeadborderDef> m_data;
    public string m_fileName = "HeadborderDef";
    
    public HeadborderDefManager()
    {
        m_data = new Dictionary<int, HeadborderDef>();
        m_path = this.m_fileName;
    }
    public HeadborderDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, HeadborderDef> data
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
            HeadborderDef tmpData = new HeadborderDef();
            tmpData.LoadPublicData(reader);
            m_data.Add(tmpData.GetKey(), tmpData);
        }
    }
}
