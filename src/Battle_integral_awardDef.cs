/*
 * Holds one record of id, m_integral and an award string, read in that order from a binary reader
 * and keyed by m_id.
 */
using System.IO;

public class Battle_integral_awardDef
{
    public int m_id;
    public int m_integral;
    public string m_award;

    public Battle_integral_awardDef()
    {

    }

    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_integral = reader.ReadInt32();
        m_award = reader.ReadString();
    }

    public int GetKey()
    {
        return m_id;
    }
}
