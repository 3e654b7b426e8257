/*
 * Holds one popup search result: a result type code and the matched friend items.
 */
using System.Collections.Generic;

namespace Game
{
    /// <summary>
    /// 弹窗内搜索结果
    /// </summary>
    public class FriendSearchResultData
    {
        public int resultType;
        public List<FriendItem> searchFriendResultList = new List<FriendItem>();
    }
}
