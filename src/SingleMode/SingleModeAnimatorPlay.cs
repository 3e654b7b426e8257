/*
 * Waits `delay` seconds after Start, then sets the Animator integer parameter named by `tag` to
 * `value`. It then removes itself, so each attached instance fires exactly once.
 */
using UnityEngine;
using Game;
using System.Collections;

namespace SingleMode
{
    public class SingleModeAnimatorPlay : MonoBehaviour
    {
        public int value;
        public float delay = 2f;
        public string tag = "State";
        // Use this for initialization
        void Start()
        {
            StartCoroutine(PlayAnimator(delay));
        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// The parameter is passed from Start, so later Inspector edits to `delay` do not change a
        /// wait already running.
        /// </summary>
        IEnumerator PlayAnimator(float delay)
        {
            yield return new WaitForSeconds(delay);
            GetComponent<Animator>().SetInteger(tag, value);
            // Destroys only this component, not the GameObject or its Animator.
            Destroy(this);
        }

    }
}
