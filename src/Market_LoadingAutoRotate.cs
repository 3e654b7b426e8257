/*
 * Shows a loading spinner inside the scroll view found under the parent and spins its first child
 * endlessly while enabled. Hide moves it back beside the scroll view and hides it.
 */
using DG.Tweening;
using Util;
using UnityEngine;
using UnityEngine.UI;

public class Market_LoadingAutoRotate : MonoBehaviour
{
    private Tweener t;
    private ScrollRect view;
    private void Awake()
    {
        view = UITools.RecursionSearch(transform.parent, "Scroll View").GetComponent<ScrollRect>();
    }

    private void OnEnable()
    {
        UITools.AddChild(gameObject, view.content, true);
        // Vector3.back * 360 with FastBeyond360 makes one full turn every 2 seconds, and loop
        // count -1 repeats it until Kill.
        t = transform.GetChild(0).DORotate(Vector3.back * 360, 2f, RotateMode.FastBeyond360)
            .SetEase(Ease.Linear)
            .SetLoops(-1, LoopType.Restart);
    }

    private void OnDisable()
    {
        t.Kill();
    }

    public void Hide()
    {
        // view is still null if Hide runs before this object was ever activated.
        if (view == null)
        {
            view = UITools.RecursionSearch(transform.parent, "Scroll View").GetComponent<ScrollRect>();
        }
        UITools.AddChild(gameObject, view.transform.parent, true);
        gameObject.SetActive(false);
    }
}
