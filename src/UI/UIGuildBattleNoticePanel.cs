/*
 * Shows a notice panel whose close button hides it; the lifecycle overrides only call the base
 * class.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;

using ProtoMessage;
using Util;

namespace UI
{
    public class UIGuildBattleNoticePanel : UIBase
    {
        [SerializeField]
        private Button buttonClose;

        public UIGuildBattleNoticePanel()
        {
        }

        public override void PreShow(UIBase _pre_ui, params System.Object[] _args)
        {
            base.PreShow(_pre_ui, _args);
        }

        public override void OnLoaded()
        {
            buttonClose.onClick.AddListener(HideSelf);
        }

        public override void OnShow(UIBase _pre_ui, params System.Object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
        }


        /// <summary>
        /// Opens the guild battle show panel first, then hides this panel.
        /// </summary>
        public void OnClickChaKan()
        {
            UIManager.Instance.ShowUI("ui_guildbattle_show_panel");
            HideSelf();
        }
    }
}
