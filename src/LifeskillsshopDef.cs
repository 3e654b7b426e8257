/*
 * Loads shop rows keyed by a goods id, each pairing an item id with a cost string, into the
 * manager's dictionary. The goods id and the item id are separate fields, so GetDataByID expects
 * the goods id, not the item id.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;

public class LifeskillsshopDef
{
public int m_id; //商品ID 
public int m_itemID; //物品ID 
public string m_consume; //消耗(银币) 
  
public void LoadPublicData(System.IO.BinaryReader reader)
{
    m_id = reader.ReadInt32();  
    m_itemID = reader.ReadInt32();  
    // The cost is kept as a string; no parsing into numbers happens here.
    m_consume = reader.ReadString();  
}
    public int GetKey()
    {
        return m_id;
    }
}
public class LifeskillsshopDefManagerInstance : SingleInstance<LifeskillsshopDefManager>
{
}
public class LifeskillsshopDefManager : Util.ResourceBinaryFile
{
    private Dictionary<int, LifeskillsshopDef> m_data; 
    public string m_fileName = "LifeskillsshopDef";
    public LifeskillsshopDefManager()
    {
        m_data = new Dictionary<int, LifeskillsshopDef>();
        m_path = this.m_fileName;
    }
    public LifeskillsshopDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, LifeskillsshopDef> data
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
            LifeskillsshopDef tmpData = new LifeskillsshopDef();
            tmpData.LoadPublicData(reader);
            m_data.Add(tmpData.GetKey(), tmpData);
        }
    }
}
