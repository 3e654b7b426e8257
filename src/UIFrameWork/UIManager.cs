using System;
using UnityEngine;
using UnityEngine.UI;
using XLua;


namespace UIFrameWork
{
    /// <summary>
    /// 界面委托
    /// </summary>
    /// <param name="sprite"></param>
    [CSharpCallLua]
    public delegate void UISpriteDelegate(UnityEngine.Sprite sprite);

    /// <summary>
    /// 参数回调
    /// </summary>
    /// <param name="args"></param>
    [CSharpCallLua]
    public delegate void UIParamsDelegate(System.Object[] args);
}
