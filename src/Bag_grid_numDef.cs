/*
 * Holds one record read as int, int, string, int, keyed by m_id; the string sits between integers,
 * so reordering the reads breaks every record.
 */
using System.IO;

public class Bag_grid_numDef
{
    public int m_id;
    public int m_next_id;
    public string m_silver;
    public int m_num;

    public Bag_grid_numDef()
    {

    }

    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_next_id = reader.ReadInt32();
        m_silver = reader.ReadString();
        m_num = reader.ReadInt32();
    }

    public int GetKey()
    {
        return m_id;
    }
}
