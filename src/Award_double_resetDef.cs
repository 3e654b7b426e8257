/*
 * Holds one record of three 32-bit integers and a length-prefixed string, read in fixed order and
 * keyed by m_id.
 */
using System.IO;

public class Award_double_resetDef
{
    public int m_id;
    public int m_times_start;
    public int m_times_end;
    public string m_costs;

    public Award_double_resetDef()
    {

    }

    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_times_start = reader.ReadInt32();
        m_times_end = reader.ReadInt32();
        m_costs = reader.ReadString();
    }

    public int GetKey()
    {
        return m_id;
    }
}
