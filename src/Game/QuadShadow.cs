using UnityEngine;

namespace Game
{
    /// <summary>
    /// The scene's shadow object, created once per Scene and named "QuadShadow". Nothing calls a
    /// member of it; it only has to exist in the scene.
    /// </summary>
    public class QuadShadow : MonoBehaviour
    {
    }
}
