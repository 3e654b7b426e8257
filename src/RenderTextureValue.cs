/*
 * Shows a DynamicRenderTexture's RenderTextureTemp on the sibling RawImage and reassigns it on
 * every enable; the RawImage is cached in Awake, which runs before OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;
using Util.DebugTools;
[RequireComponent(typeof(RawImage))]
public class RenderTextureValue : MonoBehaviour {

    public DynamicRenderTexture _DynamicRenderTexture;
    private RawImage _rawImage;
    private void Awake()
    {
        _rawImage = GetComponent<RawImage>();
    }
    private void OnEnable()
    {
        _rawImage.texture = _DynamicRenderTexture.RenderTextureTemp;
    }
   
}
