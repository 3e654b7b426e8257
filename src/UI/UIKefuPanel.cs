/*
 * Panel whose only wired control is a close button, hooked to HideSelf once in OnLoaded; the show
 * overrides just call the base class, and OnHide does nothing and does not call base.
 */
using Game;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace UI
{
    public class UIKefuPanel : UIBase
    {
        #region 编辑的变量

        [SerializeField]
        [Header("通用部分")]
        private Button buttonClose;

        #endregion

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
        }

        public override void OnLoaded()
        {
            buttonClose.onClick.AddListener(HideSelf);
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);

        }


        public override void OnHide(UIBase _next_ui)
        {

        }


    }
}
