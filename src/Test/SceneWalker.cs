/*
 * Shows a Y angle of 0–360, an X angle of 6–45 and a distance of 3–18 in the Inspector, and also
 * runs in edit mode.
 */
using UnityEngine;
using Util;

namespace Src.Test
{
    [ExecuteInEditMode]
    public class SceneWalker : MonoBehaviour
    {
        [Range(0, 360)]
        public float degreeY;
        [Range(6, 45)]
        public float degreeX = 10;
        [Range(3, 18)]
        public float distance = 15;




        void Update()
        {
            
        }
    }
}
