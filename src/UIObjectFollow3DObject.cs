/*
 * Pins this UI element over a 3D object each frame. The target found by objectPath is projected to
 * screen space through the camera tagged LifePlateCamera, then onto the root canvas plane through
 * the UI camera.
 */
using UnityEngine;
using UIFrameWork;

/// <summary>
/// UI 如何跟随3D物体 2016 - 01 - 04
/// </summary>
public class UIObjectFollow3DObject : MonoBehaviour
{
    //跟随物体路径
    public string objectPath;
    //摄像机
    private Camera m_camera = null;
    //跟随物体
    private GameObject followTarget = null;

    /// <summary>
    /// Both lookups repeat each frame until they succeed. A missing LifePlateCamera tag makes
    /// GetComponent throw, since FindGameObjectWithTag then returns null.
    /// </summary>
    void Update()
    {
        // 得到需要跟随的3D物体
        if (null == followTarget)
        {
            //根据路径查找物体
            followTarget = GameObject.Find(objectPath);
        }
        // 找到屏幕摄像机
        if (null == m_camera)
        {
            // 通过指定标签查找摄像机
            m_camera = GameObject.FindGameObjectWithTag("LifePlateCamera").GetComponent<Camera>();
        }
        //如果 跟随物体和摄像机 不为空，将世界坐标转化成UI坐标，赋给物体
        if (null != followTarget && null != m_camera)
        {
            World2UI();
        }
    }

    //将世界坐标转化成UI坐标
    public void World2UI()
    {
        //屏幕坐标=摄像机可视面积
        Vector2 screenPos = m_camera.WorldToScreenPoint(followTarget.transform.position);
        /*
		 * 屏幕坐标 = 摄像机将世界坐标进行修移
		 *  x轴要左移，减x偏移，y轴要上移加y偏移
		 */
        Vector3 orientationCameraPos;
        //在允许误差范围内，存储世界坐标
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(UIManager.Instance.RootCanvas.GetComponent< RectTransform >(), screenPos, UIManager.Instance.UICamera, out orientationCameraPos))
        {
            // The element moves only when the screen point hits the canvas plane; otherwise it
            // keeps its last position.
            transform.position = orientationCameraPos;
        }

    }
}
