/*
 * Loads jewel upgrade rows keyed by id. Each row points to another row through m_nextid and
 * carries position, attribute, cost and job strings plus level and progress integers. Reading
 * alternates between ints and strings exactly as the stream lays them out.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;

public class Jewel_upDef
{
public int m_id; //主键 
public int m_nextid; //下一级id 
public string m_pos; //装备位置 
public int m_level; //下一级宝石等级 
public string m_jewel_attr; //宝石属性加成 
public int m_exp; //重构进度增加值 
public string m_need_gold; //重构目标等级所消耗的银币 
public string m_jobs; //职业类型，缺省表示为所有职业
  
public void LoadPublicData(System.IO.BinaryReader reader)
{
    m_id = reader.ReadInt32();  
    // m_nextid is only stored here; to follow it, pass it to GetDataByID, which returns null when
    // no such row exists.
    m_nextid = reader.ReadInt32();  
    m_pos = reader.ReadString();  
    m_level = reader.ReadInt32();  
    m_jewel_attr = reader.ReadString();  
    m_exp = reader.ReadInt32();  
    m_need_gold = reader.ReadString();  
    m_jobs = reader.ReadString();  
}
    public int GetKey()
    {
        return m_id;
    }
}
public class Jewel_upDefManagerInstance : SingleInstance<Jewel_upDefManager>
{
}
public class Jewel_upDefManager : Util.ResourceBinaryFile
{
    private Dictionary<int, Jewel_upDef> m_data; 
    public string m_fileName = "Jewel_upDef";
    public Jewel_upDefManager()
    {
        m_data = new Dictionary<int, Jewel_upDef>();
        m_path = this.m_fileName;
    }
    public Jewel_upDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, Jewel_upDef> data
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
            Jewel_upDef tmpData = new Jewel_upDef();
            tmpData.LoadPublicData(reader);
            // A repeated id makes Add throw ArgumentException partway through, after the earlier
            // rows have already been added.
            m_data.Add(tmpData.GetKey(), tmpData);
        }
    }
}
