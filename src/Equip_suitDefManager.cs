/*
 * Reads a table of Equip_suitDef records from a binary stream into a dictionary keyed by each
 * record's GetKey value, and answers lookups against it. The constructor leaves the dictionary
 * empty, so GetDataByID returns null and data is empty until Load has run. Save writes no bytes.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;
using Util;

public class Equip_suitDefManager : ResourceBinaryFile
{
    private Dictionary<int, Equip_suitDef> m_data;     // 数据

    public string m_fileName = "Equip_suitDef";

    /// <summary>
    /// 构造函数，做了基本初始化
    /// </summary>
    public Equip_suitDefManager()
    {
        m_data = new Dictionary<int, Equip_suitDef>();
        m_path = "Equip_suitDef";
    }

    /// <summary>
    /// 通过ID获取对应实例，找不到返回null
    /// </summary>
    public Equip_suitDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    /// <summary>
    /// 获取原始数据
    /// </summary>
    public Dictionary<int, Equip_suitDef> data
    {
        get
        {
            return m_data;
        }
    }

    /// <summary>
    /// 保存
    /// </summary>
    protected override void Save(BinaryWriter writer)
    {
    }

    /// <summary>
    /// 加载
    /// </summary>
    /// <param name="reader"></param>
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Equip_suitDef data = new Equip_suitDef();
            data.LoadPublicData(reader);
            // Add throws on a repeated key. Because the dictionary was cleared at the start, rows
            // added before that point remain.
            m_data.Add(data.GetKey(), data);
        }
    }
}
