/*
 * Defines a skill record read field by field from a binary resource, plus derived properties that
 * look up an effect configuration through the SkillEffectManager singleton. Every read of
 * skillEffectInfo looks the effect up again, using the high or low config id according to
 * IsLowEffect. Range, timing and knockback values add the effect's additive adjustments to its
 * base numbers. Most of them fall back to defaults when no effect is found. Empty holder classes
 * for the SkillDefManager and SkilltalentDefManager singletons follow.
 */
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Util;
using Util.SingleInstance;
using Game;
//@generate;

public class SkillDef
{
 public int m_id;
 public int m_skillId;
 public int m_nextID;
 public string m_introduce;
 public string m_des;
 public string m_name;
 public string m_find;
 public string m_icon;
 public int m_cd;
 public string m_highEffectConfigID;
 public string m_lowEffectConfigID;
 public int m_level;
 public int m_targetArea;
 public int m_range_and_degree;
 public int m_rangedis;
 public float m_range_limit;
 public int m_targetType;
 public string m_attackCount;
 public int m_skill_user;
 public int m_hotkey;
 public int m_tanslate_position;
 public string m_damage_point;
 public string m_buff_id;
 public int m_needLevel;
 public string m_needMoney;
 public int m_unLockLevel;
 public string m__fightStateLimitSkill;
 public int m_petLearnPro;
 public string m_learnConsume;
 public string m_petAddLearnProConsume;
 public int m_petUseSort;
 public int m_petSkillType;
 public int m_quality;
private SkillEffectInfo m_skillEffectInfo;
private bool _mIsLowEffect;
private float m_animationTime;
/// <summary>
/// Reads 33 fields in the declared order, with m_range_limit as the only float, and the resource
/// layout must match exactly.
/// </summary>
public void LoadPublicData(BinaryReader reader)
{
	m_id=reader.ReadInt32();
	m_skillId=reader.ReadInt32();
	m_nextID=reader.ReadInt32();
	m_introduce=reader.ReadString();
	m_des=reader.ReadString();
	m_name=reader.ReadString();
	m_find=reader.ReadString();
	m_icon=reader.ReadString();
	m_cd=reader.ReadInt32();
	m_highEffectConfigID=reader.ReadString();
	m_lowEffectConfigID=reader.ReadString();
	m_level=reader.ReadInt32();
	m_targetArea=reader.ReadInt32();
	m_range_and_degree=reader.ReadInt32();
	m_rangedis=reader.ReadInt32();
	m_range_limit=reader.ReadSingle();
	m_targetType=reader.ReadInt32();
	m_attackCount=reader.ReadString();
	m_skill_user=reader.ReadInt32();
	m_hotkey=reader.ReadInt32();
	m_tanslate_position=reader.ReadInt32();
	m_damage_point=reader.ReadString();
	m_buff_id=reader.ReadString();
	m_needLevel=reader.ReadInt32();
	m_needMoney=reader.ReadString();
	m_unLockLevel=reader.ReadInt32();
	m__fightStateLimitSkill=reader.ReadString();
	m_petLearnPro=reader.ReadInt32();
	m_learnConsume=reader.ReadString();
	m_petAddLearnProConsume=reader.ReadString();
	m_petUseSort=reader.ReadInt32();
	m_petSkillType=reader.ReadInt32();
	m_quality=reader.ReadInt32();
}

public int GetKey()
{
return m_id;
}
public bool IsLowEffect
    {
        get { return _mIsLowEffect; }
        set { _mIsLowEffect = value; }
    }
    public SkillEffectInfo skillEffectInfo
    {
        get
        {
            CheckAndSetSkillEffectInfo();
            return m_skillEffectInfo;
        }
    }
    private void CheckAndSetSkillEffectInfo()
    {
        string skillEffectCfgId = string.Empty;
        if (!IsLowEffect)
            skillEffectCfgId = m_highEffectConfigID;
        else
            skillEffectCfgId = m_lowEffectConfigID;
        // With an empty id the lookup is skipped and m_skillEffectInfo keeps its previous value,
        // which is null until a lookup first succeeds.
        if (skillEffectCfgId == string.Empty) return;
        // Runs on every read of skillEffectInfo, so each access costs one Find call.
        m_skillEffectInfo = SingleInstance<SkillEffectManager>.instance.Find(skillEffectCfgId);
    }
    public SkillAttackRangeType attackRangeType
    {
        get
        {
            // Without an effect the skill counts as single-target.
            if (skillEffectInfo == null) return SkillAttackRangeType.Single;
            return (SkillAttackRangeType) skillEffectInfo.m_attackRangeType;
        }
    }
    public float findTargetDist
    {
        get
        {
            if (skillEffectInfo == null) return attackRangeMax;
            // Never less than attackRangeMax, and equal to it when there is no effect.
            return Mathf.Max(attackRangeMax, skillEffectInfo.m_findTargetDist);
        }
    }
    public float attackCastDist
    {
        get
        {
            // Needs a resolved effect; with none, reading this throws a NullReferenceException.
            return skillEffectInfo.m_attackCastDist + skillEffectInfo.additive.castDist;
        }
    }
    public float attackRange
    {
        get
        {
            if (skillEffectInfo == null) return 0;
            // The base strike range plus the additive adjustment, or 0 without an effect.
            return skillEffectInfo.m_attackRange + skillEffectInfo.additive.strikeRange;
        }
    }
    public float attackRangeMax
    {
        get
        {
            // Circular_Area is reported only when an effect was found, so the effect is present
            // when attackCastDist is read here. Example: a cast distance of 5 and a range of 4
            // give 5 + 4 * 0.5 = 7. All other skills use attackRange alone.
            if (attackRangeType == SkillAttackRangeType.Circular_Area && needControl)
            {
                return attackCastDist + attackRange * 0.5f;
            }
            else
            {
                return attackRange;
            }
        }
    }
    public float animationTime
    {
        set { m_animationTime = value; }
        get
        {
            if (skillEffectInfo != null)
            {
                // The effect's animation length overrides any value set here; the setter only
                // matters when no effect is found.
                return skillEffectInfo.m_skillAnimationLength;
            }
            return m_animationTime;
        }
    }
    public float CurrentCD 
    {
        get {
            // In state 1 this returns the common pre-skill cooldown. The int cast applies before
            // the multiplication by 1000, so a fractional constant is truncated first. Other
            // states return m_cd.
            if(CurrentState == 1)
            {
                return (int)GameDefine.PRESKILL_COMMON_COOLDOWN * 1000;
            }
            return m_cd;
        }
    }
    public int hitBackTarget
    {
        get
        {
            // Each knockback property defaults to 0 when there is no effect.
            if (skillEffectInfo != null)
            {
                return skillEffectInfo.m_hitBackType;
            }
            return 0;
        }
    }
    public float hitBackDis
    {
        get
        {
            if (skillEffectInfo != null)
            {
                return skillEffectInfo.m_hitBackDis;
            }
            return 0;
        }
    }
    public float hitBackTime
    {
        get
        {
            if (skillEffectInfo != null)
            {
                return skillEffectInfo.m_hitBackTime;
            }
            return 0;
        }
    }
    public int castSound
    {
        get
        {
            // Always returns 0, whatever the data.
            return 0;
        }
    }
    public int hitSound
    {
        get
        {
            return 0;
        }
    }
    public bool needControl
    {
        get
        {
            // Reads the field directly instead of going through skillEffectInfo, so it uses
            // whichever effect the last lookup stored, and it throws if no lookup has stored one.
            return m_skillEffectInfo.m_playerSkillType == 0;
        }
        private set
        {
        }
    }
    
    public bool isPositionBy
    {
        get
        {
            return attackRangeType == SkillAttackRangeType.Circular_Area;
        }
        private set
        {
        }
    }
    public float preSkillTime
    {
        get
        {
            // Clamped at 0, so a base of 0.2 with an additive of -0.3 gives 0 instead of -0.1.
            // Like attackCastDist, it needs a resolved effect.
            return Mathf.Max(0 , skillEffectInfo.additive.preSkillTime + skillEffectInfo.m_preSkillTime);
        }
    }
    public float skillMoveDist
    {
        get
        {
            
            return skillEffectInfo.m_skillMoveDis + skillEffectInfo.additive.moveDist;
        }
    }

    bool hasSerializeRangeInfo = false;

    /// <summary>
    /// CurrentCD compares this with 1 to switch to the common pre-skill cooldown.
    /// </summary>
    public int CurrentState;
}
//@generate;

public class SkillDefManagerInstance : SingleInstance<SkillDefManager>
{
}
//@generate;

public class SkilltalentDefManagerInstance : SingleInstance<SkilltalentDefManager>
{
}
