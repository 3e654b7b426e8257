/// <summary>
/// Serializable skill effect phases: cast, hit, keep and pre-skill, numbered 0 to 3.
/// </summary>
[System.Serializable]
public enum SkillEffectType
{
    Cast            =       0,
    Hit             =       1,
    Keep            =       2,
    PreSkill        =       3,
}
