/*
 * Loads jewel rows, each an int id followed by three strings for level limit, cost items and
 * quick-buy items, and indexes them by id. The dictionary starts empty in the constructor, so
 * GetDataByID finds nothing until Load has run.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;

public class JewelDef
{
public int m_id; //主键 
public string m_level_limit; //对应宝石等级-等级限制 
public string m_cost_tools; //消耗处理道具 
public string m_quick_buy; //快捷购买道具 
  
public void LoadPublicData(System.IO.BinaryReader reader)
{
    m_id = reader.ReadInt32();  
    // The three strings are read in file order; swapping any two reads would load the wrong text
    // into each field without any error.
    m_level_limit = reader.ReadString();  
    m_cost_tools = reader.ReadString();  
    m_quick_buy = reader.ReadString();  
}
    public int GetKey()
    {
        return m_id;
    }
}
public class JewelDefManagerInstance : SingleInstance<JewelDefManager>
{
}
public class JewelDefManager : Util.ResourceBinaryFile
{
    private Dictionary<int, JewelDef> m_data; 
    public string m_fileName = "JewelDef";
    public JewelDefManager()
    {
        m_data = new Dictionary<int, JewelDef>();
        m_path = this.m_fileName;
    }
    public JewelDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, JewelDef> data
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
            JewelDef tmpData = new JewelDef();
            tmpData.LoadPublicData(reader);
            m_data.Add(tmpData.GetKey(), tmpData);
        }
    }
}
