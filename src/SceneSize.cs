/// <summary>
/// 场景的尺寸
/// </summary>
public enum SceneSize
{
    /// <summary>
    /// 小尺寸的场景
    /// </summary>
    Small,

    /// <summary>
    /// 常规尺寸的场景
    /// </summary>
    Normal,

    /// <summary>
    /// 大型
    /// </summary>
    Big,

    /// <summary>
    /// 千里江山图
    /// </summary>
    Huga,

    /// <summary>
    /// 无数据
    /// </summary>
    None
}
