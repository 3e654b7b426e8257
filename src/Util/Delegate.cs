using UnityEngine;

namespace Util
{
    /// <summary>
    /// 判断用户点击位置是否在指定UI面板上
    /// </summary>
    /// <returns></returns>
    public delegate bool CheckDelegate();
}
