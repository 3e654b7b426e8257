/*
 * Spins this object about Z from 0 to roundCount full turns plus a 45-degree step chosen by
 * position, over duration seconds shaped by curve. The spin restarts on every enable and holds its
 * final angle once t reaches 1.
 */
using UnityEngine;

namespace UI
{
    public class RoundPlay : MonoBehaviour
    {
        public int roundCount=10;
        public int position;
        public float duration = 5f;
        private float endValue;
        float deltaTime =0 ;
        public AnimationCurve curve;


	    private void OnEnable()
	    {
            Play();
	    }
        void Play()
        {
            deltaTime = 0;
        }
        void Update()
        {
            deltaTime+= Time.deltaTime;
            float t = Mathf.Clamp01(deltaTime / duration);
            // % binds before *, so with roundCount 10 and position 11 the target is 3600 + (11 %
            // 8) × 45 = 3735 degrees; a negative position gives a negative step.
            float angle = Mathf.Lerp(0,roundCount * 360 + position % 8 * 45,curve.Evaluate(t));
            this.transform.eulerAngles = new Vector3(0,0,angle);
        }
    }
}
