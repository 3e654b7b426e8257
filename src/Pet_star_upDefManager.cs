/*
 * Loads pet star-up records from a binary resource into an id-keyed dictionary. Its lookup methods
 * scan every record to match a model together with either a star level or an id. Each scan returns
 * the first match in dictionary enumeration order, or null when nothing matches.
 */
using System.Collections.Generic;
using System.IO;
using Util;

public class Pet_star_upDefManager : ResourceBinaryFile
{
    private Dictionary<int, Pet_star_upDef> m_data;

    public string m_fileName = "Pet_star_upDef";

    public Pet_star_upDefManager()
    {
        m_data = new Dictionary<int, Pet_star_upDef>();
        m_path = "Pet_star_upDef";
    }

    /// <summary>
    /// 获取宠物的信息
    /// </summary>
    /// <param name="model">mode</param>
    /// <param name="id">从0开始</param>
    /// <returns></returns>
    public Pet_star_upDef GetPetInfo(int model, int id)
    {
        foreach (KeyValuePair<int, Pet_star_upDef> item in m_data)
        {
            //取宠物升级前数据
            if (id == 0)
            {
                if (item.Value.m_model_id == model && item.Value.m_star == 1)
                {
                    return item.Value;
                }
            }
            else
            {
                if (item.Value.m_model_id == model && item.Value.m_id == id)
                {
                    return item.Value;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 获取宠物的信息
    /// </summary>
    /// <param name="model">mode</param>
    /// <param name="star">宠物星级</param>
    /// <returns></returns>
    public Pet_star_upDef GetPetInfoStar(int model, int star)
    {
        foreach (KeyValuePair<int, Pet_star_upDef> item in m_data)
        {
            if (item.Value.m_model_id == model && item.Value.m_star == star)
            {
                return item.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Looks up the id directly as the dictionary key and returns null when it is absent.
    /// </summary>
    public Pet_star_upDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }


    public Dictionary<int, Pet_star_upDef> data
    {
        get { return m_data; }
    }

    protected override void Save(BinaryWriter writer)
    {
    }

    /// <summary>
    /// Clears, then reads consecutive records until the end of the stream; a repeated key makes Add
    /// throw.
    /// </summary>
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        //数据存放在配置文件Pet_star_upDef中
        while (reader.BaseStream.Length != reader.BaseStream.Position)//Length 获取流的长度，以字节为单位。
        {
            Pet_star_upDef svd = new Pet_star_upDef();
            svd.LoadPublicData(reader);
            m_data.Add(svd.GetKey(), svd);
        }
    }
}
