/*
 * Each frame, measures the distance from the main character to this object, using the transform
 * cached in Awake, and compares it with m_dis.
 */
using UnityEngine;
using Util;
using Util.SingleInstance;
using Game;

public class MapInstanceMapArea : MonoBehaviour
{
    Transform m_transform;
    float m_dis;
    int m_count;

    void Awake()
    {
        m_transform = transform;
    }

    void Update()
    {
        float dis = Vector3.Distance(Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.m_transform.position, m_transform.position);
        if (dis < m_dis)
        {
        }
    }
}
