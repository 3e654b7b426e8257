/*
 * Holds one record of an integer id followed by five single-precision floats, read in fixed order
 * and keyed by m_id.
 */
using System.IO;

public class AttributeDef
{
    public int m_id;
    public float m_op_hp;
    public float m_op_phy_attack;
    public float m_op_magic_attack;
    public float m_op_phy_defence;
    public float m_op_magic_defence;

    public AttributeDef()
    {

    }

    /// <summary>
    /// Each record takes 24 bytes: 4 for the id plus 5 × 4 for the floats.
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_op_hp = reader.ReadSingle();
        m_op_phy_attack = reader.ReadSingle();
        m_op_magic_attack = reader.ReadSingle();
        m_op_phy_defence = reader.ReadSingle();
        m_op_magic_defence = reader.ReadSingle();
    }

    public int GetKey()
    {
        return m_id;
    }
}
