// Stand-in for two camera image effects of Unity's Standard Assets (not in the repository nor served by a registry).
// There is no renderer here: the components only hold their switches and settings.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class BloomOptimized : MonoBehaviour
    {
    }

    public class VignetteAndChromaticAberration : MonoBehaviour
    {
        /// <summary>Strength of the darkened screen edges.</summary>
        public float intensity;
    }
}
