/*
 * Fades a full-screen black mask in and then out over a caller-given time, then hides its own
 * panel. Its canvas uses sorting order 10000 so it draws above lower-ordered canvases.
 */
using System;
using DG.Tweening;
using UIFrameWork;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    /// 全屏覆盖渐隐效果面板
    /// </summary>
    public class UIMaskPanel : UIBase
    {
        public Image imageMask;

        #region 系统函数

        public override void OnShow(UIBase _pre_ui, params System.Object[] _args)
        {
            base.OnShow(_pre_ui, _args);

            this.GetComponent<UnityEngine.Canvas>().sortingOrder = 10000;

            // Arguments are [0] an int, [1] a float duration and an optional [2] float target
            // alpha (default 1). They are unboxed, so they must be a boxed int and float exactly.
            // Fewer than two arguments hides the panel at once.
            if (_args.Length < 2)
            {
                HideSelf();
                return;
            }
            int type = (int)_args[0];
            float duringTime = (float)_args[1];
            float alphaTime = 1.0f;
            if (_args.Length == 3)
            {
                alphaTime = (float)_args[2];
            }

            imageMask.color = new UnityEngine.Color(0, 0, 0, 0);

            imageMask.DOFade(alphaTime, duringTime);
            // Both tweens start now, and the fade-out waits duringTime. With 0.5, alpha rises over
            // 0–0.5 s and falls over 0.5–1 s, then the panel hides.
            imageMask.DOFade(0, duringTime).SetDelay(duringTime).OnComplete(() => {
                imageMask.color = new UnityEngine.Color(0, 0, 0, 0);
                HideSelf();
            }); 
        }

        #endregion
    }
}
