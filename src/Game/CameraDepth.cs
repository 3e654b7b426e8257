using UnityEngine;

/// <summary>
/// Makes its camera render a depth texture; a camera that has it needs no DepthAndColorTexture.
/// </summary>
public class CameraDepth : MonoBehaviour
{
    void OnEnable()
    {
        Camera cam = GetComponent<Camera>();
        if (cam != null) cam.depthTextureMode |= DepthTextureMode.Depth;
    }
}
