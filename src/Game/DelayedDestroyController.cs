using UnityEngine;

/// <summary>
/// Destroys its object once its particle systems have played out (their longest duration plus start delay).
/// </summary>
public class DelayedDestroyController : MonoBehaviour
{
    void Start()
    {
        float delay = 0f;
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
        {
            delay = Mathf.Max(delay, ps.main.duration + ps.main.startDelay.constant);
        }
        Destroy(gameObject, delay);
    }
}
