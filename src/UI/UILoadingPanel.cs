/*
 * Full-screen loading panel with an animated progress bar. PreShow resets the bar, subscribes to
 * progress events and shows one random background. Each progress event sets a new target. Update
 * eases the bar toward that target and hides the panel once the bar reaches full width. While the
 * bar is below full, Update keeps the scene manager's IsLoading flag set.
 */
using Game;
using Util;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util.SingleInstance;

namespace UI
{
    public class UILoadingPanel : UIBase
    {
        [SerializeField]
        private Text m_text_load_info;
        [SerializeField]
        private RectTransform progressCore;
        [SerializeField]
        private Text textTip;
        [SerializeField]
        private Image[] bgs;
        /// <summary>
        /// The bar's full width. The bar width divided by this gives the shown fraction.
        /// </summary>
        const float coreWidth = 883f;
        const float coreHeight = 6f;
        float targetPercent;
        float lastPercent;
        float deltaTime = 0f;
        float motionDuration = 0.2f;
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            // The bar starts empty each time the panel is shown. _onProgress reads the current
            // width, so this reset also sets where the first animation begins.
            progressCore.sizeDelta = new Vector2(0, coreHeight);
            lastPercent = 0;
            targetPercent = 0;
            if (_args.Length > 0)
            {
                m_text_load_info.text = _args[0] as string;
            }
            else
            {
                m_text_load_info.text = string.Empty;
            }

            // The progress subscription is removed in OnHide, which the Update check triggers once
            // the bar is full.
            GameEventManager.Instance.AddEvent<float, string>(GameEventEnum.LoadingUI_Progress, _onProgress);
            foreach (var item in bgs)
            {
                item.gameObject.SetActive(false);
            }
            if (bgs.Length > 0)
            {
                // UnityEngine's integer Range excludes the upper bound, so any index from 0 to
                // Length-1 can be picked.
                bgs[Random.Range(0, bgs.Length)].gameObject.SetActive(true);
            }
        }
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            transform.SetAsLastSibling();
            // A high sorting order keeps the loading screen above the other canvases.
            GetComponent<Canvas>().sortingOrder = 12000;
            GameEventManager.Instance.OnEvent(GameEventEnum.Show_Loading, true);

            var language_id = UnityEngine.Random.Range(GameDefine.LOADING_TIPS_LANGUAGE_ID_START, GameDefine.LOADING_TIPS_LANGUAGE_ID_END);
            textTip.text = Helper.GetLanguage(language_id);
        }

        public override void OnHide(UIBase _next_ui)
        {
            GameEventManager.Instance.RemoveEvent<float, string>(GameEventEnum.LoadingUI_Progress, _onProgress);
            GameEventManager.Instance.OnEvent(GameEventEnum.Show_Loading, false);
        }

        void _onProgress(float _progress, string _info)
        {
            // The new animation starts from the width shown right now, so a target that changes in
            // the middle of a motion does not make the bar jump.
            lastPercent = progressCore.sizeDelta.x / coreWidth;//progress not be inited when first show,need assign firstly!!!

            targetPercent = _progress;
            deltaTime = 0;
            m_text_load_info.text = _info;

        }
        void Update()
        {
            // The motion lasts 0.2 seconds with a 0.6 power curve, so it starts fast and slows
            // down. For example, at 0.1 seconds the factor is 0.5^0.6, about 0.66 of the way.
            deltaTime = Mathf.Clamp(deltaTime + Time.deltaTime, 0f, motionDuration);
            progressCore.sizeDelta = new Vector2(Mathf.Lerp(lastPercent * coreWidth, targetPercent * coreWidth, Mathf.Pow(deltaTime / motionDuration, 0.6f)), 6);
            // IsLoading is set again every frame, so it stays true until the full-bar check below
            // clears it.
            SceneManager.Instance.IsLoading = true;
            // A target of 1 brings the bar to full width at the end of the motion. That closes the
            // panel and samples a navigation position near the main character if a scene is
            // loaded.
            if ((1f - progressCore.sizeDelta.x / coreWidth) <= float.Epsilon || Mathf.Approximately(progressCore.sizeDelta.x / coreWidth, 1f))
            {
                SceneManager.Instance.IsLoading = false;
                UIManager.Instance.HideUI(this);
                if (SceneManager.instance.CurScene != null)
                    NavPathControl.GetSamplePosition(MainCharacterBase.instance.transform.position, 50);
                

            }
        }
    }

}
