/*
 * Holds a close button, an agreement body text and a title text, all assigned through serialized
 * fields. OnShow defers to the base class, while OnHide is overridden with an empty body, so the
 * base OnHide logic does not run when this panel hides.
 */
using UnityEngine;
using UIFrameWork;
using UnityEngine.UI;
using Util;
using ProtoMessage;
using Game;

namespace UI
{
    public class UIAgreementPanel : UIBase
    {
        /// <summary>
        /// 关闭按钮
        /// </summary>
        [SerializeField]
        private Button buttonClose;

        /// <summary>
        /// 协议文本
        /// </summary>
        [SerializeField]
        private Text textContent;

        /// <summary>
        /// 标题文本
        /// </summary>
        [SerializeField]
        private Text textTitle;

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            if (_args.Length == 1)
            {
                string id = _args[0] as string;
            }
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }
        public override void OnHide(UIBase _next_ui) { }
    }
}
