using UnityEngine;

/// <summary>
/// 技能附加效果数据
/// </summary>
public struct SkillEffectAdditive
{
    /// <summary>
    /// 玩家预备技准备时长
    /// </summary>
    public float preSkillTime;

    /// <summary>
    /// 范围型技能攻击范围
    /// </summary>
    public float strikeRange;
    /// <summary>
    /// 攻击移动距离
    /// </summary>
    public float moveDist;
    /// <summary>
    /// 远距离攻击攻击距离
    /// </summary>
    public float castDist;
}
