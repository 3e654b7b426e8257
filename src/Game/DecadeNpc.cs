/*
 * Finds a DOTweenPath among this object's children on start and each frame zeroes that path
 * transform's local z rotation; with no path, the component removes itself.
 */
using DG.Tweening;
using UnityEngine;

namespace Game
{
    public class DecadeNpc : MonoBehaviour
    {
        [HideInInspector]
        public Transform target;
        void Start()
        {
            if (transform.GetComponentInChildren<DOTweenPath>() == null)
            {
                Destroy(this);
                return;
            }
            target = transform.GetComponentInChildren<DOTweenPath>().transform;
        }
        void Update()
        {
            if (target != null)
            {
                target.localEulerAngles = new Vector3(target.localEulerAngles.x, target.localEulerAngles.y, 0);
            }
        }
    }
}
