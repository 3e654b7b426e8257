/*
 * Tip panel that, when ShowText is called, activates its text object and hides itself 1.5 seconds
 * later through Helper.AddDelayAction.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Game;
using Util;

namespace UI
{
    public class UISignTipPanel : UIBase
    {
        [SerializeField] private GameObject textObj;

        public override void PreShow(UIBase _pre_ui,params object[] _args)
        {
            base.PreShow(_pre_ui,_args);
        }

        public override void OnLoaded()
        {
        }

        public override void OnShow(UIBase _pre_ui,params object[] _args)
        {
            base.OnShow(_pre_ui,_args);
        }

        public void ShowText()
        {
            // Nothing in this class deactivates textObj, so it stays active for later showings of
            // the same instance.
            textObj.SetActive(true);
            Helper.AddDelayAction(1.5f, () =>
            {
                Hide();
            });
        }

        public void Hide()
        {
            HideSelf();
        }
    }
}
