/*
 * Plain data for one fashion lock condition: text, config id, count and type.
 */
using UnityEngine;

namespace Game
{
    public class FashionLockCondition
    {
        public string content;
        public int configId;
        public int needNumber;
        public int type;
    }
}
