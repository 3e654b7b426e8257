/*
 * Holds one record of six 32-bit integers, two strings and a final integer, read in fixed order
 * from a binary reader and keyed by m_id.
 */
using System.IO;

public class Battle_rankDef
{
    public int m_id;
    public int m_preid;
    public int m_nextId;
    public int m_battle_type;
    public int m_rank;
    public int m_integral;
    public string m_icon_name;
    public string m_icon_name1;
    public int m_nameid;

    public Battle_rankDef()
    {

    }

    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_preid = reader.ReadInt32();
        m_nextId = reader.ReadInt32();
        m_battle_type = reader.ReadInt32();
        m_rank = reader.ReadInt32();
        m_integral = reader.ReadInt32();
        m_icon_name = reader.ReadString();
        m_icon_name1 = reader.ReadString();
        // m_nameid comes after both strings, so its position depends on their length prefixes
        // being read first.
        m_nameid = reader.ReadInt32();
    }

    public int GetKey()
    {
        return m_id;
    }
}
