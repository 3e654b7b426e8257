namespace UI
{
    /// <summary>
    /// Compound tab; the values match Goods_composeDef.m_type (1 equipment, 2 gems).
    /// </summary>
    public enum COMPOUND_TYPE
    {
        EQUIP = 1,
        GEM = 2,
    }
}
