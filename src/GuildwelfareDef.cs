/*
 * Loads welfare rows, each an int id plus two strings for content and button text, into a
 * dictionary keyed by id. The manager calls LoadPublicData for each row in turn until the stream
 * ends, and exposes the rows through GetDataByID and the data property.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;

public class GuildwelfareDef
{
public int m_id; //类型
public string m_content; //涉及名称
public string m_button_text; //界面按钮显示文字<color=#0xxxxxx>绿色:0x0860八字:0x7b56播报:0x47db</color>
  
public void LoadPublicData(System.IO.BinaryReader reader)
{
    m_id = reader.ReadInt32();  
    m_content = reader.ReadString();  
    // The button text is stored exactly as read; any markup inside it is left in the string, since
    // this loader does not process it.
    m_button_text = reader.ReadString();  
}
    public int GetKey()
    {
        return m_id;
    }
}
public class GuildwelfareDefManagerInstance : SingleInstance<GuildwelfareDefManager>
{
}
public class GuildwelfareDefManager : Util.ResourceBinaryFile
{
    private Dictionary<int, GuildwelfareDef> m_data;
    public string m_fileName = "GuildwelfareDef";
    
    public GuildwelfareDefManager()
    {
        m_data = new Dictionary<int, GuildwelfareDef>();
        m_path = this.m_fileName;
    }
    public GuildwelfareDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, GuildwelfareDef> data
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
            GuildwelfareDef tmpData = new GuildwelfareDef();
            tmpData.LoadPublicData(reader);
            m_data.Add(tmpData.GetKey(), tmpData);
        }
    }
}
