/*
 * Reads XiuXianBigBattleExchangeDef records from a binary stream into a dictionary keyed by m_id.
 * GetDataByID and data then read that dictionary. The empty wrapper class binds this manager to
 * Util.SingleInstance.SingleInstance.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class XiuXianBigBattleExchangeDefManagerInstance : Util.SingleInstance.SingleInstance<XiuXianBigBattleExchangeDefManager>
{
} 

public class XiuXianBigBattleExchangeDefManager : ResourceBinaryFile
{
    private Dictionary<int, XiuXianBigBattleExchangeDef> m_data;
    public string m_fileName = "XiuXianBigBattleExchangeDef";
    public XiuXianBigBattleExchangeDefManager()
    {
        m_data = new Dictionary<int, XiuXianBigBattleExchangeDef>();
        m_path = "XiuXianBigBattleExchangeDef";
    }

    public XiuXianBigBattleExchangeDef GetDataByID(int id)
    {
        // Returns null when the id is absent, so a caller holding an id from elsewhere must handle
        // a missing record.
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, XiuXianBigBattleExchangeDef> data
    {
        get
        {
            // Callers get the dictionary itself, so changes they make persist until the next Load
            // clears it.
            return m_data;
        }
    }

    protected override void Save(BinaryWriter writer)
    {
    }

    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        // One iteration equals one record. A record cut short by the end of the stream throws
        // EndOfStreamException.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            XiuXianBigBattleExchangeDef def = new XiuXianBigBattleExchangeDef();
            def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}
