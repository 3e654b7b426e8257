using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    // ImageFlash
    public class UGuiImageFlash : MonoBehaviour
    {
        Image targetImage;
        [HideInInspector]
        public float alpha = 1.0f;

        void Start()
        {
            targetImage = GetComponent<Image>();
        }

        /// <summary>
        /// Pushes alpha into the material each frame so it can be animated from outside. The Image
        /// must have a material with an _Alpha property.
        /// </summary>
        void Update()
        {
            targetImage.material.SetFloat("_Alpha", alpha);
        }
    }
}
