/*
 * Lists the tip panel styles, numbered from 0 and visible only inside this assembly.
 */
using UnityEngine;

namespace UI
{
    internal enum TipsType
    {
        SimpleSingle = 0,
        SimpleDouble = 1,
        SimpleDoubleToggle = 2,
        CountDown = 3,
        SellList = 4,
        CostGoods = 5,
    }
}
