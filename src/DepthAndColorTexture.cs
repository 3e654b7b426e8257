/*
 * Points the camera on this object at its own screen-sized color and depth render textures and
 * exposes the depth one to every shader as _CameraDepthTexture. Both textures are rebuilt on Start
 * and on each resolution-changed event, which it listens for only while enabled.
 */
using Util;
using Util.SingleInstance;
using UnityEngine;
using Game;
[ExecuteInEditMode]
public class DepthAndColorTexture : MonoBehaviour
{
    Camera cam;
    public RenderTexture colorbuffer;
    public RenderTexture depthbuffer;

    void Start()
    {
        UpdateGlobalTexture();
    }
    private void OnEnable()
    {
        SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Resolution_Changed, UpdateGlobalTexture);
    }
    private void OnDisable()
    {
        SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.Resolution_Changed, UpdateGlobalTexture);
    }
    void UpdateGlobalTexture()
    {
        if (colorbuffer != null) colorbuffer.Release();
        if (depthbuffer != null) depthbuffer.Release();
        colorbuffer = new RenderTexture(Screen.width, Screen.height, 16, RenderTextureFormat.ARGB32);
        depthbuffer = new RenderTexture(Screen.width, Screen.height, 32, RenderTextureFormat.Depth);

        cam = this.GetComponent<Camera>();
        cam.SetTargetBuffers(colorbuffer.colorBuffer, depthbuffer.depthBuffer);
        Shader.SetGlobalTexture("_CameraDepthTexture", depthbuffer);
    }
    void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        // The incoming src is ignored: the output is always copied from colorbuffer, the texture
        // the camera was redirected to draw into.
        Graphics.Blit(colorbuffer, dest);
    }
}
