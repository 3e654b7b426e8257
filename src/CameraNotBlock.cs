using UnityEngine;

/// <summary>
/// 在不需要被视角推近的障碍物上添加此组件
/// 例如天空盒
/// </summary>
public class CameraNotBlock : MonoBehaviour { }
