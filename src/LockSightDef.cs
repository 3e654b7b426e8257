/*
 * Loads lock-sight condition rows keyed by id, each with a name string and two integers for
 * condition type and value. Load clears and then refills the dictionary from the stream, so
 * calling it a second time replaces the rows rather than merging them.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;

public class LockSightDef
{
public int m_id; //主键 
public string m_name; //锁视条件 
public int m_type; //锁视条件内容类型 
public int m_value; //锁视条件的具体值 
  
public void LoadPublicData(System.IO.BinaryReader reader)
{
    m_id = reader.ReadInt32();  
    m_name = reader.ReadString();  
    m_type = reader.ReadInt32();  
    // Each row is 12 bytes of ints plus the name's length prefix and bytes, so row size varies
    // with the name.
    m_value = reader.ReadInt32();  
}
    public int GetKey()
    {
        return m_id;
    }
}
public class LockSightDefManagerInstance : SingleInstance<LockSightDefManager>
{
}
public class LockSightDefManager : Util.ResourceBinaryFile
{
    private Dictionary<int, LockSightDef> m_data; 
    public string m_fileName = "LockSightDef";
    public LockSightDefManager()
    {
        m_data = new Dictionary<int, LockSightDef>();
        m_path = this.m_fileName;
    }
    public LockSightDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, LockSightDef> data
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
            LockSightDef tmpData = new LockSightDef();
            tmpData.LoadPublicData(reader);
            m_data.Add(tmpData.GetKey(), tmpData);
        }
    }
}
