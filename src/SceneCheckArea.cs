/*
 * Places a check circle at a given center and radius, then measures the main character's distance
 * to that center every frame.
 */
using UnityEngine;
/// <summary>
/// 场景检测圆
/// </summary>
public class SceneCheckArea : MonoBehaviour
{
    private Transform m_transform;
    private float  m_radius;
    private void Awake()
    {
        m_transform = transform;
    }



    /// <summary>
    /// 设置中心坐标和半径
    /// </summary>
    public void SetData(Vector3 center,float r)
    {
        // Needs Awake to have cached the transform before this is called.
        m_transform.position = center;
        m_radius = r;
    }

    void Update()
    {
        float dis = Vector3.Distance(Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.m_transform.position,m_transform.position);
        if(dis < m_radius)
        {
        }
    }

}
