/*
 * Serializable settings for how skills look and play. SkillEffectData describes one visual effect,
 * CameraShakeInfo one camera shake and zoom, and SkillEffectInfo a whole skill: animation,
 * movement, hit timing, knockback and range values, plus lists of the other two. Each type
 * implements ICloneable. SkillEffectInfo.Clone calls Clone on every nested effect and shake and
 * builds new lists and curves, so edits to a clone's lists or curves leave the configured original
 * unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SkillEffectData : System.ICloneable
{
    public SkillEffectType m_effectType;
    public string m_effectName = string.Empty;
    public string m_boneName = string.Empty;
    public float m_effectTimeLength = 0;
    public float m_castTime = 0;
    public Vector3 m_offer = Vector3.zero;
    public Quaternion m_rotation = Quaternion.identity;

    public bool m_isBind = false;
    public bool m_isPosition = false;
    public float m_speed;
    public int m_type;

    public string sfxName;
    public AnimationCurve m_curveCloseto;

    public float m_motionOffsetX = 0;
    public float m_motionOffsetY = 0;
    public float m_motionDist;
    public AnimationCurve m_curveMotionOffsetX;
    public AnimationCurve m_curveMotionOffsetY;
    public bool m_isFollowPlayer = false;

    /// <summary>
    /// Each curve is rebuilt from its keyframes, giving the clone its own AnimationCurve. All three
    /// curves must be set, because .keys is read on each one. m_offer and m_rotation are structs
    /// and copy by value.
    /// </summary>
    public object Clone()//实现克隆方法 
    {
        SkillEffectData clone = new SkillEffectData();

        clone.m_effectType = this.m_effectType;
        clone.m_effectName = this.m_effectName;
        clone.m_boneName = this.m_boneName;
        clone.m_effectTimeLength = this.m_effectTimeLength;
        clone.m_castTime = this.m_castTime;
        clone.m_isBind = this.m_isBind;
        clone.m_isPosition = this.m_isPosition;
        clone.m_speed = this.m_speed;
        clone.m_type = this.m_type;
        clone.sfxName = this.sfxName;
        clone.m_offer = this.m_offer;
        clone.m_rotation = this.m_rotation;
        clone.m_curveCloseto = new AnimationCurve(this.m_curveCloseto.keys);
        clone.m_motionOffsetX = this.m_motionOffsetX;
        clone.m_motionOffsetY = this.m_motionOffsetY;
        clone.m_curveMotionOffsetX = new AnimationCurve(this.m_curveMotionOffsetX.keys);
        clone.m_curveMotionOffsetY = new AnimationCurve(this.m_curveMotionOffsetY.keys);
        clone.m_motionDist = this.m_motionDist;
        clone.m_isFollowPlayer = this.m_isFollowPlayer;

        return clone;
    }
}
[System.Serializable]
public class CameraShakeInfo : System.ICloneable
{
    public int shakeType;
    public float delayTime = 0.2f;//delay播抖动动画时间的一半

    public float shakeIntensity = 5;
    public float shakeDuration = 0.2f;
    public int shakeFps = 22;

    public float zoomIntensity = 2.5f;
    public float zoomRandomRate = 1.0f;
    public float zoomDuration = 0.25f;

    public float autoRecoverDelay = 1.0f;

    /// <summary>
    /// Every field is a value type, so a one-to-one copy makes the clone fully independent.
    /// </summary>
    public object Clone()//实现克隆方法 
    {
        CameraShakeInfo cameraShakeInfo = new CameraShakeInfo();

        cameraShakeInfo.shakeType = shakeType;
        cameraShakeInfo.delayTime = delayTime;

        cameraShakeInfo.shakeIntensity = shakeIntensity;
        cameraShakeInfo.shakeDuration = shakeDuration;
        cameraShakeInfo.shakeFps = shakeFps;

        cameraShakeInfo.zoomIntensity = zoomIntensity;
        cameraShakeInfo.zoomRandomRate = zoomRandomRate;
        cameraShakeInfo.zoomDuration = zoomDuration;

        cameraShakeInfo.autoRecoverDelay = autoRecoverDelay;

        return cameraShakeInfo;
    }
}
[System.Serializable]
public class SkillEffectInfo : System.ICloneable
{
    public string m_name = string.Empty;
    /// <summary>
    /// SkillEffectManager changes this at runtime when talents change: preSkillTime, strikeRange,
    /// moveDist and castDist carry the talent bonuses.
    /// </summary>
    public SkillEffectAdditive additive;

    public int m_skillAnimationID = 0;
    public bool m_canMove = false;
    public bool m_targetMove = true;
    public float m_skillMoveDis = 0.0f;
    public float m_skillAnimationLength = 0.0f;
    public float m_skillComboTime;

    public AnimationCurve m_curve;

    public List<SkillEffectData> m_castEffectList = new List<SkillEffectData>();
    public List<float> m_hitTimes = new List<float>();
    public List<int> m_hitDeadEffectType = new List<int>();


    public SkillEffectData m_hitEffect;
    public SkillEffectData m_keepEffect;

    public int m_hitBackType;
    public float m_hitBackTime;
    public float m_hitBackDis;


    public float m_penaltyTime;
    public float m_findTargetDist;
    public int m_playerSkillType;
    public int m_attackRangeType;

    public float m_attackRange;//技能表
    public float m_attackCastDist;
    public int m_attackTargetType;

    public List<SkillEffectData> m_preSkillEffectList = new List<SkillEffectData>();

    public int m_preSkillIndex;
    public string m_preSkillName;
    public float m_preSkillTime;

    public bool m_isMonsterDontRotate;
    public List<CameraShakeInfo> m_cameraShakeInfoList = new List<CameraShakeInfo>(); 

    public bool m_isImpect;
    public float m_impactRange;

    /// <summary>
    /// Deep copy of the effect lists, curves and shake settings. m_name, additive,
    /// m_findTargetDist, m_penaltyTime, m_isMonsterDontRotate and m_impactRange are copied
    /// directly.
    /// </summary>
    public object Clone()//实现克隆方法 
    {
        SkillEffectInfo clone = new SkillEffectInfo();
        clone.m_skillAnimationID = this.m_skillAnimationID;
        clone.m_canMove = this.m_canMove;
        clone.m_skillMoveDis = this.m_skillMoveDis;
        clone.m_skillAnimationLength = this.m_skillAnimationLength;
        clone.m_skillComboTime = this.m_skillComboTime;
        clone.m_targetMove = this.m_targetMove;
        // m_curve, m_hitEffect and m_keepEffect are read directly, so each must be set before
        // cloning.
        clone.m_curve = new AnimationCurve(this.m_curve.keys);
        clone.m_castEffectList = new List<SkillEffectData>();
        // Every list is created anew, so adding to or removing from a clone's list leaves the
        // original list as it was.
        foreach(SkillEffectData item in m_castEffectList)
        {
            clone.m_castEffectList.Add(item.Clone() as SkillEffectData);
        }

        clone.m_hitTimes = new List<float>();
        foreach (float item in m_hitTimes)
        {
            clone.m_hitTimes.Add(item);
        }

        clone.m_hitDeadEffectType = new List<int>();
        foreach(int item in this.m_hitDeadEffectType)
        {
            clone.m_hitDeadEffectType.Add(item);
        }

        // These go through SkillEffectData.Clone, which needs all three of its curves set.
        clone.m_hitEffect = this.m_hitEffect.Clone() as SkillEffectData;
        clone.m_keepEffect = this.m_keepEffect.Clone() as SkillEffectData;

        clone.m_preSkillEffectList = new List<SkillEffectData>();
        foreach (SkillEffectData item in m_preSkillEffectList)
        {
            clone.m_preSkillEffectList.Add(item.Clone() as SkillEffectData);
        }

        clone.m_cameraShakeInfoList = new List<CameraShakeInfo>();
        // Each shake is copied through its own Clone, so changing a clone's shake values does not
        // touch the original.
        foreach (CameraShakeInfo item in this.m_cameraShakeInfoList)
        {
            clone.m_cameraShakeInfoList.Add(item.Clone() as CameraShakeInfo);
        }

        clone.m_hitBackType = this.m_hitBackType;
        clone.m_hitBackTime = this.m_hitBackTime;
        clone.m_hitBackDis = this.m_hitBackDis;
        clone.m_playerSkillType = this.m_playerSkillType;
        clone.m_attackRangeType = this.m_attackRangeType;
        clone.m_attackRange = this.m_attackRange;
        clone.m_attackCastDist = this.m_attackCastDist;
        clone.m_attackTargetType = this.m_attackTargetType;
        clone.m_preSkillIndex = this.m_preSkillIndex;
        clone.m_preSkillName = this.m_preSkillName;
        clone.m_preSkillTime = this.m_preSkillTime;
        clone.m_isImpect = this.m_isImpect;
        clone.m_name = this.m_name;
        clone.additive = this.additive;
        clone.m_findTargetDist = this.m_findTargetDist;
        clone.m_penaltyTime = this.m_penaltyTime;
        clone.m_isMonsterDontRotate = this.m_isMonsterDontRotate;
        clone.m_impactRange = this.m_impactRange;

        return clone;
    }
}
