/*
 * Loads enhancement rows keyed by id, each holding another row's id in m_next_id, level, bonus and
 * rate integers, and three cost strings. A caller can pass m_next_id back into GetDataByID to step
 * from one row to the next; null comes back when it names no loaded row, which ends such a walk.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;

public class IntensifyDef
{
public int m_id; //主键 
public int m_next_id; //下一级ID 
public int m_level; //强化级别 
public int m_addition; //强化加成（千分比）
public string m_gold; //金币 
public string m_stone; //强化石 
public string m_talisman; //符咒
/// <summary>
/// m_rate is read last, after the three strings, so its byte offset depends on their lengths.
/// </summary>
public int m_rate; //成功概率（万分比）
  
public void LoadPublicData(System.IO.BinaryReader reader)
{
    m_id = reader.ReadInt32();  
    m_next_id = reader.ReadInt32();  
    m_level = reader.ReadInt32();  
    m_addition = reader.ReadInt32();  
    m_gold = reader.ReadString();  
    m_stone = reader.ReadString();  
    m_talisman = reader.ReadString();  
    m_rate = reader.ReadInt32();  
}
    public int GetKey()
    {
        return m_id;
    }
}
public class IntensifyDefManagerInstance : SingleInstance<IntensifyDefManager>
{
}
public class IntensifyDefManager : Util.ResourceBinaryFile
{
    private Dictionary<int, IntensifyDef> m_data;
    public string m_fileName = "IntensifyDef";
    public IntensifyDefManager()
    {
        m_data = new Dictionary<int, IntensifyDef>();
        m_path = this.m_fileName;
    }
    public IntensifyDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, IntensifyDef> data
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
            IntensifyDef tmpData = new IntensifyDef();
            tmpData.LoadPublicData(reader);
            m_data.Add(tmpData.GetKey(), tmpData);
        }
    }
}
