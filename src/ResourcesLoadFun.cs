/// <summary>
/// 可以替换的载入方式
/// </summary>
public enum ResourcesLoadFun
{
	/// <summary>
	/// Fast is 0 and is the default.
	/// </summary>
	Fast, //快速
	Pack, //基于assetbundle的
}
