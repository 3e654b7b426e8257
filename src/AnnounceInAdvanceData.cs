/*
 * Looks up an announcement definition by trigger type and trigger value, scanning every entry in
 * AnnounceInAdvanceDefManager's data; Init, Dispose and Free do nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using Util;
using Util.SingleInstance;

//提前公布数据
public class AnnounceInAdvanceData : BaseManager<AnnounceInAdvanceData>
{
    public AnnounceInAdvanceData() { }

    public bool Check(int type, int value, out AnnounceInAdvanceDef def)
    {
        // def stays null when false is returned; if several entries match, the first one in
        // dictionary enumeration order wins.
        def = null;
        var list = SingleInstance<AnnounceInAdvanceDefManager>.Instance.data;
        foreach (KeyValuePair<int, AnnounceInAdvanceDef> item in list)
        {
            if (item.Value.m_type == type && value == item.Value.m_value)
            {
                def = item.Value;
                return true;
            }
        }
        return false;
    }

    public override void Init() { }
    public override void Dispose() { }
    public override void Free() { }
}
