/*
 * Gives an Image its own copy of its material on start, writes the public alpha into that copy's
 * _Alpha property every frame, and destroys the copy when the component is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    // ImageFlash
    public class UGuiImageFlash : MonoBehaviour
    {
        Image targetImage;
        Material instanceMaterial;
        [HideInInspector]
        public float alpha = 1.0f;

        void Start()
        {
            targetImage = GetComponent<Image>();
            // Only this Image uses the copy, so setting _Alpha does not reach other Images that
            // share the original material.
            instanceMaterial = new Material(targetImage.material);
            targetImage.material = instanceMaterial;
        }

        void Update()
        {
            targetImage.material.SetFloat("_Alpha", alpha);
        }

        void OnDestroy()
        {
            if (instanceMaterial != null)
                Destroy(instanceMaterial);
        }
    }
}
