/*
 * Loads life skill level rows keyed by id, each with a next-level id, level, skill type, icon
 * name, experience cap and a cost string. m_next_id holds another row's id, which can be passed to
 * GetDataByID to reach the following level.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;

public class LifeskillsDef
{
public int m_id; //id 
public int m_next_id; //下一级id
public int m_level; //等级 
public int m_type; //生活技能类型,0制药,1锻造,2采集,3烹饪,4宠物学堂 
public string m_iconName;
public int m_expMax; //技能熟练度 
public string m_consume; //消耗
  
public void LoadPublicData(System.IO.BinaryReader reader)
{
    m_id = reader.ReadInt32();  
    m_next_id = reader.ReadInt32();  
    m_level = reader.ReadInt32();  
    // m_type is a plain int with no range check, so any value in the file is accepted.
    m_type = reader.ReadInt32();  
    m_iconName = reader.ReadString();  
    m_expMax = reader.ReadInt32();  
    m_consume = reader.ReadString();  
}
    public int GetKey()
    {
        return m_id;
    }
}
public class LifeskillsDefManagerInstance : SingleInstance<LifeskillsDefManager>
{
}
public class LifeskillsDefManager : Util.ResourceBinaryFile
{
    private Dictionary<int, LifeskillsDef> m_data; 
    public string m_fileName = "LifeskillsDef";
    public LifeskillsDefManager()
    {
        m_data = new Dictionary<int, LifeskillsDef>();
        m_path = this.m_fileName;
    }
    public LifeskillsDef GetDataByID(int id)
    {
        // Returns null when the id is absent, for example when an m_next_id points past the last
        // loaded row.
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, LifeskillsDef> data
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
            LifeskillsDef tmpData = new LifeskillsDef();
            tmpData.LoadPublicData(reader);
            m_data.Add(tmpData.GetKey(), tmpData);
        }
    }
}
