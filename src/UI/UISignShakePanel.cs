/*
 * A two-button panel. Leave simply hides it, while shake hides it and then opens the panel
 * registered as "ui_sign_panel" through UIManager. The listeners are attached once in OnLoaded,
 * and the show hooks only call the base class.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UISignShakePanel : UIBase
    {
        [SerializeField] private Button btnLeave;
        [SerializeField] private Button btnShake;

        public override void PreShow(UIBase _pre_ui,params object[] _args)
        {
            base.PreShow(_pre_ui,_args);
        }

        public override void OnLoaded()
        {
            btnLeave.onClick.AddListener(OnClickLeave);
            btnShake.onClick.AddListener(OnClickShake);
        }

        public override void OnShow(UIBase _pre_ui,params object[] _args)
        {
            base.OnShow(_pre_ui,_args);
        }

        private void OnClickLeave()
        {
            HideSelf();
        }

        private void OnClickShake()
        {
            HideSelf();
            UIManager.Instance.ShowUI("ui_sign_panel");
        }
    }
}
