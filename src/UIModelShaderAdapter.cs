/*
 * Swaps a glow particle material for a UI variant on this object's particle systems, inactive
 * children included. Awake tries once. If nothing was swapped, Start runs one more attempt 0.1
 * seconds later through a coroutine.
 */
using System.Collections;
using UnityEngine;

public class UIModelShaderAdapter : MonoBehaviour {

    bool isReplace;

    void Awake()
    {
        ReplaceMaterial();
    }

    void Start()
    {
        if (!isReplace)
        {
            StartCoroutine(UpdateIEnumerator());
        }
    }

    /// <summary>
    /// 把粒子的发光材质替换成UI用的材质
    /// </summary>
    void ReplaceMaterial()
    {
        ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>(true);
        foreach (ParticleSystem particle in particles)
        {
            Renderer particleRenderer = particle.GetComponent<Renderer>();
            if (particleRenderer != null)
            {
                // Reading renderer.material gives this renderer its own material instance.
                // Renderers already using the UI variant are left unchanged.
                Material material = particleRenderer.material;
                string materialName = object.ReferenceEquals(material, null) ? null : material.name;
                if (materialName != null && materialName != GameDefine.Material_Glow_03_2_UI.name && materialName.Contains("Glow_03_1"))
                {
                    particleRenderer.material = GameDefine.Material_Glow_03_2_UI;
                    isReplace = true;
                }
            }
        }
    }

    IEnumerator UpdateIEnumerator()
    {
        yield return new WaitForSeconds(0.1f);
        ReplaceMaterial();
    }
}
