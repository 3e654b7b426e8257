using UnityEngine;

namespace Game
{
    /// <summary>
    /// Data for one buff effect: the object it attaches to, and whether it is a removal.
    /// </summary>
    public sealed class BuffEffect
    {
        /// <summary>
        /// 特效挂载对象
        /// </summary>
        public GameObject target;
        /// <summary>
        /// 是否是移除类型的特效
        /// </summary>
        public bool isRemove;
    }
}
