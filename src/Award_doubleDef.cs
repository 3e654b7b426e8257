/*
 * Holds one 8-byte record of two 32-bit integers, id first, read from a binary reader and keyed by
 * m_id.
 */
using System.IO;

public class Award_doubleDef
{
    public int m_id;
    public int m_award_add_num;

    public Award_doubleDef()
    {

    }

    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_award_add_num = reader.ReadInt32();
    }

    public int GetKey()
    {
        return m_id;
    }
}
