/*
 * Gives four module kinds fixed ids that are neither sequential nor ordered.
 */
using UnityEngine;

namespace UI
{
    public enum ModulesType
    {
        Turntable = 11010075,   //轮盘
        Barbecue = 11010043,    //烤肉
        GossipNature = 11010154,//天赋引导
        GossipNurture = 11010204,//培养引导
    }
}
