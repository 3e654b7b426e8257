/*
 * Holds one record of four 32-bit integers and a string, read in fixed order and keyed by m_id.
 */
using System.IO;

public class Arena_awardDef
{
    public int m_id;
    public int m_type;
    public int m_rank_start;
    public int m_rank_end;
    public string m_award;

    public Arena_awardDef()
    {

    }

    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_type = reader.ReadInt32();
        m_rank_start = reader.ReadInt32();
        m_rank_end = reader.ReadInt32();
        // ReadString takes a length prefix and then the string's encoded bytes, so records vary in
        // size.
        m_award = reader.ReadString();
    }

    public int GetKey()
    {
        return m_id;
    }
}
