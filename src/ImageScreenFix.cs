/*
 * On Start, sizes and places this UI element by screen shape: exact 16:9 screens get scale 0.71 at
 * the anchor, and all others get 0.8 shifted 45 units down.
 */
using UnityEngine;

public class ImageScreenFix : MonoBehaviour {
	void Start () {
        // Integer division truncates first: 1920/16*9 = 1080 matches 1920x1080, but 1366/16*9 =
        // 85*9 = 765 ≠ 768, so 1366x768 takes the else branch.
        if(Screen.width / 16 * 9 == Screen.height)
        {
            transform.localScale = Vector3.one * 0.71f;
            GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
        }
        else
        {
            transform.localScale = Vector3.one * 0.8f;
            GetComponent<RectTransform>().anchoredPosition3D = Vector3.down * 45;
        }
	}
}
