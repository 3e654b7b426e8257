/*
 * Shows system notices one at a time. PreShow copies the notices from a ResNoticeMessage and
 * displays the first, and each close click advances to the next until the list runs out and the
 * panel hides. The scroll content starts hidden in OnLoaded and is revealed half a second after
 * notices arrive. Update resizes that content to the text height twice a second.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UIFrameWork;
using ProtoMessage;
using Util;

namespace UI
{
    /// <summary>
    /// 系统公告
    /// </summary>
    public class UIAnnouncePanel : UIBase
    {
        /// <summary>
        /// 关闭按钮
        /// </summary>
        [SerializeField] Button buttonClose;

        /// <summary>
        /// 公告文本
        /// </summary>
        [SerializeField] Text textContent;

        /// <summary>
        /// 标题文本
        /// </summary>
        [SerializeField] Text textTitle;

        [SerializeField] ScrollRect scroll;

        /// <summary>
        /// Index of the notice being displayed; reset to 0 on each PreShow.
        /// </summary>
        private int closeIndex;
        private List<Notice> notices;

        float deltaTime;

        public override void OnLoaded()
        {
            buttonClose.onClick.AddListener(ClosePanel);
            scroll.content.gameObject.SetActive(false);
            notices = new List<Notice>();
        }

        /// <summary>
        /// 设置公告标题、内容
        /// </summary>
        public void ClosePanel()
        {
            // The index advances before the check. With three notices, the first two clicks show
            // notices 1 and 2 and the third hides the panel; with no notices, the first click
            // hides it.
            closeIndex++;
            if (closeIndex >= notices.Count)
            {
                HideSelf();
            }
            else
            {
                textTitle.text = notices[closeIndex].title;
                textContent.text = notices[closeIndex].content;
            }
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            closeIndex = 0;
            // Cleared so that notices from an earlier show never mix with this message's list.
            notices.Clear();
            if (_args.Length == 1)
            {
                var res = _args[0] as ResNoticeMessage;

                if(res.notices == null)
                    return;

                if (res.notices.Count > 0)
                {
                    notices.AddRange(res.notices);
                    textTitle.text = notices[closeIndex].title;
                    textContent.text = notices[closeIndex].content;
                    Helper.AddDelayAction(0.5f, delegate ()
                    {
                        scroll.content.gameObject.SetActive(true);
                    });
                }
                else
                {
                    textTitle.text = string.Empty;
                    textContent.text = string.Empty;
                }
            }
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        public override void OnHide(UIBase _next_ui)
        {
            this.StopAllCoroutines();
        }

        void Update()
        {
            deltaTime += Time.deltaTime;
            if (deltaTime>0.5f)
            {
                deltaTime = 0;
                // Every 0.5 seconds the content and its grid cell take the text's current height
                // at a fixed width of 880, so the scroll area follows the length of the text.
                scroll.content.GetComponent<RectTransform>().sizeDelta = new Vector2(880, textContent.GetComponent<RectTransform>().sizeDelta.y);
                scroll.content.GetComponent<GridLayoutGroup>().cellSize = new Vector2(880, textContent.GetComponent<RectTransform>().sizeDelta.y);
            }
        }
    }
}
