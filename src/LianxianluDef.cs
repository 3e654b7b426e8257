/*
 * Loads trial rows keyed by id, each tying a map id, a difficulty and an instance id to three
 * reward strings and NPC display data. Load clears the dictionary and then reads rows back to
 * back; GetDataByID or the data property serve them afterwards.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;

public class LianxianluDef
{
public int m_id; //id 
public int m_map_id; //地图id 
public int m_difficulty; //试炼难度 
public int m_instance_id; //刷新副本 
public string m_all_award; //基础奖励 
public string m_difficulty_award; //难度奖励  
public string m_q_first_award; //首次奖励 
public int m_npcid; //npc模型id 
public string m_npc_icon; //npc头像 
public string m_icon_name; //头像名称 
  
public void LoadPublicData(System.IO.BinaryReader reader)
{
    // The fields come as four ints, three strings, one int and two strings in this order, with no
    // field markers, so any mismatch with the file shifts every later field of this row and of all
    // following rows.
    m_id = reader.ReadInt32();  
    m_map_id = reader.ReadInt32();  
    m_difficulty = reader.ReadInt32();  
    m_instance_id = reader.ReadInt32();  
    m_all_award = reader.ReadString();  
    m_difficulty_award = reader.ReadString();  
    m_q_first_award = reader.ReadString();  
    m_npcid = reader.ReadInt32();  
    m_npc_icon = reader.ReadString();  
    m_icon_name = reader.ReadString();  
}
    public int GetKey()
    {
        return m_id;
    }
}
public class LianxianluDefManagerInstance : SingleInstance<LianxianluDefManager>
{
}
public class LianxianluDefManager : Util.ResourceBinaryFile
{
    private Dictionary<int, LianxianluDef> m_data;
    public string m_fileName = "LianxianluDef";
    public LianxianluDefManager()
    {
        m_data = new Dictionary<int, LianxianluDef>();
        // m_path copies m_fileName once, here; reassigning m_fileName later leaves m_path
        // unchanged.
        m_path = this.m_fileName;
    }
    public LianxianluDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, LianxianluDef> data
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
            LianxianluDef tmpData = new LianxianluDef();
            tmpData.LoadPublicData(reader);
            m_data.Add(tmpData.GetKey(), tmpData);
        }
    }
}
