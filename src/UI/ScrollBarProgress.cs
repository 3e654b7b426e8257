/*
 * Stretches an image's width to follow the value of the Scrollbar on the same object, and
 * recomputes it on each value change.
 */
using UnityEngine;
using UnityEngine.UI;
namespace UI
{
    public class ScrollBarProgress : MonoBehaviour
    {

        public RectTransform imageProgress;
        public int spaceArea = 15;
        private Scrollbar _scrollbar;

        void Awake()
        {
            float width = transform.GetComponent<RectTransform>().sizeDelta.x;
            width -= spaceArea * 2;//改变工具进度条宽度大小必须根据滑块两头空隙进行调整
            _scrollbar = GetComponent<Scrollbar>();
            UpdateProgress(width);
            _scrollbar.onValueChanged.AddListener((value =>
            {
                UpdateProgress(width);
            }));
        }

        private void UpdateProgress(float width)
        {
            Vector2 rect = imageProgress.sizeDelta;
            // The width is computed once in Awake. For example, a 300-wide bar with spaceArea 15
            // leaves 270, so a value of 0.5 sets the image width to 270*0.5+15 = 150.
            rect.x = width * _scrollbar.value + spaceArea;
            imageProgress.sizeDelta = rect;
        }
    }

}
