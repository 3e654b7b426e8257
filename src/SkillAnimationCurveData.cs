/*
 * Stores skill animation curves in a ScriptableObject list, keyed by an integer animation id. Init
 * or CopyFrom sets the list, Add appends entries, and Get scans for a match.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SkillAnimationCurve
{
    [SerializeField]
    public AnimationCurve m_curve;
    [SerializeField]
    public int m_animationName;

    public SkillAnimationCurve()
    {
        this.m_curve = new AnimationCurve();
    }
}

/// <summary>
/// ScriptableObject Asset for one skill animation, key is animation name and value is an animation curve
/// </summary>
public class SkillAnimationCurveData : ScriptableObject
{
    [SerializeField]
    private List<SkillAnimationCurve> m_curveList;

    public void CopyFrom(SkillAnimationCurveData data)
    {
        // Assigns the same list reference, so later Add calls through either asset show up in
        // both.
        this.m_curveList = data.m_curveList;
    }

    public void Init()
    {
        this.m_curveList = new List<SkillAnimationCurve>();
    }

    public void Add(int animationName, AnimationCurve curve)
    {
        SkillAnimationCurve c = new SkillAnimationCurve();
        c.m_curve = curve;
        c.m_animationName = animationName;
        this.m_curveList.Add(c);
    }

    public AnimationCurve Get(int name)
    {
        // A linear scan that returns the first match, so with duplicate ids the earliest Add wins;
        // an unknown id gives null.
        foreach(SkillAnimationCurve c in this.m_curveList)
        {
            if( c.m_animationName == name)
                return c.m_curve;
        }

        return null;
    }

}
