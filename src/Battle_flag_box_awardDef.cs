/*
 * Holds one record of id, m_victory_count and an award string, read in that order from a binary
 * reader and keyed by m_id.
 */
using System.IO;

public class Battle_flag_box_awardDef
{
    public int m_id;
    public int m_victory_count;
    public string m_award;

    public Battle_flag_box_awardDef()
    {

    }

    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_victory_count = reader.ReadInt32();
        m_award = reader.ReadString();
    }

    public int GetKey()
    {
        return m_id;
    }
}
