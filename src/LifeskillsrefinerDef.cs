/*
 * Loads recipe rows keyed by id, each with a target item id, a type, two level integers, material
 * and cost strings, a description id and two reward strings. LoadPublicData reads the eleven
 * fields in file order, and the manager's Load repeats that until the stream is consumed, storing
 * each row under GetKey.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;

public class LifeskillsrefinerDef
{
public int m_id; //id 
public int m_targetID; //配方产物ID 
public int m_type; //生活技能类型， 0制药, 1锻造, 2采集，3烹饪， 4宠物学堂 
public int m_job; //需求技能等级 
public int m_level; //技能熟练度 
public string m_materail; //原料材料(提炼) 
public string m_consume_materail; //消耗材料(提炼) 
public string m_consume; //消耗(提炼) 
public int m_descID; //配方描述 
public string m_base_reward; //基础奖励(炼化) 
public string m_reward; //变量奖励(炼化) 
  
public void LoadPublicData(System.IO.BinaryReader reader)
{
    m_id = reader.ReadInt32();  
    m_targetID = reader.ReadInt32();  
    m_type = reader.ReadInt32();  
    m_job = reader.ReadInt32();  
    // m_job and m_level are both 4-byte ints read back to back, so their order in the file decides
    // which value lands in which field.
    m_level = reader.ReadInt32();  
    m_materail = reader.ReadString();  
    m_consume_materail = reader.ReadString();  
    m_consume = reader.ReadString();  
    // m_descID is read as an int, not text, between the cost and reward strings.
    m_descID = reader.ReadInt32();  
    m_base_reward = reader.ReadString();  
    m_reward = reader.ReadString();  
}
    public int GetKey()
    {
        return m_id;
    }
}
public class LifeskillsrefinerDefManagerInstance : SingleInstance<LifeskillsrefinerDefManager>
{
}
public class LifeskillsrefinerDefManager : Util.ResourceBinaryFile
{
    private Dictionary<int, LifeskillsrefinerDef> m_data; 
    public string m_fileName = "LifeskillsrefinerDef";
    public LifeskillsrefinerDefManager()
    {
        m_data = new Dictionary<int, LifeskillsrefinerDef>();
        m_path = this.m_fileName;
    }
    public LifeskillsrefinerDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, LifeskillsrefinerDef> data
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
            LifeskillsrefinerDef tmpData = new LifeskillsrefinerDef();
            tmpData.LoadPublicData(reader);
            // If a later Add throws on a duplicate id, the rows read earlier stay in the
            // dictionary.
            m_data.Add(tmpData.GetKey(), tmpData);
        }
    }
}
