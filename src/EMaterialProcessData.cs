/*
 * Names the value types a material property entry can hold, serializable by Unity.
 */
using UnityEngine;

[System.Serializable]
public enum EMaterialProcessData
{
    Color,
    Vector3,
    Vector2,
    Vector4,
    Float,
    Int
}
