/*
 * Shows one career introduction page at a time and cycles through the configured anchorCareers
 * objects with the previous and next buttons. PreShow opens on the main character's own career and
 * stores the character's sex. UpdatePanel then activates only the current anchor and loads the
 * matching painting into its Image_Career child asynchronously.
 */
using ProtoMessage;
using Util.DebugTools;
using Game;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using UnityEngine.EventSystems;
using Util.Resources;
using Util.Network;
using Util.Pool;
using DG.Tweening;
namespace UI
{
    public class UICareerIntroPanel : UIBase
    {
        [SerializeField] private Button buttonClose;
        [SerializeField] private Button buttonPrev;
        [SerializeField] private Button buttonForward;

        //配置
        [SerializeField] private GameObject[] anchorCareers;

        /// <summary>
        /// Zero-based page index into anchorCareers; the matching Career_Type value is this index
        /// plus one.
        /// </summary>
        private int curIndex;
        private int curSex;

        public override void OnLoaded()
        {
            base.OnLoaded();

            //事件
            //关闭面板
            buttonClose.onClick.AddListener(() => { HideSelf(); });

            //翻页
            buttonPrev.onClick.AddListener(PagePrev);
            buttonForward.onClick.AddListener(PageForward);
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            //获取职业和性别
            curIndex = (int)MainCharacterBase.instance.mInfo.m_career - 1;
            // curIndex was set just above as the career value minus one, so career 1 opens page 0;
            // the sex is kept as an int and cast back to Sex_Type when the painting is chosen.
            curSex = (int)MainCharacterBase.instance.mInfo.m_sex;

            UpdatePanel();
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
        }

        //逻辑方法

        /// <summary>
        /// 上一页
        /// </summary>
        private void PagePrev()
        {
            // With zero or one page there is nothing to flip to, so the index is left alone.
            if (anchorCareers.Length <= 1) return;
            // Adding Length before subtracting keeps the value non-negative: with 4 pages, index 0
            // becomes (0 + 4 - 1) % 4 = 3 instead of -1.
            curIndex = (curIndex + anchorCareers.Length - 1) % (anchorCareers.Length);
            UpdatePanel();
        }

        /// <summary>
        /// 下一页
        /// </summary>
        private void PageForward()
        {
            if (anchorCareers.Length <= 1) return;
            curIndex = (curIndex + 1) % anchorCareers.Length;
            UpdatePanel();
        }

        /// <summary>
        /// 更新面板
        /// </summary>
        private void UpdatePanel()
        {
            if (anchorCareers.Length <= 0) return;
            // Wraps a starting index taken from the character's career, e.g. career 6 with 4
            // anchors gives 5 % 4 = 1.
            curIndex = curIndex % anchorCareers.Length;
            foreach (var obj in anchorCareers)
                obj.SetActive(false);
            anchorCareers[curIndex].SetActive(true);

            //加载图片
            Image career = anchorCareers[curIndex].transform.Find("Image_Career").GetComponent<Image>();
            // The painting path comes from the page index plus one and the stored sex; the Image
            // is enabled only when the sprite callback runs, and the lambda writes to the anchor
            // that was current when the load began.
            ResourceManager.Instance.LoadSpriteAsset(GameDefine.GetCareerPainting((Career_Type)(curIndex + 1), (Sex_Type)curSex), (sprite) =>
            {
                career.enabled = true;
                career.sprite = sprite;
            }, true);
        }
    }
}
