/*
 * Holds a skill movement's duration, easing curve, waypoints and time counter; AddMovePath
 * replaces the waypoints and ignores null or empty input.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class CharacterSkillMoveData
{
    public float needTime;
    public AnimationCurve animationCurve;
    public List<Vector3> m_path = new List<Vector3>();
    public FloatTimeCounter counter = new FloatTimeCounter();

    public void AddMovePath(params Vector3[] vs)
    {
        if(vs == null || vs.Length < 1)
        {
            return;
        }
        m_path.Clear();
        m_path.AddRange(vs);
    }
}
