/*
 * Declares the award kinds and the model id, goods and count of each drawn item.
 */
using UnityEngine;

namespace UI
{
    public enum AwardType
    {
        ZhuanPan = 0,   //转盘
    }

    public struct DrawItem
    {
        public int modelId;
        public GoodsDef goodsDef;
        public int count;
    }
}
