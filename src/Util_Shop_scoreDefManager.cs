/*
 * Defines a score shop item record, and a manager that reads such records one after another from a
 * binary resource into a dictionary keyed by m_id. Each record parses three ints, a string, eleven
 * ints and a final string in a fixed order. Load clears earlier data, and GetDataByID returns null
 * for ids that were not loaded.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Util;
using Util.SingleInstance;
//@generate;

public class Shop_scoreDef
{
 public int m_id;
 public int m_order;
 public int m_goods_id;
 public string m_shop_name;
 public int m_shop_name_id;
 public int m_shop_detail_id;
 public int m_daily_buy_limit;
 public int m_goods_price_origin;
 public int m_goods_price_current;
 public int m_shop_type;
 public int m_shop_subType;
 public int m_cost_itemID;
 public int m_guildLevel;
 public int m_playerLevel;
 public int m_battleLevel;
 public string m_condition;
public Shop_scoreDef()
{
}
/// <summary>
/// Changing the order or type of any read shifts every later field and record, because no field
/// carries a tag or length apart from the string prefixes.
/// </summary>
public void LoadPublicData(BinaryReader reader)
{
	m_id=reader.ReadInt32();
	m_order=reader.ReadInt32();
	m_goods_id=reader.ReadInt32();
	m_shop_name=reader.ReadString();
	m_shop_name_id=reader.ReadInt32();
	m_shop_detail_id=reader.ReadInt32();
	m_daily_buy_limit=reader.ReadInt32();
	m_goods_price_origin=reader.ReadInt32();
	m_goods_price_current=reader.ReadInt32();
	m_shop_type=reader.ReadInt32();
	m_shop_subType=reader.ReadInt32();
	m_cost_itemID=reader.ReadInt32();
	m_guildLevel=reader.ReadInt32();
	m_playerLevel=reader.ReadInt32();
	m_battleLevel=reader.ReadInt32();
	m_condition=reader.ReadString();
}

public int GetKey()
{
return m_id;
}

}
//@generate;

public class Shop_scoreDefManagerInstance : SingleInstance<Shop_scoreDefManager>
{
}

//@generate;

public class Shop_scoreDefManager : ResourceBinaryFile
{
    /// <summary>
    /// Each id maps to one record; a duplicate id in the resource makes Add throw during Load.
    /// </summary>
    private Dictionary<int, Shop_scoreDef> m_data = new Dictionary<int, Shop_scoreDef>();
    public string m_fileName = "Shop_scoreDef";
    public Shop_scoreDefManager()
    {
        m_path = "Shop_scoreDef";
    }
    public Shop_scoreDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, Shop_scoreDef> data { get { return m_data; } }

    protected override void Save(BinaryWriter writer)
    {

    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Shop_scoreDef _bean = new Shop_scoreDef();
			_bean.LoadPublicData(reader);
            m_data.Add(_bean.GetKey(), _bean);
        }
    }
}
