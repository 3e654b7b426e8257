/*
 * Sorts shop goods in ascending order of the m_order on their score-shop definitions, looked up by
 * goodID.
 */
using System.Collections.Generic;
using ProtoMessage;
using Util.SingleInstance;

namespace UI
{
    public class ShopGoodsComparer : IComparer<ShopGoodsInfo>
    {
        public int Compare(ShopGoodsInfo x, ShopGoodsInfo y)
        {
            var xDef = SingleInstance<Shop_scoreDefManager>.Instance.GetDataByID(x.goodID);
            var yDef = SingleInstance<Shop_scoreDefManager>.Instance.GetDataByID(y.goodID);
            // If either definition is missing, the pair compares as equal rather than failing.
            if (xDef == null || yDef == null)
            {
                return 0;
            }

            return xDef.m_order.CompareTo(yDef.m_order);
        }
    }
}
