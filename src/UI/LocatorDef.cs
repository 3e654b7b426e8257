using UnityEngine;

namespace UI
{
    /// <summary>
    /// 将目标位置转换为界面坐标
    /// </summary>
    public delegate Vector2 LocatorTransferDelegate(Vector3 targetPos);
}
