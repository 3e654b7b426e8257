/*
 * Publishes a static fps value from a coroutine that resumes every UPDATE_INTERVAL seconds,
 * counting resumptions and summing Time.deltaTime, and stores count divided by sum once the sum
 * reaches the interval.
 */
using System.Collections;
using UnityEngine;

public class ShowFPS : MonoBehaviour
{
	[HideInInspector]
	public static float fps = 0;
	const float UPDATE_INTERVAL = 0.25f;

	void Awake() {
	}

    void Start() {
        StartCoroutine(UpdateFPS());
    }

	IEnumerator UpdateFPS() {
        float passTime=0;
		int frameCount = 0;
		while(true)
        {
            frameCount++;
			passTime += Time.deltaTime;
			if(passTime >= UPDATE_INTERVAL)
            {
				fps = frameCount / passTime;
				passTime = 0;
				frameCount = 0;
			}
            yield return new WaitForSeconds(UPDATE_INTERVAL);
        }
	}

    void OnGUI() {
    }
}
