using UnityEngine;

/// <summary>
/// Water wave screen effect on a camera (stand-in for its shader pass: it keeps the wave settings, nothing is drawn).
/// CameraContrller sets the width and speed and switches it on and off.
/// </summary>
public class WaterWaveEffect : MonoBehaviour
{
    public float waveWidth;
    public float waveSpeed;
}
