using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// Put on an effect so none of its renderers casts or receives shadows.
/// </summary>
public class ParticleLayerNoShadow : MonoBehaviour
{
    void Start()
    {
        foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
        {
            r.shadowCastingMode = ShadowCastingMode.Off;
            r.receiveShadows = false;
        }
    }
}
