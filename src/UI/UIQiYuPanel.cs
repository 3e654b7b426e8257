/*
 * Timed background overlay: each time the panel is about to show, its background fades in over one
 * second, stays for three seconds, fades out over one second, and then the panel hides itself.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Util;

namespace UI
{
    public class UIQiYuPanel : UIBase
    {
        [SerializeField]
        Image bg;

        public UIQiYuPanel() { }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            // The callbacks are nested so each step starts only after the previous one ends, which
            // puts the hide about five seconds after PreShow.
            bg.DOFade(1f, 1f).OnComplete(() =>
            {
                Helper.AddDelayAction(3f, () =>
                {
                    bg.DOFade(0f, 1f).OnComplete(() =>
                    {
                        HideSelf();
                    });
                });
                
            });
        }

        public override void OnLoaded()
        {
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        public override void OnHide(UIBase _pre_ui)
        {
            base.OnHide(_pre_ui);
        }
    }
}
