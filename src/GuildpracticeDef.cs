/*
 * Loads guild practice rows into a dictionary keyed by the row's first integer field, m_ignore.
 * Each row holds cost strings, an experience threshold, and attack and defence bonus values. Load
 * reads rows through LoadPublicData until the stream is exhausted, and GetDataByID looks them up
 * by that key.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;

public class GuildpracticeDef
{
public int m_ignore; //忽略字段无意义，请勿配置
public string m_coin_cost; //普通消耗银币数量
public string m_consume; //高级消耗道具
public int m_exp_need; //满经验数值
public int m_hurtPercent; //附加伤害万分比
public int m_hurtValue; //附加伤害级别修正值
public int m_defencePercent; //附加防御万分比
public int m_defenceValue; //附加防御级别修正值
  
public void LoadPublicData(System.IO.BinaryReader reader)
{
    // This first int is also the dictionary key returned by GetKey, so each row must give it a
    // distinct value or the Add in Load throws.
    m_ignore = reader.ReadInt32();  
    m_coin_cost = reader.ReadString();  
    m_consume = reader.ReadString();  
    m_exp_need = reader.ReadInt32();  
    m_hurtPercent = reader.ReadInt32();  
    m_hurtValue = reader.ReadInt32();  
    m_defencePercent = reader.ReadInt32();  
    m_defenceValue = reader.ReadInt32();  
}
    public int GetKey()
    {
        return m_ignore;
    }
}
public class GuildpracticeDefManagerInstance : SingleInstance<GuildpracticeDefManager>
{
}
public class GuildpracticeDefManager : Util.ResourceBinaryFile
{
    private Dictionary<int, GuildpracticeDef> m_data;
    public string m_fileName = "GuildpracticeDef";
    
    public GuildpracticeDefManager()
    {
        m_data = new Dictionary<int, GuildpracticeDef>();
        m_path = this.m_fileName;
    }
    public GuildpracticeDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, GuildpracticeDef> data
    {
        get
        {
            // Returns the live dictionary, not a copy, so edits made by callers change what
            // GetDataByID returns.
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
            GuildpracticeDef tmpData = new GuildpracticeDef();
            tmpData.LoadPublicData(reader);
            m_data.Add(tmpData.GetKey(), tmpData);
        }
    }
}
