/*
 * A loading spinner: each time it is enabled, the Wait child turns one full circle every 2 seconds
 * at constant speed, looping without end.
 */
using UnityEngine;
using DG.Tweening;
public class Mentor_Wait : MonoBehaviour {

    Transform wait;

	void Awake () {
        wait = (UITools.RecursionSearch(transform, "Wait"));
	}

    private void OnEnable()
    {
        wait.DOLocalRotate(Vector3.forward * -360, 2, RotateMode.FastBeyond360).SetLoops(-1).SetEase(Ease.Linear);
    }
    private void OnDisable()
    {
        gameObject.SetActive(false);
    }
}
