/*
 * Keeps Fa_bao_transformDef records loaded from a binary stream in a dictionary keyed by GetKey,
 * and besides single lookups offers the whole set as a list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

public class Fa_bao_transformDefManager : Util.ResourceBinaryFile
{
    Dictionary<int, Fa_bao_transformDef> m_data;
    public string m_fileName = "Fa_bao_transformDef";
    public Fa_bao_transformDefManager() : base()
    {
        m_data = new Dictionary<int, Fa_bao_transformDef>();
        m_path = "Fa_bao_transformDef";
    }

    /// <summary>
    /// 获得所有类型数据 
    /// </summary>
    /// <returns></returns>
    public List<Fa_bao_transformDef> GetTransformItem()
    {
        // ToList copies the values into a new list, so changes to the list leave the map
        // untouched, though the records themselves are shared; order follows dictionary
        // enumeration.
        return data.Values.ToList();
    }
    public Fa_bao_transformDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ?  m_data[id] : null;
    }

    public Dictionary<int, Fa_bao_transformDef> data
    {
        get {  return m_data; }
    }
    protected override void Save(BinaryWriter writer)
    {
    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Fa_bao_transformDef info = new Fa_bao_transformDef();
            info.LoadPublicData(reader);
            m_data.Add(info.GetKey(), info);
        }
    }
}
