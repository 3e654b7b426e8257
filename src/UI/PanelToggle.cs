/*
 * Pages a vertical GridLayoutGroup of toggles six at a time by shifting its anchoredPosition.y in
 * steps of 82 units, using the ArrowNext and ArrowPrev buttons found under this object. Every move
 * ends in UpdateArrow, which shows each arrow only when there is room to move that way. OnEnable
 * returns to the first page.
 */
using UnityEngine;
using UnityEngine.UI;




namespace UI
{
    public class PanelToggle : MonoBehaviour
    {
        private GridLayoutGroup layout;
        private Button arrowNext;
        private Button arrowPrev;
        const int TOGGLE_PER_PAGE = 6;
        const float TOGGLE_HEIGHT = 82;
        private void Awake()
        {
            layout = GetComponentInChildren<GridLayoutGroup>();
            if (layout == null)
            {
                Destroy(this);
            }
            arrowNext = UITools.RecursionSearch(this.transform, "ArrowNext").GetComponent<Button>();
            arrowPrev = UITools.RecursionSearch(this.transform, "ArrowPrev").GetComponent<Button>();
            arrowPrev.onClick.AddListener(ClickPrev);
            arrowNext.onClick.AddListener(ClickNext);
            arrowNext.gameObject.SetActive(true);
            arrowPrev.gameObject.SetActive(false);
            // The height is 82 per child plus two extra rows; for example, 10 children give 82 ×
            // 12 = 984. The width delta is zero.
            layout.GetComponent<RectTransform>().sizeDelta = new Vector2(0, TOGGLE_HEIGHT * (layout.transform.childCount + 2));
            layout.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            UpdateArrow();
        }
        private void OnEnable()
        {
            layout.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            UpdateArrow();
        }
        void ClickPrev()
        {
            // Moves back one page without going below position 0; for example, from 328 it goes to
            // max(0, 328 − 492) = 0.
            var clamp = Mathf.Max(0, layout.GetComponent<RectTransform>().anchoredPosition.y - TOGGLE_HEIGHT * TOGGLE_PER_PAGE);

            layout.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, clamp);

            UpdateArrow();
        }

        void ClickNext()
        {

            // The furthest position shows the last six children. With 10 children the maximum is
            // (10 − 6) × 82 = 328, so one click from 0 stops at 328 rather than 492; with six or
            // fewer children the maximum is 0.
            var max = Mathf.Max((layout.transform.childCount - TOGGLE_PER_PAGE) * TOGGLE_HEIGHT, 0);
            var clamp = Mathf.Min(max, layout.GetComponent<RectTransform>().anchoredPosition.y + TOGGLE_HEIGHT * TOGGLE_PER_PAGE);

            layout.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, clamp);

            UpdateArrow();
        }

        void UpdateArrow()
        {
            var current = layout.GetComponent<RectTransform>().anchoredPosition.y;
            var max = Mathf.Max((layout.transform.childCount - TOGGLE_PER_PAGE) * TOGGLE_HEIGHT, 0);

            // Prev appears only when the position is meaningfully above zero, and Next hides once
            // the position reaches the maximum, for example 328 with 10 children.
            arrowPrev.gameObject.SetActive(current > Mathf.Epsilon);
            arrowNext.gameObject.SetActive(current < max);
        }
    }
}
